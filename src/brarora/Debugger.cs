/*
 * Attach takes a control and its components and returns without acting on either.
 */
using System.Windows.Forms;
using System.ComponentModel;
namespace brarora {
	public class Debugger {
		public static void Attach(ContainerControl owner, IContainer components) {
		}
	}
}
