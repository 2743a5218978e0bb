using System.ComponentModel;
using System.Windows.Forms;

namespace brarora
{
    public class Debugger
    {
        /// <summary>
        /// Does nothing; constructors pass it their control and component container.
        /// </summary>
        public static void Attach(ContainerControl owner, IContainer components)
        {
        }
    }
}
