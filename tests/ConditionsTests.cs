/*
 * Checks persistence and the remaining File and Help menu items: saving conditions to a file and
 * loading them by dropping that file on the window, and clearing conditions. It also covers the
 * settings file beside the program, the history of searched names and its log, the help file, the
 * flash at the end of a search, and skipping linked folders. The log and settings paths come from
 * the startup folder and the process name. Tests that write these files delete them first or in
 * finally.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace brarora.Tests {
	/// <summary>
	/// Conditions files, settings, the history, help and the remaining File and Help menu items.
	/// </summary>
	public class ConditionsTests {
		/// <summary>
		/// The search-history log sits beside the program and is named after the running process.
		/// The history tests delete it so they start with no history.
		/// </summary>
		private static readonly string log = Path.Combine(Application.StartupPath, Process.GetCurrentProcess().ProcessName + ".log");

		/// <summary>
		/// Builds a FileDrop holding the one path and hands it straight to the form's dragDrop
		/// handler, as a drop would.
		/// </summary>
		private static void Drop(FormMain form, string path) {
			var data = new DataObject(DataFormats.FileDrop, new[] { path });
			Ui.Call(form, "dragDrop", form, new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
		}

		/// <summary>
		/// Every condition control is set away from its default and saved. A fresh window must then
		/// show the same values after the saved file is dropped on it.
		/// </summary>
		[Fact]
		public void SavedConditionsComeBackWhenTheFileIsDropped() {
			string location = Ui.TempFolder();
			string saved = Path.Combine(Ui.TempFolder(), "conditions.brarora");
			using (var search = new Searcher()) {
				search.Set("*.log", location, true);
				search.Get<TextBox>("textBoxContainedText").Text = "needle";
				search.Get<ComboBox>("comboBoxEncoding").SelectedItem = "UTF8";
				search.Get<CheckBox>("checkBoxLimitDateRange").Checked = true;
				search.Get<RadioButton>("radioButtonDays").Checked = true;
				search.Get<NumericUpDown>("numericUpDownDays").Value = 7;
				search.Get<ComboBox>("comboBoxTimeOfAttributes").SelectedIndex = 2;
				search.Get<ComboBox>("comboBoxFileType").SelectedIndex = 1;
				search.Get<SizeSelector>("sizeSelector1").Limitation = SearchSetting.Limitation.Under;
				search.Get<SizeSelector>("sizeSelector1").Unit = SizeUnits.KiroByte;
				search.Get<SizeSelector>("sizeSelector1").DisplayValue = 1.5m;
				search.Get<AttributeFilterSelector>("attributeFilterHidden").Filter = SearchSetting.AttributeFilter.Exclude;
				search.Get<CheckBox>("checkBoxApplyAttributeSubFolder").Checked = true;
				// The save dialog: the file name is typed into its name box and Save is pressed.
				var timer = new Timer { Interval = 200 };
				// Clicking the menu item doesn't return while the modal save dialog is open, so a
				// timer polls for the dialog and fills it in from its tick.
				timer.Tick += (sender, e) => {
					Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(n => n != search.Form && n.Visible);
					if (dialog == null) {
						return;
					}
					timer.Stop();
					// Picks the first combo box none of whose items starts with PFFS, types the
					// path into it and presses the accept button.
					dialog.Controls.OfType<ComboBox>().First(n => !n.Items.Cast<object>().Any(i => i.ToString().StartsWith("PFFS"))).Text = saved;
					((Button)dialog.AcceptButton).PerformClick();
				};
				timer.Start();
				Ui.Click(search.Form, "toolStripMenuItemSaveCondition");
				timer.Dispose();
				Assert.Equal(saved + " に検索条件を保存しました", search.Status);
			}
			using (var search = new Searcher()) {
				Drop(search.Form, saved);
				Assert.Equal("*.log", search.Get<ComboBox>("comboBoxName").Text);
				Assert.Equal(location, search.Get<ComboBox>("comboBoxLocation").Text);
				Assert.True(search.Get<CheckBox>("checkBoxSearchSubFolder").Checked);
				Assert.Equal("needle", search.Get<TextBox>("textBoxContainedText").Text);
				Assert.Equal("UTF8", search.Get<ComboBox>("comboBoxEncoding").SelectedItem);
				Assert.True(search.Get<CheckBox>("checkBoxLimitDateRange").Checked);
				Assert.True(search.Get<RadioButton>("radioButtonDays").Checked);
				Assert.Equal(7, search.Get<NumericUpDown>("numericUpDownDays").Value);
				Assert.Equal(2, search.Get<ComboBox>("comboBoxTimeOfAttributes").SelectedIndex);
				Assert.Equal(1, search.Get<ComboBox>("comboBoxFileType").SelectedIndex);
				Assert.Equal(SearchSetting.Limitation.Under, search.Get<SizeSelector>("sizeSelector1").Limitation);
				Assert.Equal(SizeUnits.KiroByte, search.Get<SizeSelector>("sizeSelector1").Unit);
				Assert.Equal(1.5m, search.Get<SizeSelector>("sizeSelector1").DisplayValue);
				Assert.Equal(SearchSetting.AttributeFilter.Exclude, search.Get<AttributeFilterSelector>("attributeFilterHidden").Filter);
				Assert.True(search.Get<CheckBox>("checkBoxApplyAttributeSubFolder").Checked);
				// A file that breaks off mid-XML and holds text where a number belongs must bring
				// up the read error message.
				string damaged = Path.Combine(Ui.TempFolder(), "damaged.brarora");
				File.WriteAllText(damaged, "<SearchSetting><Days>many</Days>");
				Assert.Equal(new[] { "ファイルの読み込みでエラーが発生しました。" }, Ui.Messages(() => Drop(search.Form, damaged)));
			}
		}

		/// <summary>
		/// A search fills the list first. Clearing must then reset the name, the contained text,
		/// the location (to its first entry) and the subfolder box, empty the list, and put the
		/// title back to the bare program name.
		/// </summary>
		[Fact]
		public void NewConditionsClearTheConditionsAndTheList() {
			string folder = Searcher.Folder("a.txt");
			using (var search = new Searcher()) {
				search.Get<TextBox>("textBoxContainedText").Text = "a.txt";
				Assert.Single(search.Find("a*", folder, true));
				Ui.Click(search.Form, "buttonClearCondition");
				Assert.Equal(string.Empty, search.Get<ComboBox>("comboBoxName").Text);
				Assert.Equal(string.Empty, search.Get<TextBox>("textBoxContainedText").Text);
				Assert.Equal(0, search.Get<ComboBox>("comboBoxLocation").SelectedIndex);
				Assert.False(search.Get<CheckBox>("checkBoxSearchSubFolder").Checked);
				Assert.Empty(search.Rows());
				Assert.Equal("PF File Search", search.Form.Text);
			}
		}

		/// <summary>
		/// The settings file is deleted first, so the file checked later holds only what this run
		/// writes. With save-on-exit checked, closing writes it.
		/// </summary>
		[Fact]
		public void SettingsHoldEveryKeyAndAreSavedOnCloseWhenAsked() {
			string ini = Path.Combine(Application.StartupPath, Process.GetCurrentProcess().ProcessName + ".ini");
			File.Delete(ini);
			try {
				using (var search = new Searcher()) {
					search.Get<ToolStripMenuItem>("toolStripMenuItemSaveSettingAtEnd").Checked = true;
					search.Get<ToolStripMenuItem>("toolStripMenuItemLowPriority").PerformClick();
					search.Get<FileView>("fileView").ColumnWidths = new[] { 50, 60, 70, 80, 90, 100, 110 };
					Ui.Click(search.Form, "toolStripMenuItemClose");
					Assert.True(search.Form.IsDisposed || !search.Form.Visible);
					// Skip(1) drops the first line, the section header, as in the ini written by
					// hand in the reparse-point test. The keys must come in exactly this order.
					string[] keys = File.ReadAllLines(ini).Skip(1).Select(n => n.Split('=')[0]).ToArray();
					Assert.Equal(new[] { "attribute", "archive", "sensitive", "columnorder", "columnwidths", "hidden", "hpmode", "includespace",
						"oncenter", "openfilelimit", "priority", "parallel", "noblinking", "noprogress", "readonly", "savesetting", "subfolders",
						"sizeunit", "system", "updatecount", "updateinterval", "useregex" }, keys);
				}
				// A second window must read back the low priority and the seven column widths.
				using (var again = new Searcher()) {
					Assert.True(again.Get<ToolStripMenuItem>("toolStripMenuItemLowPriority").Checked);
					Assert.Equal(new[] { 50, 60, 70, 80, 90, 100, 110 }, again.Get<FileView>("fileView").ColumnWidths);
				}
			} finally {
				File.Delete(ini);
			}
		}

		/// <summary>
		/// Four searches, with first* repeated, leave the names newest first and with no duplicate:
		/// first*, third*, second*. The log must hold the same lines in the same order.
		/// </summary>
		[Fact]
		public void SearchedNamesGoFirstIntoTheListAndTheLogAndMergeFromAnotherInstance() {
			string folder = Searcher.Folder("a.txt");
			File.Delete(log);
			using (var search = new Searcher()) {
				search.Find("first*", folder);
				search.Find("second*", folder);
				search.Find("third*", folder);
				search.Find("first*", folder);
				var names = search.Get<ComboBox>("comboBoxName");
				Assert.Equal(new[] { "first*", "third*", "second*" }, names.Items.Cast<string>());
				Assert.Equal(new[] { "first*", "third*", "second*" }, File.ReadAllLines(log));
				// Another instance rewrites the log; the watcher reloads the list.
				File.WriteAllText(log, "other*" + Environment.NewLine + "first*" + Environment.NewLine + "third*");
				Assert.True(Ui.Pump(() => names.Items.Contains("other*"), 5000));
				Assert.Equal(new[] { "other*", "first*", "third*" }, names.Items.Cast<string>());
			}
		}

		/// <summary>
		/// With the log deleted, opening the history must show that no search history is saved.
		/// </summary>
		[Fact]
		public void OpenHistoryWithoutALogShowsTheMessage() {
			File.Delete(log);
			using (var search = new Searcher()) {
				Assert.Equal(new[] { "検索履歴が保存されていません。" }, Ui.Messages(() => Ui.Click(search.Form, "toolStripMenuItemOpenHistory")));
			}
		}

		[Fact]
		public void HelpFileShipsBesideTheProgram() {
			// A compiled HTML Help file starts with the ASCII signature ITSF.
			byte[] help = File.ReadAllBytes(Path.Combine(Application.StartupPath, "brarora.chm"));
			Assert.Equal("ITSF", System.Text.Encoding.ASCII.GetString(help, 0, 4));
		}

		/// <summary>
		/// Ending a search must record a single flash call for the window, with a count of
		/// 4294967295 (uint.MaxValue) and no timeout. With continuous blinking turned off, it must
		/// record a single FlashWindow that inverts once.
		/// </summary>
		[Fact]
		public void SearchEndFlashesTheWindowOnceOrUntilItComesToTheFront() {
			string folder = Searcher.Folder("a.txt");
			using (var search = new Searcher()) {
				string handle = "window=0x" + search.Form.Handle.ToString("x");
				Assert.Contains(handle + " flags=0xf count=4294967295 timeout=0", Ui.Recorded(() => search.Find("", folder)).Single());
				search.Get<ToolStripMenuItem>("toolStripMenuItemNoContinuousBlinking").Checked = true;
				Assert.Equal("FlashWindow " + handle + " invert=1", Ui.Recorded(() => search.Find("", folder)).Single());
			}
		}

		[Fact]
		public void SkipReparsePointSettingLeavesLinkedFoldersOut() {
			// ln -s makes link point to real, so a subfolder search without the setting finds
			// inside.txt twice, once through each path. An ini with skipreparsepoint=True must cut
			// this to once. The finally block deletes the ini so later windows start from the
			// defaults.
			string folder = Searcher.Folder("real/inside.txt");
			Process.Start("ln", "-s \"" + Path.Combine(folder, "real") + "\" \"" + Path.Combine(folder, "link") + "\"").WaitForExit();
			string ini = Path.Combine(Application.StartupPath, Process.GetCurrentProcess().ProcessName + ".ini");
			try {
				using (var search = new Searcher()) {
					Assert.Equal(new[] { "inside.txt", "inside.txt" }, search.Find("inside*", folder, true));
				}
				File.WriteAllText(ini, "[Setting]\nskipreparsepoint=True\n");
				using (var search = new Searcher()) {
					Assert.Equal(new[] { "inside.txt" }, search.Find("inside*", folder, true));
				}
			} finally {
				File.Delete(ini);
			}
		}
	}
}
