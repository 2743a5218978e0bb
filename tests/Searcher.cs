using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace brarora.Tests {
	/// <summary>
	/// The main window with its search conditions, driven as a user does: the conditions are set in
	/// the controls, 検索開始 starts SearchEngine on its thread, and the rows are read from FileView.
	/// </summary>
	internal sealed class Searcher : IDisposable {
		public readonly FormMain Form = new FormMain();

		public Searcher() {
			Form.Show();
			Ui.Pump(() => Form.Visible);
		}

		public T Get<T>(string name) {
			return Ui.Get<T>(Form, name);
		}

		public string Status => Get<ToolStripStatusLabel>("toolStripStatusLabel").Text;

		public ListView List => Ui.Get<ListView>(Get<FileView>("fileView"), "listView");

		public void Set(string name, string location, bool subfolders = false) {
			Get<ComboBox>("comboBoxName").Text = name;
			Get<ComboBox>("comboBoxLocation").Text = location;
			Get<CheckBox>("checkBoxSearchSubFolder").Checked = subfolders;
		}

		/// <summary>
		/// Starts the search with 検索開始 and returns the names of the rows once it has ended.
		/// </summary>
		public string[] Run() {
			Ui.Click(Form, "buttonBeginSearch");
			Assert.True(Ui.Pump(() => Status.Contains("件見付かりました")), Status);
			// The search thread still sleeps after its last event, as long as the priority asks.
			Ui.Pump(() => !Get<SearchEngine>("searchEngine").IsBusy);
			return Rows();
		}

		public string[] Find(string name, string location, bool subfolders = false) {
			Set(name, location, subfolders);
			return Run();
		}

		public string[] Rows() {
			ListView list = List;
			return Enumerable.Range(0, list.VirtualListSize).Select(i => list.Items[i].Text)
				.OrderBy(n => n, StringComparer.Ordinal).ToArray();
		}

		public void Key(Keys key) {
			typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(Form, new object[] { new KeyEventArgs(key) });
		}

		public static string Folder(params string[] files) {
			string folder = Ui.TempFolder();
			foreach (string file in files) {
				string path = Path.Combine(folder, file);
				if (file.EndsWith("/")) {
					Directory.CreateDirectory(path);
				} else {
					Directory.CreateDirectory(Path.GetDirectoryName(path));
					File.WriteAllText(path, file);
				}
			}
			return folder;
		}

		/// <summary>
		/// The form's and the list's watchers are not among the form's components, and each holds
		/// one of the 128 inotify instances a user may have, so they are disposed here too.
		/// </summary>
		public void Dispose() {
			Get<FileSystemWatcher>("fileSystemWatcher").Dispose();
			Ui.Get<FileSystemWatcher>(Get<FileView>("fileView"), "fileSystemWatcher").Dispose();
			Form.Dispose();
		}
	}
}
