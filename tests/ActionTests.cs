/*
 * Drives the search window's actions on found rows end to end against real files in temporary
 * folders: opening, searching in a row's folder, copying, cutting, deleting, renaming, properties,
 * selection, sorting, size units and dragging out. Most tests build a Searcher around the main
 * form, put rows into the FileView, fire an action through a menu item, a key or a list event, and
 * then check the files on disk, the clipboard or the list. The tests need a Linux desktop: sh
 * scripts made executable with chmod, the XDG trash under XDG_DATA_HOME, and xdotool for a real
 * mouse drag.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace brarora.Tests {
	/// <summary>
	/// The actions on found rows, from the menus, the list's right-click menu and the keys that
	/// FileView handles, on files the test makes.
	/// </summary>
	public class ActionTests {
		/// <summary>
		/// Writes an sh script that creates a marker file named after itself plus .opened when it
		/// runs, and makes it executable. The marker is how a test sees that opening the file
		/// actually ran it. The test waits for chmod to finish, so the script is executable before
		/// any test opens it.
		/// </summary>
		private static string Script(string folder, string name) {
			string path = Path.Combine(folder, name);
			File.WriteAllText(path, "#!/bin/sh\ntouch \"$0.opened\"\n");
			System.Diagnostics.Process.Start("chmod", "+x \"" + path + "\"").WaitForExit();
			return path;
		}

		/// <summary>
		/// Opening is checked three ways: the menu, Enter and a double-click. The marker is deleted
		/// after each one, so the next path has to create it again.
		/// </summary>
		[Fact]
		public void OpenRunsTheSelectedFilesAndAsksAboveTheLimit() {
			string folder = Ui.TempFolder();
			string first = Script(folder, "first.sh"), second = Script(folder, "second.sh");
			using (var search = new Searcher()) {
				var view = search.Get<FileView>("fileView");
				ListView list = Ui.ShowSelected(view, first);
				Ui.Click(search.Form, "toolStripMenuItemOpen");
				Assert.True(Ui.Pump(() => File.Exists(first + ".opened")));
				File.Delete(first + ".opened");
				Ui.Raise(list, "OnKeyDown", new KeyEventArgs(Keys.Return));
				Assert.True(Ui.Pump(() => File.Exists(first + ".opened")));
				File.Delete(first + ".opened");
				Ui.Raise(list, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0));
				Assert.True(Ui.Pump(() => File.Exists(first + ".opened")));
				File.Delete(first + ".opened");
				// With the limit at 1, two selected rows exceed it, so toolStripMenuItemOpen2 must
				// show exactly the message that two files are about to be opened. The half-second
				// pause before the last check leaves time for a script to write its marker, and
				// neither script may have run.
				view.OpenFileLimit = 1;
				Ui.ShowSelected(view, first, second);
				Assert.Equal(new[] { "2 個のファイルを開こうとしています。\r\nよろしいですか？" },
					Ui.Messages(() => Ui.Click(search.Form, "toolStripMenuItemOpen2"), DialogResult.No));
				Ui.Wait(500);
				Assert.False(File.Exists(first + ".opened") || File.Exists(second + ".opened"));
			}
		}

		/// <summary>
		/// For a file row, the location box gets the file's parent folder. For a row that is itself
		/// a folder, here folder + "/inner", the box gets that folder, not its parent. Both the
		/// menu item and toolStripMenuItemSearchThere2 are exercised.
		/// </summary>
		[Fact]
		public void SearchThereSetsTheFolderOfTheSelectedRow() {
			string folder = Searcher.Folder("inner/file.txt");
			using (var search = new Searcher()) {
				var view = search.Get<FileView>("fileView");
				Ui.ShowSelected(view, Path.Combine(folder, "inner", "file.txt"));
				Ui.Click(search.Form, "toolStripMenuItemSearchThere");
				Assert.Equal(Path.Combine(folder, "inner"), search.Get<ComboBox>("comboBoxLocation").Text);
				Ui.ShowSelected(view, folder + "/inner");
				Ui.Click(search.Form, "toolStripMenuItemSearchThere2");
				Assert.Equal(Path.Combine(folder, "inner"), search.Get<ComboBox>("comboBoxLocation").Text);
			}
		}

		/// <summary>
		/// The destination ends in a slash, as a drive root does, and FileOperation.Copy is called
		/// directly with IntPtr.Zero as the owner window. The call must return true, and the copy
		/// must hold the source's content, which is the file's own name. The source must stay in
		/// place.
		/// </summary>
		[Fact]
		public void CopyToADriveRootGoesThroughFileOperation() {
			string source = Path.Combine(Searcher.Folder("sent.txt"), "sent.txt");
			string drive = Ui.TempFolder() + "/";
			Assert.True(new FileOperation().Copy(new[] { source }, drive, IntPtr.Zero));
			Assert.Equal("sent.txt", File.ReadAllText(drive + "sent.txt"));
			Assert.True(File.Exists(source));
		}

		/// <summary>
		/// Copy puts the file's path on the clipboard as a FileDrop and keeps the row in the list.
		/// </summary>
		[Fact]
		public void CopyAndCutPutAFileDropOnTheClipboard() {
			string file = Path.Combine(Searcher.Folder("clip.txt"), "clip.txt");
			using (var search = new Searcher()) {
				ListView list = Ui.ShowSelected(search.Get<FileView>("fileView"), file);
				Ui.Click(search.Form, "toolStripMenuItemCopy");
				Assert.Equal(new[] { file }, (string[])Clipboard.GetDataObject().GetData(DataFormats.FileDrop));
				Assert.Equal(1, list.VirtualListSize);
				// The clipboard is cleared first, so what the cut leaves can't be mistaken for the
				// copy's data.
				Clipboard.Clear();
				// Ctrl+X puts the same FileDrop plus a Preferred DropEffect stream of 2, the
				// DragDropEffects.Move value as four little-endian bytes, which marks the data as
				// a cut. The row leaves the list while the file stays on disk.
				Ui.Raise(list, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.X));
				IDataObject data = Clipboard.GetDataObject();
				Assert.Equal(new[] { file }, (string[])data.GetData(DataFormats.FileDrop));
				Assert.Equal(new byte[] { 2, 0, 0, 0 }, ((MemoryStream)data.GetData("Preferred DropEffect")).ToArray());
				Assert.Equal(0, list.VirtualListSize);
				Assert.True(File.Exists(file));
			}
		}

		/// <summary>
		/// XDG_DATA_HOME points the trash into the test folder, so a trashed file must appear under
		/// data/Trash/files there. Delete trashes a file, and Shift+Delete removes it without
		/// trashing it. For a file deleted behind the list's back, Delete reports that some files
		/// couldn't be deleted. In all three cases the row leaves the list.
		/// </summary>
		[Fact]
		public void DeleteToTheTrashShiftDeleteForGoodAndAFailureIsReported() {
			string folder = Searcher.Folder("trashed.txt", "removed.txt", "gone.txt");
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(folder, "data"));
			try {
				using (var search = new Searcher()) {
					var view = search.Get<FileView>("fileView");
					ListView list = Ui.ShowSelected(view, Path.Combine(folder, "trashed.txt"));
					Ui.Click(search.Form, "toolStripMenuItemDelete");
					Assert.True(File.Exists(Path.Combine(folder, "data", "Trash", "files", "trashed.txt")));
					Assert.Equal(0, list.VirtualListSize);
					Ui.ShowSelected(view, Path.Combine(folder, "removed.txt"));
					Ui.Raise(list, "OnKeyDown", new KeyEventArgs(Keys.Shift | Keys.Delete));
					Assert.False(File.Exists(Path.Combine(folder, "removed.txt")));
					Assert.False(File.Exists(Path.Combine(folder, "data", "Trash", "files", "removed.txt")));
					Assert.Equal(0, list.VirtualListSize);
					Ui.ShowSelected(view, Path.Combine(folder, "gone.txt"));
					File.Delete(Path.Combine(folder, "gone.txt"));
					Assert.Equal(new[] { "一部のファイル又はフォルダが削除出来ませんでした。" },
						Ui.Messages(() => Ui.Raise(list, "OnKeyDown", new KeyEventArgs(Keys.Delete))));
					Assert.Equal(0, list.VirtualListSize);
				}
			} finally {
				// Resetting the variable in finally keeps later tests from trashing into this
				// folder.
				Environment.SetEnvironmentVariable("XDG_DATA_HOME", null);
			}
		}

		/// <summary>
		/// F2 starts the label edit, and ending the edit renames the file. A name with a slash and
		/// the name .. are each refused with their own message. Renaming onto taken.txt, which
		/// exists, yields taken (2).txt instead. Its content, old.txt, shows it is the original
		/// file, renamed twice.
		/// </summary>
		[Fact]
		public void RenameInPlaceRefusesBadNamesAndTakesAFreeOne() {
			string folder = Searcher.Folder("old.txt", "taken.txt");
			using (var search = new Searcher()) {
				ListView list = Ui.ShowSelected(search.Get<FileView>("fileView"), Path.Combine(folder, "old.txt"));
				Ui.Raise(list, "OnKeyDown", new KeyEventArgs(Keys.F2));
				Ui.Raise(list, "OnAfterLabelEdit", new LabelEditEventArgs(0, "new.txt"));
				Assert.True(File.Exists(Path.Combine(folder, "new.txt")));
				Assert.Equal("new.txt", list.Items[0].Text);
				Assert.Equal(new[] { "ファイル名に使用できない文字が含まれています。" },
					Ui.Messages(() => Ui.Raise(list, "OnAfterLabelEdit", new LabelEditEventArgs(0, "a/b.txt"))));
				Assert.Equal(new[] { "ファイル名が不正です。" },
					Ui.Messages(() => Ui.Raise(list, "OnAfterLabelEdit", new LabelEditEventArgs(0, ".."))));
				Ui.Click(search.Form, "toolStripMenuItemRename");
				Ui.Raise(list, "OnAfterLabelEdit", new LabelEditEventArgs(0, "taken.txt"));
				Assert.Equal("taken (2).txt", list.Items[0].Text);
				Assert.Equal("old.txt", File.ReadAllText(Path.Combine(folder, "taken (2).txt")));
			}
		}

		/// <summary>
		/// The properties call must name the selected file, both from the menu item and from
		/// Alt+Enter.
		/// </summary>
		[Fact]
		public void PropertiesFromTheMenuAndAltEnter() {
			string file = Path.Combine(Searcher.Folder("props.txt"), "props.txt");
			using (var search = new Searcher()) {
				ListView list = Ui.ShowSelected(search.Get<FileView>("fileView"), file);
				Assert.Contains(Ui.Recorded(() => Ui.Click(search.Form, "toolStripMenuItemProperty")), n => n.StartsWith("properties file=" + file));
				Assert.Contains(Ui.Recorded(() => Ui.Raise(list, "OnKeyDown", new KeyEventArgs(Keys.Alt | Keys.Return))), n => n.StartsWith("properties file=" + file));
			}
		}

		/// <summary>
		/// Select all takes all four rows, and inverting a selection of row 0 leaves rows 1 to 3.
		/// After sorting by name (apple, avocado, banana, cherry), typing c selects cherry.
		/// </summary>
		[Fact]
		public void SelectAllInvertAndTypeToFind() {
			string folder = Searcher.Folder("apple", "banana", "avocado", "cherry");
			using (var search = new Searcher()) {
				Assert.Equal(4, search.Find("", folder).Length);
				ListView list = search.List;
				Ui.Click(search.Form, "toolStripMenuItemSelectAll");
				Assert.Equal(4, list.SelectedIndices.Count);
				list.SelectedIndices.Clear();
				list.SelectedIndices.Add(0);
				Ui.Click(search.Form, "toolStripMenuItemExchangeSelection");
				Assert.Equal(new[] { 1, 2, 3 }, list.SelectedIndices.Cast<int>().OrderBy(n => n));
				search.Get<FileView>("fileView").Sort(FileView.SortType.Name);
				Ui.Raise(list, "OnKeyPress", new KeyPressEventArgs('c'));
				Assert.Equal("cherry", list.Items[list.SelectedIndices[0]].Text);
				// The test waits past the double-click time before typing again, and then expects
				// a followed by v to land on avocado rather than apple.
				Ui.Wait(SystemInformation.DoubleClickTime + 200);
				Ui.Raise(list, "OnKeyPress", new KeyPressEventArgs('a'));
				Ui.Raise(list, "OnKeyPress", new KeyPressEventArgs('v'));
				Assert.Equal("avocado", list.Items[list.SelectedIndices[0]].Text);
			}
		}

		/// <summary>
		/// The sizes 10 (a.txt), 500 (c.csv) and 3000 (b.log) bytes, and c.csv being three days
		/// older, make each order distinct. Name sorts ascending and flips on a second click. Size
		/// gives a, c, b; type sorts by extension csv, log, txt; date puts the oldest, c.csv,
		/// first.
		/// </summary>
		[Fact]
		public void SortByEachColumnReversesOnTheSameColumnAndSizeUnits() {
			string folder = Ui.TempFolder();
			File.WriteAllBytes(Path.Combine(folder, "b.log"), new byte[3000]);
			File.WriteAllBytes(Path.Combine(folder, "a.txt"), new byte[10]);
			File.WriteAllBytes(Path.Combine(folder, "c.csv"), new byte[500]);
			File.SetLastWriteTime(Path.Combine(folder, "c.csv"), DateTime.Now.AddDays(-3));
			using (var search = new Searcher()) {
				search.Find("", folder);
				ListView list = search.List;
				Func<string> names = () => string.Join(",", Enumerable.Range(0, 3).Select(i => list.Items[i].Text));
				Ui.Click(search.Form, "toolStripMenuItemOrderByName");
				Assert.Equal("a.txt,b.log,c.csv", names());
				Ui.Click(search.Form, "toolStripMenuItemOrderByName");
				Assert.Equal("c.csv,b.log,a.txt", names());
				Ui.Click(search.Form, "toolStripMenuItemOrderBySize");
				Assert.Equal("a.txt,c.csv,b.log", names());
				Ui.Click(search.Form, "toolStripMenuItemOrderByType");
				Assert.Equal("c.csv,b.log,a.txt", names());
				Ui.Click(search.Form, "toolStripMenuItemOrderByDate");
				Assert.Equal("c.csv", names().Split(',')[0]);
				// A click on the first column header sorts by name ascending again, even right
				// after the date sort.
				Ui.Raise(list, "OnColumnClick", new ColumnClickEventArgs(0));
				Assert.Equal("a.txt,b.log,c.csv", names());
				var view = search.Get<FileView>("fileView");
				// The FileView's own context menu sorts by size too, and organizing the items
				// gives every column the same width.
				Ui.Get<ToolStripMenuItem>(view, "toolStripMenuItemOrderBySize").PerformClick();
				Assert.Equal("a.txt,c.csv,b.log", names());
				Ui.Get<ToolStripMenuItem>(view, "toolStripMenuItemOrganizeItems").PerformClick();
				Assert.Single(list.Columns.Cast<ColumnHeader>().Select(n => n.Width).Distinct());
				// With automatic units, SizeExpression.ToString picks KB for 3000 bytes, since
				// 3000 is at least 1024 but under 1024 × 1024. Then 3000 / 1024 = 2.9296875,
				// floored to two places, is 2.92, followed by the unit name.
				Assert.Equal("2.92 KB", list.Items[2].SubItems[2].Text);
				// A fixed KB unit moves the unit into the column header and leaves the bare 2.92.
				// Bytes give 3,000 through the #,0 format, with no decimals.
				Ui.Click(search.Form, "toolStripMenuItemSizeKiroByte");
				Assert.Equal("サイズ (KB)", list.Columns[2].Text);
				Assert.Equal("2.92", list.Items[2].SubItems[2].Text);
				Ui.Click(search.Form, "toolStripMenuItemSizeByte");
				Assert.Equal("3,000", list.Items[2].SubItems[2].Text);
			}
		}

		/// <summary>
		/// Drags row 0 with the real mouse (xdotool) onto a window that takes files as a move, as a
		/// file manager does.
		/// </summary>
		private static void DragOut(ListView list, Form target) {
			// The press selects the row; pressing on a row already selected would start a rename.
			list.SelectedIndices.Clear();
			// The drag starts 20 pixels into row 0 and ends 100 pixels into the target form, both
			// in screen coordinates, as xdotool needs.
			System.Drawing.Rectangle row = list.GetItemRect(0);
			System.Drawing.Point from = list.PointToScreen(new System.Drawing.Point(row.Left + 20, row.Top + row.Height / 2));
			System.Drawing.Point to = target.PointToScreen(new System.Drawing.Point(100, 100));
			// The steps run on their own thread because a started drag holds the UI thread until
			// the button is released. Each step waits 200 ms, and the 40-pixel move carries the
			// pointer past the drag threshold.
			var mouse = new System.Threading.Thread(() => {
				foreach (string step in new[] { $"mousemove {from.X} {from.Y}", "mousedown 1", $"mousemove {from.X + 40} {from.Y + 40}",
					$"mousemove {to.X - 10} {to.Y - 10}", $"mousemove {to.X} {to.Y}", "mouseup 1" }) {
					System.Threading.Thread.Sleep(200);
					System.Diagnostics.Process.Start("xdotool", step).WaitForExit();
				}
			});
			mouse.Start();
			Ui.Pump(() => !mouse.IsAlive);
			Ui.Wait(300);
		}

		/// <summary>
		/// The target form accepts every drag as a move, as a file manager would. A dragged file
		/// deleted elsewhere must leave the list.
		/// </summary>
		[Fact]
		public void DraggedFileDeletedElsewhereLeavesTheListEvenAfterItsRowWasCut() {
			string folder = Searcher.Folder("first.txt", "second.txt");
			using (var target = new Form { StartPosition = FormStartPosition.Manual, Location = new System.Drawing.Point(700, 450), Size = new System.Drawing.Size(200, 200), AllowDrop = true })
			using (var search = new Searcher()) {
				target.DragEnter += (sender, e) => e.Effect = DragDropEffects.Move;
				target.DragOver += (sender, e) => e.Effect = DragDropEffects.Move;
				target.Show();
				var view = search.Get<FileView>("fileView");
				ListView list = Ui.ShowSelected(view, Path.Combine(folder, "first.txt"), Path.Combine(folder, "second.txt"));
				DragOut(list, target);
				File.Delete(Path.Combine(folder, "first.txt"));
				Assert.True(Ui.Pump(() => list.VirtualListSize == 1, 5000));
				Assert.Equal("second.txt", list.Items[0].Text);
				// The second file is dragged and then its row is cut, so the row is already gone
				// when its file is deleted. The deletion handler must still drop the file from
				// watchedFiles.
				DragOut(list, target);
				// Selecting row 0 gives Ctrl+X a row to cut.
				list.SelectedIndices.Add(0);
				Ui.Raise(list, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.X));
				Assert.Equal(0, list.VirtualListSize);
				// Mono's watcher swallows what its handler throws, so the deletion is
				// reported to the handler here, on the UI thread, as the watcher does.
				Ui.Get<FileSystemWatcher>(view, "fileSystemWatcher").EnableRaisingEvents = false;
				File.Delete(Path.Combine(folder, "second.txt"));
				Ui.Call(view, "fileSystemWatcher_Deleted", null, null);
				Assert.Empty(Ui.Get<System.Collections.IList>(view, "watchedFiles"));
			}
		}
	}
}
