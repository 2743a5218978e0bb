/*
 * Checks the search end to end through the main window, using Searcher to set conditions in the
 * controls, start the search and read back the sorted row names. Most tests share the `names`
 * folder, while each test opens its own Searcher, so option changes never carry from one test to
 * the next. Inside a test they do carry over: each toggle stays in force until it is set back, and
 * Run repeats the last conditions without setting them again. Searches wait for the found-count
 * status and then for SearchEngine to stop being busy.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace brarora.Tests {
	public class SearchTests {
		/// <summary>
		/// Built once for the class as a static field and only read afterwards. It holds eight
		/// files at the top plus one in "sub", so a search without subfolders lists nine rows: the
		/// eight files and the "sub" folder itself.
		/// </summary>
		private static readonly string names = Searcher.Folder("island.txt", "Report.TXT", "notes.log", "a1.csv", "b22.csv",
			"data report.doc", "color.md", "cold.tmp", "sub/deep.txt");

		[Fact]
		public void NamePatternsFindTheirFiles() {
			using (var search = new Searcher()) {
				// Rows are sorted ordinally, so the upper-case "Report.TXT" sorts before
				// "island.txt"; its match shows the name is compared ignoring case by default.
				Assert.Equal(new[] { "Report.TXT", "island.txt" }, search.Find("*.txt", names));
				// "?" stands for exactly one character: "a1" fits "?1", and "b22" has one
				// character too many.
				Assert.Equal(new[] { "a1.csv" }, search.Find("?1.csv", names));
				// A space, a semicolon and the word "or" each join patterns as alternatives.
				Assert.Equal(new[] { "a1.csv", "b22.csv", "notes.log" }, search.Find("*.csv *.log", names));
				Assert.Equal(new[] { "a1.csv", "b22.csv", "notes.log" }, search.Find("*.csv;*.log", names));
				Assert.Equal(new[] { "a1.csv", "b22.csv", "notes.log" }, search.Find("*.csv or *.log", names));
				// The word "and", "&" and "+" each require both patterns. With "*2*", a1.csv is
				// dropped because it has no 2.
				Assert.Equal(new[] { "a1.csv" }, search.Find("*.csv and a*", names));
				Assert.Equal(new[] { "b22.csv" }, search.Find("*.csv & b*", names));
				Assert.Equal(new[] { "b22.csv" }, search.Find("*.csv + *2*", names));
				// Quotes ask for the whole name. "island" alone does not match island.txt.
				Assert.Equal(new[] { "island.txt" }, search.Find("\"island.txt\"", names));
				Assert.Empty(search.Find("\"island\"", names));
				// An empty name matches everything at the top level: 8 files + the "sub" folder =
				// 9.
				Assert.Equal(9, search.Find("", names).Length);
			}
		}

		[Fact]
		public void AndAndOrAreKeywordsOnlyAsWholeWords() {
			using (var search = new Searcher()) {
				// "island txt" means island or txt, not "isl" and "txt"; "color md" keeps its "or" (no "col").
				Assert.Equal(new[] { "Report.TXT", "island.txt" }, search.Find("island txt", names));
				Assert.Equal(new[] { "color.md" }, search.Find("color md", names));
			}
		}

		[Fact]
		public void NameOptionsChangeHowTheNameIsRead() {
			using (var search = new Searcher()) {
				// The case-sensitive option is set back after its check, so the following checks
				// run with the default case handling.
				search.Get<ToolStripMenuItem>("toolStripMenuItemCaseSensitive").Checked = true;
				Assert.Equal(new[] { "Report.TXT" }, search.Find("*.TXT", names));
				search.Get<ToolStripMenuItem>("toolStripMenuItemCaseSensitive").Checked = false;
				// With spaces kept in the name, "data r*" is a single pattern. ":" still acts as
				// AND ("*.csv:a*" gives only a1.csv), and "/" acts as OR.
				search.Get<ToolStripMenuItem>("toolStripMenuItemIncludeSpace").Checked = true;
				Assert.Equal(new[] { "data report.doc" }, search.Find("data r*", names));
				Assert.Equal(new[] { "a1.csv" }, search.Find("*.csv:a*", names));
				Assert.Equal(new[] { "color.md", "notes.log" }, search.Find("*.md/*.log", names));
				search.Get<ToolStripMenuItem>("toolStripMenuItemIncludeSpace").Checked = false;
				search.Get<ToolStripMenuItem>("toolStripMenuItemUseRegEx").Checked = true;
				// The pattern is anchored at both ends, so it must span the whole name: one
				// letter, digits, ".csv".
				Assert.Equal(new[] { "a1.csv", "b22.csv" }, search.Find(@"^[ab]\d+\.csv$", names));
			}
		}

		[Fact]
		public void RefusedNameOrMissingFolderShowsTheMessageAndStartsNothing() {
			using (var search = new Searcher()) {
				// A refused character stops the search before it starts. The box lists the
				// character, and 検索開始 stays enabled.
				search.Set("a<b", names);
				Assert.Equal(new[] { "名前には次の文字は指定できません。\r\n<" }, Ui.Messages(() => Ui.Click(search.Form, "buttonBeginSearch")));
				Assert.True(search.Get<Button>("buttonBeginSearch").Enabled);
				string missing = Path.Combine(names, "missing");
				search.Set("", missing);
				// The status text stays empty, showing that no search began for the missing
				// folder.
				Assert.Equal(new[] { "パス\r\n" + missing + "\r\nは存在しません。" }, Ui.Messages(() => Ui.Click(search.Form, "buttonBeginSearch")));
				Assert.Equal(string.Empty, search.Status);
			}
		}

		[Fact]
		public void LocationWithAndWithoutSubfoldersAndDroppedFolder() {
			using (var search = new Searcher()) {
				Assert.Empty(search.Find("deep*", names));
				// deep.txt lies in "sub", so it appears only once subfolders are searched.
				Assert.Equal(new[] { "deep.txt" }, search.Find("deep*", names, true));
				// The location is set elsewhere first, so finding deep.txt proves the dropped
				// folder replaced it. Run does not call Set, so it searches the location the drop
				// wrote.
				search.Set("", Path.GetTempPath());
				var drop = new DataObject(DataFormats.FileDrop, new[] { Path.Combine(names, "sub") });
				Ui.Call(search.Form, "dragDrop", search.Form, new DragEventArgs(drop, 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
				Assert.Equal(new[] { "deep.txt" }, search.Run());
				// A folder that cannot be listed, even by root, is reported and the search goes on.
				var errors = new System.Collections.Generic.List<string>();
				// The handler collects every error message the engine raises during the next
				// search.
				search.Get<SearchEngine>("searchEngine").ErrorOccurred += (sender, e) => errors.Add(e.ErrorMessage);
				// map_files is matched as a name even though listing its contents fails.
				Assert.Equal(new[] { "map_files" }, search.Find("\"map_files\"", "/proc/1", true));
				Assert.Contains("Access to the path '/proc/1/map_files' is denied.", errors);
				Assert.Contains("Access to the path '/proc/1/fdinfo' is denied.", errors);
			}
		}

		[Fact]
		public void DriveRootGetsItsBackslashAndIsSearched() {
			// Folder creates a directory literally named "x:" holding inside.txt. The location
			// ends in "x:", which the form treats as a drive root and extends with a backslash.
			string drive = Searcher.Folder("x:/inside.txt") + "/x:";
			using (var search = new Searcher()) {
				// The search still finds the file, and the window title shows the location with
				// the added backslash.
				Assert.Equal(new[] { "inside.txt" }, search.Find("inside*", drive));
				Assert.Contains(drive + "\\", search.Form.Text);
			}
			// A root folder has no parent folder to show.
			Assert.Equal(string.Empty, FileItem.FromPath("/").DirectoryName);
		}

		[Fact]
		public void MyComputerSearchesEveryDriveAlsoInParallel() {
			using (var search = new Searcher()) {
				// The first location entry is the one for every drive. A quoted "tmp" must turn up
				// there, with or without parallel processing.
				string myComputer = search.Get<ComboBox>("comboBoxLocation").Items[0].ToString();
				Assert.Contains("tmp", search.Find("\"tmp\"", myComputer));
				search.Get<ToolStripMenuItem>("toolStripMenuItemProcessAsParallel").Checked = true;
				Assert.Contains("tmp", search.Find("\"tmp\"", myComputer));
			}
		}

		[Fact]
		public void ContainedTextIsFoundInEachEncoding() {
			// Names and encodings pair up by index, and file i.txt is written in values[i].
			string[] encodings = { "ANSI", "ASCII", "Big Endian", "Unicode", "UTF32", "UTF7", "UTF8" };
			Encoding[] values = { Encoding.Default, Encoding.ASCII, Encoding.BigEndianUnicode, Encoding.Unicode, Encoding.UTF32, Encoding.UTF7, Encoding.UTF8 };
			string folder = Ui.TempFolder();
			for (int i = 0; i < encodings.Length; i++) {
				// No BOM is written, because GetBytes returns only the encoded text.
				File.WriteAllBytes(Path.Combine(folder, i + ".txt"), values[i].GetBytes("-- needle +1 --"));
			}
			File.WriteAllText(Path.Combine(folder, "other.txt"), "no match here");
			using (var search = new Searcher()) {
				for (int i = 0; i < encodings.Length; i++) {
					search.Get<TextBox>("textBoxContainedText").Text = "needle +1";
					search.Get<ComboBox>("comboBoxEncoding").SelectedItem = encodings[i];
					// Only containment is checked, since other files can share the bytes for this
					// ASCII-only text; ASCII and UTF8, for example, give identical bytes.
					Assert.Contains(i + ".txt", search.Find("", folder));
					// other.txt never contains the text, whichever encoding is chosen.
					Assert.DoesNotContain("other.txt", search.Rows());
				}
				search.Get<ComboBox>("comboBoxEncoding").SelectedItem = "UTF32";
				// Index 4 is UTF32 in both arrays. Its four-byte characters occur in no other
				// file, so only 4.txt matches.
				Assert.Equal(new[] { "4.txt" }, search.Find("", folder));
			}
		}

		[Fact]
		public void DateLimitsOnChangedCreatedAndAccessedTimes() {
			string folder = Searcher.Folder("old.txt", "new.txt");
			string old = Path.Combine(folder, "old.txt");
			// Only old.txt is moved back 45 days, in both write and access time.
			File.SetLastWriteTime(old, DateTime.Now.AddDays(-45));
			File.SetLastAccessTime(old, DateTime.Now.AddDays(-45));
			using (var search = new Searcher()) {
				search.Get<CheckBox>("checkBoxLimitDateRange").Checked = true;
				// The range runs from 50 to 40 days ago, which holds old.txt's 45 days and
				// excludes new.txt's today.
				search.Get<DateTimePicker>("dateTimePicker1").Value = DateTime.Today.AddDays(-50);
				search.Get<DateTimePicker>("dateTimePicker2").Value = DateTime.Today.AddDays(-40);
				Assert.Equal(new[] { "old.txt" }, search.Find("", folder));
				search.Get<RadioButton>("radioButtonMonths").Checked = true;
				search.Get<NumericUpDown>("numericUpDownMonths").Value = 1;
				// One month back excludes old.txt at 45 days. Two months back includes it.
				Assert.Equal(new[] { "new.txt" }, search.Find("", folder));
				search.Get<NumericUpDown>("numericUpDownMonths").Value = 2;
				Assert.Equal(new[] { "new.txt", "old.txt" }, search.Find("", folder));
				search.Get<RadioButton>("radioButtonDays").Checked = true;
				search.Get<NumericUpDown>("numericUpDownDays").Value = 10;
				// With index 2, old.txt is still left out over ten days, so that index compares
				// one of the times that were set back.
				search.Get<ComboBox>("comboBoxTimeOfAttributes").SelectedIndex = 2;
				Assert.Equal(new[] { "new.txt" }, search.Find("", folder));
				search.Get<ComboBox>("comboBoxTimeOfAttributes").SelectedIndex = 1;
				search.Get<RadioButton>("radioButtonMonths").Checked = true;
				// The months count of 2 set earlier still holds, so both files fall inside the
				// range.
				Assert.Equal(new[] { "new.txt", "old.txt" }, search.Find("", folder));
			}
		}

		[Fact]
		public void FileTypeLimitsToFilesFoldersOrOneExtension() {
			// The trailing slash makes "c" a folder rather than a file.
			string folder = Searcher.Folder("a.txt", "b.log", "c/");
			using (var search = new Searcher()) {
				var type = search.Get<ComboBox>("comboBoxFileType");
				type.SelectedIndex = 1;
				Assert.Equal(new[] { "a.txt", "b.log" }, search.Find("", folder));
				type.SelectedIndex = 2;
				Assert.Equal(new[] { "c" }, search.Find("", folder));
				// Extension entries begin with the extension followed by two spaces and a
				// description.
				type.SelectedItem = type.Items.Cast<string>().First(n => n.StartsWith(".log  "));
				Assert.Equal(new[] { "b.log" }, search.Find("", folder));
			}
		}

		[Fact]
		public void SizeRangesWithUnitsAndRangesThatCannotOverlap() {
			string folder = Ui.TempFolder();
			// The files are 100 bytes, 3000 bytes and 2 MiB. The folder has no file size.
			File.WriteAllBytes(Path.Combine(folder, "small"), new byte[100]);
			File.WriteAllBytes(Path.Combine(folder, "medium"), new byte[3000]);
			File.WriteAllBytes(Path.Combine(folder, "large"), new byte[2 * 1024 * 1024]);
			Directory.CreateDirectory(Path.Combine(folder, "folder"));
			using (var search = new Searcher()) {
				var atLeast = search.Get<SizeSelector>("sizeSelector1");
				var atMost = search.Get<SizeSelector>("sizeSelector2");
				// The first selector, set to Under 1 KiB, drops the 100-byte file and the folder
				// and keeps the two larger files.
				atLeast.Limitation = SearchSetting.Limitation.Under;
				atLeast.Unit = SizeUnits.KiroByte;
				atLeast.DisplayValue = 1;
				Assert.Equal(new[] { "large", "medium" }, search.Find("", folder));
				// The second selector, set to Over 1.5 MB, also drops the 2 MiB file, leaving only
				// the 3000-byte one.
				atMost.Limitation = SearchSetting.Limitation.Over;
				atMost.Unit = SizeUnits.MegaByte;
				atMost.DisplayValue = 1.5m;
				Assert.Equal(new[] { "medium" }, search.Find("", folder));
				// An upper limit of 500 bytes lies below the 1 KiB lower limit, so 検索開始 shows the
				// size message.
				atMost.Unit = SizeUnits.Byte;
				atMost.DisplayValue = 500;
				Assert.Equal(new[] { "サイズの範囲が不正です。" }, Ui.Messages(() => Ui.Click(search.Form, "buttonBeginSearch")));
			}
		}

		[Fact]
		public void AttributeFiltersLimitOrExcludeAlsoInSubfolders() {
			// Names starting with a dot are the ones reported hidden here. ".secret" is a hidden
			// folder holding a file without a dot.
			string folder = Searcher.Folder("plain.txt", ".hidden.txt", "locked.txt", ".secret/inner.txt");
			File.SetAttributes(Path.Combine(folder, "locked.txt"), FileAttributes.ReadOnly);
			using (var search = new Searcher()) {
				var hidden = search.Get<AttributeFilterSelector>("attributeFilterHidden");
				var readOnly = search.Get<AttributeFilterSelector>("attributeFilterReadOnly");
				hidden.Filter = SearchSetting.AttributeFilter.Limit;
				// Limiting to hidden entries keeps only the two dot names at the top level.
				Assert.Equal(new[] { ".hidden.txt", ".secret" }, search.Find("", folder));
				hidden.Filter = SearchSetting.AttributeFilter.Exclude;
				// Without the subfolder option, the hidden folder itself is excluded, but its
				// inner.txt is still searched and listed.
				Assert.Equal(new[] { "inner.txt", "locked.txt", "plain.txt" }, search.Find("", folder, true));
				search.Get<CheckBox>("checkBoxApplyAttributeSubFolder").Checked = true;
				// With the subfolder option, the excluded folder's contents are skipped as well.
				Assert.Equal(new[] { "locked.txt", "plain.txt" }, search.Find("", folder, true));
				hidden.Filter = SearchSetting.AttributeFilter.None;
				readOnly.Filter = SearchSetting.AttributeFilter.Limit;
				Assert.Equal(new[] { "locked.txt" }, search.Find("", folder));
				readOnly.Filter = SearchSetting.AttributeFilter.Exclude;
				Assert.DoesNotContain("locked.txt", search.Find("", folder));
				readOnly.Filter = SearchSetting.AttributeFilter.None;
				// Mono on Linux reports neither the archive nor the system attribute.
				search.Get<AttributeFilterSelector>("attributeFilterArchive").Filter = SearchSetting.AttributeFilter.Limit;
				Assert.Empty(search.Find("", folder));
				search.Get<AttributeFilterSelector>("attributeFilterArchive").Filter = SearchSetting.AttributeFilter.None;
				search.Get<AttributeFilterSelector>("attributeFilterSystem").Filter = SearchSetting.AttributeFilter.Exclude;
				// Excluding System removes nothing: plain.txt, .hidden.txt, locked.txt and .secret
				// all remain.
				Assert.Equal(4, search.Find("", folder).Length);
			}
		}

		[Fact]
		public void RunShowsFolderProgressTitleAndCount() {
			using (var search = new Searcher()) {
				search.Set("*.csv", names);
				string began = null;
				// The status is read at the moment SearchBegan fires, which shows the folder text
				// set for the search.
				search.Get<SearchEngine>("searchEngine").SearchBegan += (sender, e) => began = search.Status;
				search.Key(Keys.F3);
				Assert.True(Ui.Pump(() => search.Status.Contains("件見付かりました")));
				Assert.Equal(names + " を検索しています...", began);
				// Two csv files match. The progress bar ends full, and the title joins name and
				// location before the product name.
				Assert.StartsWith("2 件見付かりました。（所要時間: ", search.Status);
				var progress = search.Get<ToolStripProgressBar>("toolStripProgressBar");
				Assert.True(progress.Maximum > 0);
				Assert.Equal(progress.Maximum, progress.Value);
				Assert.Equal("*.csv : " + names + " - PF File Search", search.Form.Text);
			}
		}

		[Fact]
		public void QuitCancelsAndEscapeCloses() {
			string folder = Ui.TempFolder();
			// Sixty files and the lowest priority slow the search enough for Quit to arrive before
			// it ends.
			for (int i = 0; i < 60; i++) {
				File.WriteAllText(Path.Combine(folder, i + ".txt"), "x");
			}
			using (var search = new Searcher()) {
				search.Get<ToolStripMenuItem>("toolStripMenuItemLowestPriority").PerformClick();
				search.Set("", folder);
				Ui.Click(search.Form, "buttonBeginSearch");
				// Quit is pressed only once it is enabled and the search is under way. Otherwise
				// the click could land before or after the run.
				Assert.True(Ui.Pump(() => search.Get<Button>("buttonQuit").Enabled && search.Status.Contains("を検索しています")));
				Ui.Click(search.Form, "buttonQuit");
				Assert.True(Ui.Pump(() => search.Status.Contains("件見付かりました") && !search.Get<SearchEngine>("searchEngine").IsBusy));
				// The count is the first word of the status and must show that the search stopped
				// early.
				Assert.True(int.Parse(search.Status.Split(' ')[0]) < 60);
				Assert.True(search.Get<Button>("buttonBeginSearch").Enabled);
				search.Key(Keys.Escape);
				// Escape either disposes or hides the form; both count as closed.
				Assert.True(search.Form.IsDisposed || !search.Form.Visible);
			}
		}

		[Fact]
		public void NoProgressHpModeAndEachPriorityFindTheSameFiles() {
			using (var search = new Searcher()) {
				// This baseline, taken with subfolders, is what each later Run must repeat, since
				// Run keeps the same conditions.
				string[] expected = search.Find("*.txt", names, true);
				Assert.Equal(new[] { "Report.TXT", "deep.txt", "island.txt" }, expected);
				search.Get<ToolStripMenuItem>("toolStripMenuItemNoProgress").Checked = true;
				Assert.Equal(expected, search.Run());
				search.Get<ToolStripMenuItem>("toolStripMenuItemNoProgress").Checked = false;
				search.Get<ToolStripMenuItem>("toolStripMenuItemHPMode").Checked = true;
				Assert.Equal(expected, search.Run());
				// Each priority is chosen through its menu item's click, the same way a user picks
				// one.
				foreach (string priority in new[] { "Highest", "High", "Normal", "Low", "Lowest" }) {
					search.Get<ToolStripMenuItem>("toolStripMenuItem" + priority + "Priority").PerformClick();
					Assert.Equal(expected, search.Run());
				}
				// F3 right after the end, while the search thread still pauses, searches again.
				Ui.Click(search.Form, "buttonBeginSearch");
				Assert.True(Ui.Pump(() => search.Status.Contains("件見付かりました")));
				search.Key(Keys.F3);
				Assert.True(Ui.Pump(() => search.Status.Contains("件見付かりました")), search.Status);
				Ui.Pump(() => !search.Get<SearchEngine>("searchEngine").IsBusy);
				// The rows come from the second search, and the F3 press must not have duplicated
				// or lost any of them.
				Assert.Equal(expected, search.Rows());
			}
		}
	}
}
