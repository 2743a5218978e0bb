/*
 * Stand-in for versiondialog.VersionDialog, a separate library of the program's maker that no
 * package registry serves. It is compiled into the program and offers only what the program calls:
 * SetMessage and ShowDialog. The dialog shows the product name, its version and the message, and
 * closes with OK.
 */
using System.Drawing;
using System.Windows.Forms;

namespace versiondialog {
	public class VersionDialog : Form {
		private readonly Label label = new Label { Dock = DockStyle.Fill, Padding = new Padding(12) };
		private string message = string.Empty;

		public VersionDialog() {
			var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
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
			return base.ShowDialog();
		}
	}
}
