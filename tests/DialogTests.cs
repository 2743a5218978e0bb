/*
 * Drives the two modal dialogs the main window opens, the folder picker behind the Refer button
 * and the version dialog. A timer polls for the open dialog and answers it from its tick.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace brarora.Tests {
	public class DialogTests {
		/// <summary>
		/// The picker must open on the folder already typed in the location box. Choosing the child
		/// and pressing OK must put the child's full path back in the box.
		/// </summary>
		[Fact]
		public void ReferButtonPutsTheChosenFolderInTheLocationBox() {
			string folder = Ui.TempFolder();
			string child = Directory.CreateDirectory(Path.Combine(folder, "child")).FullName;
			using (var main = new Searcher()) {
				FormMain form = main.Form;
				var location = Ui.Get<ComboBox>(form, "comboBoxLocation");
				location.Text = folder;
				var timer = new Timer { Interval = 200 };
				timer.Tick += (sender, e) => {
					Form picker = Application.OpenForms.Cast<Form>().FirstOrDefault(n => n != form && n.Visible);
					if (picker == null) {
						return;
					}
					timer.Stop();
					// The user picks the subfolder in the tree and presses OK.
					var dialog = Ui.Get<FolderBrowserDialog>(Ui.Get<object>(form, "selectDirectoryDialog"), "folderBrowserDialog");
					Assert.Equal(folder, dialog.SelectedPath);
					dialog.SelectedPath = child;
					picker.DialogResult = DialogResult.OK;
				};
				timer.Start();
				Ui.Click(form, "buttonRefer");
				timer.Dispose();
				Assert.Equal(child, location.Text);
			}
		}

		/// <summary>
		/// VersionDialog.ShowDialog builds its label from the product name, the version and the
		/// message. So the label must contain the version and Resources.AdditionalInfo, which can
		/// only arrive as that message. The accept button, OK, closes the dialog.
		/// </summary>
		[Fact]
		public void VersionInfoShowsTheVersionDialogUntilOk() {
			using (var main = new Searcher()) {
				FormMain form = main.Form;
				string shown = null;
				var timer = new Timer { Interval = 100 };
				timer.Tick += (sender, e) => {
					Form dialog = Application.OpenForms.OfType<versiondialog.VersionDialog>().FirstOrDefault(n => n.Visible);
					if (dialog != null) {
						timer.Stop();
						shown = dialog.Controls.OfType<Label>().Single().Text;
						((Button)dialog.AcceptButton).PerformClick();
					}
				};
				timer.Start();
				Ui.Click(form, "toolStripMenuItemVersionInfo");
				timer.Dispose();
				Assert.Contains(Application.ProductVersion, shown);
				Assert.Contains(Properties.Resources.AdditionalInfo, shown);
			}
		}
	}
}
