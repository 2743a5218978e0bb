/*
 * Stand-in for versiondialog.VersionDialog, a separate library of the program's maker that no
 * package registry serves. It is compiled into the program and offers only what the program calls:
 * SetMessage and ShowDialog. The dialog shows the product name, its version and the message, sized
 * to show them whole, and closes with OK.
 */
using System.Drawing;
using System.Windows.Forms;

namespace versiondialog {
	public class VersionDialog : Form {
		private readonly Label label = new Label { Dock = DockStyle.Fill, Padding = new Padding(12) };
		private readonly Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
		private string message = string.Empty;

		public VersionDialog() {
			Controls.Add(label);
			Controls.Add(ok);
			AcceptButton = ok;
			CancelButton = ok;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(320, 140);
		}

		public void SetMessage(string message) {
			this.message = message;
		}

		public new DialogResult ShowDialog() {
			Text = Application.ProductName + " のバージョン情報";
			label.Text = Application.ProductName + "\r\nバージョン " + Application.ProductVersion + "\r\n\r\n" + message;
			// The dialog grows to show the whole text: a long version would otherwise wrap and hide the rest.
			ClientSize = new Size(System.Math.Max(320, label.PreferredSize.Width), label.PreferredSize.Height + ok.Height);
			return base.ShowDialog();
		}
	}
}
