/*
 * Runs the form and the classes that wrap Windows services, checking their results on disk and in
 * recorded lines. The checks cover what loading fills into the form and the SendTo menu, settings
 * saved beside the executable and read back, IniFile round trips, deleting to the trash, moving
 * with renaming, and the property sheet and folder opening. Files are kept in fresh temporary
 * folders, and changed environment variables are cleared again in finally blocks.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace brarora.Tests {
	/// <summary>
	/// The jobs that go through the Windows stand-ins of stubs/: the registry contents, the INI
	/// functions, the shell's file operations and property sheet, Explorer and the SendTo shortcuts.
	/// </summary>
	public class StandInTests {
		[Fact]
		public void LoadFillsTypesLocationsAndSendToFromTheRegistry() {
			using (var main = new Searcher()) {
				FormMain form = main.Form;
				// Loading is checked as a whole: the status colour, file types, locations and
				// SendTo entries all come from what the form read at startup.
				Assert.NotEqual(System.Drawing.Color.Red, Ui.Get<ToolStripStatusLabel>(form, "toolStripStatusLabel").ForeColor);
				Assert.Contains(".txt  テキスト ドキュメント", Ui.Get<ComboBox>(form, "comboBoxFileType").Items.Cast<string>());
				Assert.Contains(Path.Combine(Environment.GetEnvironmentVariable("HOME"), "Documents"),
					Ui.Get<ComboBox>(form, "comboBoxLocation").Items.Cast<string>());
				var sendTo = Ui.Get<ToolStripMenuItem>(form, "toolStripMenuItemSend").DropDownItems.Cast<ToolStripItem>().Select(n => n.Text).ToList();
				Assert.Contains("Backup", sendTo);
				Assert.Contains("Compress", sendTo);
			}
		}

		[Fact]
		public void SendToShortcutActsOnTheSelectedResult() {
			string file = Path.Combine(Ui.TempFolder(), "report.txt");
			File.WriteAllText(file, "report");
			using (var main = new Searcher()) {
				FormMain form = main.Form;
				// The file is placed and selected in the list without running a search, so the
				// SendTo item acts on it.
				Ui.ShowSelected(Ui.Get<FileView>(form, "fileView"), file);
				Ui.Get<ToolStripMenuItem>(form, "toolStripMenuItemSend").DropDownItems.Cast<ToolStripItem>()
					.Single(n => n.Text == "Compress").PerformClick();
				// The compressed file may appear only after the click returns, so the test polls
				// for up to five seconds.
				Assert.True(Ui.Pump(() => File.Exists(file + ".gz"), 5000));
			}
		}

		[Fact]
		public void SavedSettingsAreWrittenBesideTheExecutableAndReadBack() {
			// The INI file is named after the running process, the test runner here, and sits in
			// the startup folder.
			string ini = Path.Combine(Application.StartupPath, System.Diagnostics.Process.GetCurrentProcess().ProcessName + ".ini");
			File.Delete(ini);
			try {
				using (var main = new Searcher()) {
					FormMain form = main.Form;
					Ui.Get<ToolStripMenuItem>(form, "toolStripMenuItemCaseSensitive").Checked = true;
					Ui.Get<FileView>(form, "fileView").SizeUnit = SizeUnits.KiroByte;
					Ui.Click(form, "toolStripMenuItemSaveSetting");
				}
				// Disposing the first form before reading shows the save happened on the menu
				// click.
				Assert.Contains("sensitive=True", File.ReadAllLines(ini));
				using (var main = new Searcher()) {
					FormMain form = main.Form;
					Assert.True(Ui.Get<ToolStripMenuItem>(form, "toolStripMenuItemCaseSensitive").Checked);
					Assert.Equal(SizeUnits.KiroByte, Ui.Get<FileView>(form, "fileView").SizeUnit);
					Ui.Get<ToolStripMenuItem>(form, "toolStripMenuItemCaseSensitive").Checked = false;
					Ui.Click(form, "toolStripMenuItemSaveSetting");
				}
				// A second save replaces the key rather than adding a second line.
				Assert.Single(File.ReadAllLines(ini), n => n.StartsWith("sensitive="));
				using (var main = new Searcher()) {
					Assert.False(Ui.Get<ToolStripMenuItem>(main.Form, "toolStripMenuItemCaseSensitive").Checked);
				}
			} finally {
				File.Delete(ini);
			}
		}

		[Fact]
		public void IniFileListsSectionsAndKeysAndRefusesAMissingFile() {
			string folder = Ui.TempFolder();
			// The path is joined with a backslash. Save and the reading constructor both get the
			// same string, so the round trip depends only on the two agreeing.
			string path = folder + "\\settings.ini";
			var ini = new IniFile();
			ini.Sections["A"] = new IniFile.Section();
			ini.Sections["A"].Keys["one"] = "1";
			ini.Sections["B"] = new IniFile.Section();
			ini.Sections["B"].Keys["two"] = "zwei";
			ini.Save(path);
			var read = new IniFile(path);
			// Sections and keys come back in the order they were added.
			Assert.Equal(new[] { "A", "B" }, read.Sections.Keys);
			Assert.Equal(new[] { "one" }, read.Sections["A"].Keys.Keys);
			Assert.Equal("1", read.Sections["A"].Keys["one"]);
			Assert.Equal("zwei", read.Sections["B"].Keys["two"]);
			Exception error = Assert.ThrowsAny<Exception>(() => new IniFile(Path.Combine(folder, "none.ini")));
			Assert.Equal("ファイルが開けません。", error.Message);
		}

		[Fact]
		public void DeleteMovesToTheTrashOrRemoves() {
			string folder = Ui.TempFolder();
			string trash = Path.Combine(folder, "data");
			string kept = Path.Combine(folder, "kept.txt");
			string removed = Path.Combine(folder, "removed");
			File.WriteAllText(kept, "kept");
			Directory.CreateDirectory(removed);
			File.WriteAllText(Path.Combine(removed, "inner.txt"), "inner");
			// Pointing XDG_DATA_HOME at the temp folder puts the trash under Trash/files and
			// Trash/info there. It is cleared again even if a delete throws.
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", trash);
			try {
				var operation = new FileOperation();
				Assert.True(operation.Delete(new[] { kept }, true, IntPtr.Zero));
				Assert.True(operation.Delete(new[] { removed }, false, IntPtr.Zero));
				// Deleting the folder a second time reports failure, because it no longer exists.
				Assert.False(operation.Delete(new[] { removed }, false, IntPtr.Zero));
			} finally {
				Environment.SetEnvironmentVariable("XDG_DATA_HOME", null);
			}
			Assert.False(File.Exists(kept));
			Assert.Equal("kept", File.ReadAllText(Path.Combine(trash, "Trash", "files", "kept.txt")));
			// The trashinfo file records the original path, as the freedesktop trash layout
			// requires.
			Assert.Contains("Path=" + kept, File.ReadAllLines(Path.Combine(trash, "Trash", "info", "kept.txt.trashinfo")));
			Assert.False(Directory.Exists(removed));
			// Removing outright leaves nothing in the trash.
			Assert.False(Directory.Exists(Path.Combine(trash, "Trash", "files", "removed")));
		}

		[Fact]
		public void MoveRenamesAndPicksAFreeNameOnCollision() {
			string folder = Ui.TempFolder();
			string first = Path.Combine(folder, "a.txt"), second = Path.Combine(folder, "b.txt");
			File.WriteAllText(first, "a");
			File.WriteAllText(second, "b");
			var operation = new FileOperation();
			string actual;
			Assert.True(operation.Move(first, Path.Combine(folder, "c.txt"), true, true, IntPtr.Zero, out actual));
			Assert.Equal(Path.Combine(folder, "c.txt"), actual);
			// The target c.txt is already taken, so the move picks "c (2).txt" and returns that
			// path through actual.
			Assert.True(operation.Move(second, Path.Combine(folder, "c.txt"), true, true, IntPtr.Zero, out actual));
			Assert.Equal(Path.Combine(folder, "c (2).txt"), actual);
			Assert.Equal("b", File.ReadAllText(actual));
			Assert.Equal("a", File.ReadAllText(Path.Combine(folder, "c.txt")));
		}

		[Fact]
		public void PropertiesAndOpenLocationRecordTheSelectedFile() {
			string file = Path.Combine(Ui.TempFolder(), "shown.txt");
			File.WriteAllText(file, "12345");
			string[] properties = Ui.Recorded(() => Assert.True(new FileProperties().Show(new[] { file })));
			// The recorded line includes the size, and "12345" is 5 bytes.
			Assert.Contains(properties, n => n.StartsWith("properties file=" + file + " size=5 "));
			using (var main = new Searcher()) {
				FormMain form = main.Form;
				Ui.ShowSelected(Ui.Get<FileView>(form, "fileView"), file);
				string[] shown = Ui.Recorded(() => Ui.Click(form, "toolStripMenuItemOpenPlace"));
				Assert.Equal(new[] { "explorer.exe /select," + file }, shown);
			}
		}

		[Fact]
		public void SendToFolderHasLocalizedNamesSectionButNoResourceLibrary() {
			string sendTo = Path.Combine(Application.StartupPath, "../../../../stubs/SendTo");
			// An empty result means the folder has a localized-names section but no resource
			// library; a folder without one gives null.
			Assert.Empty(Desktop.GetLocalizedFileNames(sendTo));
			Assert.Null(Desktop.GetLocalizedFileNames(Ui.TempFolder()));
		}
	}
}
