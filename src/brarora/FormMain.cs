/*
 * Runs the main search window. It copies the conditions from the controls into the searchEngine
 * component, then reacts to that component's events. SearchPrepared records the name, FileFound
 * and DirectorySearched update results and progress, and SearchCompleted restores the controls.
 * Load fills the location and file-type lists and the send-to menus from the registry, reads the
 * name history log and the ini settings, and then applies command-line arguments, so command-line
 * switches win over the ini. The name history is a log file next to the executable;
 * fileSystemWatcher reloads it when another process writes it, and this form's own writes switch
 * the watcher off for their duration. taskbarProgress only exists after Shown, and SetProgress
 * relies on it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Media;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Threading;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using brarora.Properties;

namespace brarora
{
	public partial class FormMain : Form
	{
		/// <summary>
		/// Product name; restored as the title by ClearCondition, appended to the title during a
		/// search, and used as the caption of file view errors.
		/// </summary>
		private readonly string applicationName;
		/// <summary>
		/// Process name; the base name of the log, ini and chm files in the startup folder. A
		/// process named "brarora" uses "brarora.log", "brarora.ini" and "brarora.chm".
		/// </summary>
		private readonly string projectName = string.Empty;
		/// <summary>
		/// Copy of the high-performance menu item taken when a search starts, so toggling the item
		/// mid-search cannot split results between the buffer and the view.
		/// </summary>
		private bool hpMode;
		/// <summary>
		/// Found files held back while hpMode is set; they are handed to fileView in one AddItems
		/// call when the search completes, and the list is replaced at each start.
		/// </summary>
		private List<FileItem> hpModeBuffer = new List<FileItem>();
		/// <summary>
		/// Search names that AddSearchedName could not write to the log; they are merged back into
		/// the log on the next watcher change and then cleared.
		/// </summary>
		private readonly List<string> addFailedNames = new List<string>();
		/// <summary>
		/// Set while a message box is open; ShowMessage returns DialogResult.None instead of
		/// stacking a second box.
		/// </summary>
		private bool messageShowing;
		private string iniFileName = string.Empty;
		/// <summary>
		/// Last write time of the log that has already been synchronized; change events whose file
		/// time is not newer are ignored.
		/// </summary>
		private DateTime logFileTime = DateTime.MinValue;
		private const string sectionNameOfSetting = "Setting";
		/// <summary>
		/// Set only from the ini file or the "skipreparsepoint" command-line switch, and handed to
		/// the engine at each search start.
		/// </summary>
		private bool skipReparsePoint;
		/// <summary>
		/// Shortcuts found in the user's SendTo folder; load sets this to null first, and null
		/// leaves both Send menus empty.
		/// </summary>
		private FileInfo[] sendToShortCuts = new FileInfo[0];
		private readonly XmlFileManager<SearchSetting> settingFileManager = new XmlFileManager<SearchSetting>();
		private DateTime startTime = DateTime.MinValue;
		/// <summary>
		/// Current colour state of the status label, so ForeColor is only reassigned when the error
		/// flag actually changes.
		/// </summary>
		private bool statusError;
		private readonly versiondialog.VersionDialog versionDialog = new versiondialog.VersionDialog();
		/// <summary>
		/// Created in shown, which runs after load; any SetProgress call before that point would
		/// dereference null.
		/// </summary>
		private TaskbarProgress taskbarProgress;

		
		public FormMain()
		{
			this.InitializeComponent();

			this.applicationName = Application.ProductName;
			this.projectName = Process.GetCurrentProcess().ProcessName;

			// The designer uses no border; switching to Sizable here means the designer's minimum,
			// which is a client size, must grow by the frame. With 4-pixel frames and a 23-pixel
			// caption, 600x202 becomes 608x233.
			this.FormBorderStyle = FormBorderStyle.Sizable;
			var frameBorderSize = SystemInformation.FrameBorderSize;
			this.MinimumSize = new Size(this.MinimumSize.Width + frameBorderSize.Width * 2,
				this.MinimumSize.Height + frameBorderSize.Height * 2 + SystemInformation.CaptionHeight);

			Debugger.Attach(this, this.components);
		}
		

		
		/// <summary>
		/// Starts this same executable elevated through the "runas" verb with /register, or with
		/// /unregister when release is true, waits for it, and returns its exit code. A failure to
		/// start the process, such as a declined elevation prompt, reaches the caller as an
		/// exception.
		/// </summary>
		private int AddContextMenu(bool release)
		{
			var argument = release ? "/unregister" : "/register";
			try
			{
				using (var process = Process.Start(
					new ProcessStartInfo { Arguments = argument, FileName = Application.ExecutablePath, Verb = "runas"}))
				{
					process.WaitForExit();
					return process.ExitCode;
				}
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Moves value to the top of the name list, dropping a case-insensitive duplicate, and then
		/// rewrites the whole log from that list. With items [abc, Foo] and value "foo", the list
		/// becomes [foo, abc]. An empty value changes nothing and counts as success; false means
		/// only that the file write failed.
		/// </summary>
		private bool AddSearchedName(string value)
		{
			if (string.IsNullOrEmpty(value))
				return true;

			var names = this.comboBoxName.Items;
			try
			{
				var i = 0;
				var foundIndex = -1;
				foreach (string name in names)
				{
					if (string.Compare(value, name, true) == 0)
					{
						foundIndex = i;
						break;
					}
					i++;
				}
				if (foundIndex >= 0)
					names.RemoveAt(foundIndex);
				names.Insert(0, value);
			}
			finally
			{
				// Runs even if the list update throws, so the combo box always ends on the first
				// entry.
				this.comboBoxName.SelectedIndex = 0;
			}
			// The watcher is off during the write so that this form's own change does not come
			// back through fileSystemWatcher_Changed.
			this.fileSystemWatcher.EnableRaisingEvents = false;
			try
			{
				// OpenOrCreate plus a seek to the start overwrites in place. FileShare.Read lets
				// another instance read the file while it is being written.
				using (var fs = File.Open(this.GetLogFileName(), FileMode.OpenOrCreate, FileAccess.Write, FileShare.Read))
				{
					fs.Seek(0, SeekOrigin.Begin);
					using (var writer = new StreamWriter(fs))
					{
						foreach (string name in names)
							writer.WriteLine(name);
						fs.SetLength(fs.Position);
					}
				}
			}
			catch
			{
				// Any open or write failure lands here; SearchPrepared then keeps the name in
				// addFailedNames for a later merge.
				return false;
			}
			finally
			{
				// Re-enabled on every path, including failure, so later changes by other instances
				// are still seen.
				this.fileSystemWatcher.EnableRaisingEvents = true;
			}
			return true;
		}

		/// <summary>
		/// Sets the check mark of the right-click menu item by whether the first key listed in
		/// Constants.ContextMenuRegistries exists under HKEY_CLASSES_ROOT; only that first entry is
		/// consulted.
		/// </summary>
		private void CheckContextMenuAdded()
		{
			using (var key = Registry.ClassesRoot.OpenSubKey(Constants.ContextMenuRegistries[0]))
			{
				if (key != null)
				{
					this.toolStripMenuItemAddRightClickMenu.Checked = true;
					return;
				}
			}
			this.toolStripMenuItemAddRightClickMenu.Checked = false;
		}

		/// <summary>
		/// Resets every condition control to its default, clears the results and status, and
		/// restores the plain title. Load calls this before registry items are added, and the New
		/// Condition button calls it later.
		/// </summary>
		private void ClearCondition()
		{
			this.comboBoxName.Text = string.Empty;
			this.textBoxContainedText.Text = string.Empty;
			this.comboBoxEncoding.SelectedIndex = 0;
			// Index 0 is the first designer item, the whole-computer entry that buttonBeginSearch
			// and buttonRefer compare against.
			this.comboBoxLocation.SelectedIndex = 0;
			// The editable text is compared with the selected item's text and reassigned if they
			// differ, so the edit field shows the chosen entry.
			var text = comboBoxLocation.GetItemText(comboBoxLocation.SelectedItem);
			if (this.comboBoxLocation.Text != text)
				comboBoxLocation.Text = text;

			this.checkBoxSearchSubFolder.Checked = false;
			this.ResetDateTimes();
			this.numericUpDownMonths.Value = this.numericUpDownMonths.Minimum;
			this.numericUpDownDays.Value = this.numericUpDownDays.Minimum;
			this.radioButtonDayRange.Checked = true;
			this.comboBoxTimeOfAttributes.SelectedIndex = 0;
			this.checkBoxLimitDateRange.Checked = false;
			this.comboBoxFileType.SelectedIndex = 0;
			this.sizeSelector1.Initialize();
			this.sizeSelector2.Initialize();
			this.fileView.ClearFiles();
			this.SetStatusMessage(string.Empty);
			// Guarded because load calls this before shown has created taskbarProgress.
			if (this.taskbarProgress != null)
				this.SetProgress(0, 0);
			this.Text = this.applicationName;
		}

		/// <summary>
		/// Passing false locks the condition panels and Begin/Clear during a search and enables
		/// Quit; the tab control itself stays usable, so the pages can still be viewed.
		/// </summary>
		private void EnableControls(bool enabled)
		{
			this.buttonBeginSearch.Enabled = enabled;
			this.buttonClearCondition.Enabled = enabled;
			this.buttonQuit.Enabled = !enabled;
			this.panelNameAndLocation.Enabled = enabled;
			this.panelDate.Enabled = enabled;
			this.panelOthers.Enabled = enabled;
		}

		/// <summary>
		/// Snapshot of the conditions for saving. Explicit dates are stored only when date limiting
		/// is on and the range option is chosen; otherwise they are null, so loading derives them
		/// from the current day. The file type is stored as text, with empty meaning index 0, while
		/// encoding and time attribute are stored as list indexes.
		/// </summary>
		private SearchSetting GetCurrentSetting()
		{
			var datesStored = this.checkBoxLimitDateRange.Checked && this.radioButtonDayRange.Checked;
			return new SearchSetting
			{
				ApplyAttributeSubfolder = this.checkBoxApplyAttributeSubFolder.Checked,
				ArchiveFiltered = this.attributeFilterArchive.Filter,
				BeforeMonths = this.radioButtonMonths.Checked,
				ContainedString = this.textBoxContainedText.Text,
				DateTime1 = datesStored ? (DateTime?)this.dateTimePicker1.Value : null,
				DateTime2 = datesStored ? (DateTime?)this.dateTimePicker2.Value : null,
				DayRange = this.radioButtonDayRange.Checked,
				Days = (int)this.numericUpDownDays.Value,
				FileType = this.comboBoxFileType.SelectedIndex == 0 ? string.Empty : this.comboBoxFileType.Text,
				HiddenFiltered = this.attributeFilterHidden.Filter,
				Limitation1 = this.sizeSelector1.Limitation,
				Limitation2 = this.sizeSelector2.Limitation,
				LimitDateRange = this.checkBoxLimitDateRange.Checked,
				Location = this.comboBoxLocation.Text,
				Months = (int)this.numericUpDownMonths.Value,
				Name = this.comboBoxName.Text,
				SearchEncoding = (short)this.comboBoxEncoding.SelectedIndex,
				SearchSubDirectories = this.checkBoxSearchSubFolder.Checked,
				Size1 = this.sizeSelector1.DisplayValue,
				Size2 = this.sizeSelector2.DisplayValue,
				SizeUnit1 = this.sizeSelector1.Unit,
				SizeUnit2 = this.sizeSelector2.Unit,
				TimeOfAttribute = (short)this.comboBoxTimeOfAttributes.SelectedIndex,
				ReadOnlyFiltered = this.attributeFilterReadOnly.Filter,
				SystemFiltered = this.attributeFilterSystem.Filter
			};
		}
		
		/// <summary>
		/// Default start of the explicit range: three calendar months before the end date, plus one
		/// day, so the range covers three months including the end day. AddMonths clamps the day,
		/// so a 31st going into a 30-day month becomes the 30th before the day is added.
		/// </summary>
		private DateTime GetDateTime1(DateTime dateTime2)
		{
			return dateTime2.AddMonths(-3).AddDays(1);
		}

		/// <summary>
		/// Looks up key and converts its text with the TypeDescriptor converter for T. Bools
		/// therefore read "True"/"False", enums read names such as those WriteIniFile writes, and
		/// numbers read decimal text. A missing key, a missing converter or text that fails to
		/// convert yields default(T) and false, never an exception.
		/// </summary>
		private bool GetIniValue<T>(IniFile.Section section, string key, out T value)
		{
			string stringValue;
			if (!section.Keys.TryGetValue(key, out stringValue))
			{
				value = default(T);
				return false;
			}
			try
			{
				var converter = TypeDescriptor.GetConverter(typeof(T));
				if (converter == null)
				{
					value = default(T);
					return false;
				}
				value = (T)converter.ConvertFromString(stringValue);
			}
			catch
			{
				value = default(T);
				return false;
			}
			return true;
		}

		private string GetLogFileName()
		{
			// The watcher's Path and Filter are set in load, so this is "<startup
			// folder>\<projectName>.log".
			return Path.Combine(this.fileSystemWatcher.Path, this.fileSystemWatcher.Filter);
		}

		/// <summary>
		/// True only when the window sits exactly where SetOnCenter puts it. With a 1920x1040
		/// working area and a 600x400 window, that is Left 660 and Top 320.
		/// </summary>
		private bool GetOnCenter()
		{
			var workingArea = SystemInformation.WorkingArea;
			return (this.Left == workingArea.Width / 2 - this.Width / 2)
				&& (this.Top == workingArea.Height / 2 - this.Height / 2);
		}

		/// <summary>
		/// Maps the checked speed item to a thread priority. Normal is used when none is checked;
		/// if several were checked, the last in menu order wins.
		/// </summary>
		private ThreadPriority GetPriority()
		{
			var priority = ThreadPriority.Normal;
			foreach (ToolStripMenuItem itemPriority in this.toolStripMenuItemPriorities.DropDownItems)
				if (itemPriority.Checked)
				{
					if (ReferenceEquals(itemPriority, this.toolStripMenuItemHighestPriority))
						priority = ThreadPriority.Highest;
					else if (ReferenceEquals(itemPriority, this.toolStripMenuItemHighPriority))
						priority = ThreadPriority.AboveNormal;
					else if (ReferenceEquals(itemPriority, this.toolStripMenuItemNormalPriority))
						priority = ThreadPriority.Normal;
					else if (ReferenceEquals(itemPriority, this.toolStripMenuItemLowPriority))
						priority = ThreadPriority.BelowNormal;
					else if (ReferenceEquals(itemPriority, this.toolStripMenuItemLowestPriority))
						priority = ThreadPriority.Lowest;
				}
			return priority;
		}

		/// <summary>
		/// Applies the "Setting" section of the ini file. Each key is applied only if present and
		/// convertible. Any other failure, such as a missing or unreadable file, silently leaves
		/// the current values. Load runs this before command-line switches, which can then override
		/// it.
		/// </summary>
		private void LoadIniFile()
		{
			try
			{
				IniFile.Section iniSetting;
				var iniFile = new IniFile(this.iniFileName);
				if (!iniFile.Sections.TryGetValue(sectionNameOfSetting, out iniSetting))
					return;

				bool value;
				if (this.GetIniValue(iniSetting, "oncenter", out value) && value)
					this.SetOnCenter();
				
				uint openFileLimit;
				if (this.GetIniValue(iniSetting, "openfilelimit", out openFileLimit))
					this.fileView.OpenFileLimit = openFileLimit;
				
				// The subfolder box is only changed when the stored value is true; a stored false
				// leaves the current state.
				if (this.GetIniValue(iniSetting, "subfolders", out value) && value)
					this.checkBoxSearchSubFolder.Checked = value;

				SizeUnits unit;
				if (this.GetIniValue(iniSetting, "sizeunit", out unit))
					this.fileView.SizeUnit = unit;

				if (this.GetIniValue(iniSetting, "sensitive", out value))
					this.toolStripMenuItemCaseSensitive.Checked = value;

				uint updateCount;
				if (this.GetIniValue(iniSetting, "updatecount", out updateCount))
					this.fileView.UpdateCount = updateCount;

				int updateInterval;
				if (this.GetIniValue(iniSetting, "updateinterval", out updateInterval))
					this.fileView.UpdateInterval = updateInterval;

				if (this.GetIniValue(iniSetting, "useregex", out value))
					this.toolStripMenuItemUseRegEx.Checked = value;

				ThreadPriority priority;
				// Goes through SetPriority so that the click handler keeps exactly one speed item
				// checked.
				if (this.GetIniValue(iniSetting, "priority", out priority))
					this.SetPriority(priority);

				if (this.GetIniValue(iniSetting, "hpmode", out value))
					this.toolStripMenuItemHPMode.Checked = value;

				if (this.GetIniValue(iniSetting, "includespace", out value))
					this.toolStripMenuItemIncludeSpace.Checked = value;

				if (this.GetIniValue(iniSetting, "parallel", out value))
					this.toolStripMenuItemProcessAsParallel.Checked = value;

				if (this.GetIniValue(iniSetting, "noblinking", out value))
					this.toolStripMenuItemNoContinuousBlinking.Checked = value;

				if (this.GetIniValue(iniSetting, "noprogress", out value))
					this.toolStripMenuItemNoProgress.Checked = value;

				if (this.GetIniValue(iniSetting, "savesetting", out value))
					this.toolStripMenuItemSaveSettingAtEnd.Checked = value;

				SearchSetting.AttributeFilter filter;
				if (this.GetIniValue(iniSetting, "archive", out filter))
					this.attributeFilterArchive.Filter = filter;

				if (this.GetIniValue(iniSetting, "hidden", out filter))
					this.attributeFilterHidden.Filter = filter;

				if (this.GetIniValue(iniSetting, "readonly", out filter))
					this.attributeFilterReadOnly.Filter = filter;

				if (this.GetIniValue(iniSetting, "system", out filter))
					this.attributeFilterSystem.Filter = filter;

				if (this.GetIniValue(iniSetting, "attribute", out value))
					this.checkBoxApplyAttributeSubFolder.Checked = value;

				// Assigned directly through out; a missing or bad value makes it false.
				this.GetIniValue(iniSetting, "skipreparsepoint", out this.skipReparsePoint);

				// Comma-separated integers such as "0,2,1,3,4,5,6". One bad entry discards the
				// whole list and keeps the view's current order; widths below follow the same
				// rule.
				string columnOrderKey;
				if (iniSetting.Keys.TryGetValue("columnorder", out columnOrderKey))
				{
					var columnOrder = columnOrderKey.Split(',');
					try
					{
						var newColumnOrder = new int[columnOrder.Length];
						for (var i = 0; i < columnOrder.Length; i++)
							newColumnOrder[i] = int.Parse(columnOrder[i]);
						this.fileView.ColumnOrder = newColumnOrder;
					}
					catch
					{
						// ignored
					}
				}
				string columnWidthsKey;
				if (iniSetting.Keys.TryGetValue("columnwidths", out columnWidthsKey))
				{
					var columnWidths = columnWidthsKey.Split(',');
					try
					{
						var newColumnWidths = new int[columnWidths.Length];
						for (var i = 0; i < columnWidths.Length; i++)
							newColumnWidths[i] = int.Parse(columnWidths[i]);
						this.fileView.ColumnWidths = newColumnWidths;
					}
					catch
					{
						// ignored
					}
				}
			}
			catch
			{
				// ignored
			}
		}

		/// <summary>
		/// Returns false for a missing file. A load or apply failure is shown as a read error and
		/// also returns false.
		/// </summary>
		private bool LoadSearchSettings(string path)
		{
			if (!File.Exists(path))
				return false;
			try
			{
				this.SetCurrentSetting(this.settingFileManager.Load(path));
				return true;
			}
			catch (Exception)
			{
				this.ShowErrorMessage("ファイルの読み込みでエラーが発生しました。", "検索条件を読み込む");
				return false;
			}
		}
		
		/// <summary>
		/// Lazily yields elements first, in descending string order, each replaced by the target's
		/// own spelling when a case-insensitive match exists. The remaining target entries follow
		/// in their original order, skipping matched positions. For target [b, A, c] and elements
		/// [a, d], the result is [d, A, b, c]. Each element scans target from the start.
		/// </summary>
		private IEnumerable<string> Merge(IEnumerable<string> target, IEnumerable<string> elements)
		{
			var indexes = new List<int>(elements.Count());
			foreach (var element in elements.OrderByDescending(n => n))
			{
				var index = -1;
				var exists = false;
				foreach (var item in target)
				{
					index++;
					if (string.Compare(item, element, true) == 0)
					{
						indexes.Add(index);
						exists = true;
						yield return item;
						break;
					}
				}
				if (!exists)
					yield return element;
			}
			var i = -1;
			foreach (var item in target)
			{
				i++;
				if (!indexes.Contains(i))
					yield return item;
			}
		}

		/// <summary>
		/// Sets the end picker to today and the start picker to GetDateTime1(today). Each
		/// assignment is separate and swallows its own failure, such as a value outside the
		/// picker's allowed range.
		/// </summary>
		private void ResetDateTimes()
		{
			var now = DateTime.Now.Date;
			try
			{
				this.dateTimePicker2.Value = now;
			}
			catch
			{
			}
			try
			{
				this.dateTimePicker1.Value = this.GetDateTime1(now);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Inverse of GetCurrentSetting: pushes a loaded setting into the controls.
		/// </summary>
		private void SetCurrentSetting(SearchSetting value)
		{
			this.comboBoxName.Text = value.Name;
			this.textBoxContainedText.Text = value.ContainedString;
			this.comboBoxEncoding.SelectedIndex = value.SearchEncoding;
			this.comboBoxLocation.Text = value.Location;
			// A non-empty SearchSons string takes precedence over SearchSubDirectories; if it does
			// not parse as a bool, TryParse leaves false and the box ends unchecked.
			var searchSubDirectories = value.SearchSons;
			bool searchSons;
			if (string.IsNullOrEmpty(searchSubDirectories))
				searchSons = value.SearchSubDirectories;
			else
				bool.TryParse(searchSubDirectories, out searchSons);
			this.checkBoxSearchSubFolder.Checked = searchSons;
			this.checkBoxLimitDateRange.Checked = value.LimitDateRange;
			this.comboBoxTimeOfAttributes.SelectedIndex = value.TimeOfAttribute;
			this.radioButtonDayRange.Checked = value.DayRange;
			this.radioButtonMonths.Checked = value.BeforeMonths;
			// Neither of the two means the last N days was chosen.
			this.radioButtonDays.Checked = !value.DayRange && !value.BeforeMonths;
			var now = DateTime.Now.Date;
			var dateTime1 = this.GetDateTime1(now);
			// Stored dates are used only under the same two flags GetCurrentSetting checks;
			// otherwise the pickers get today's default range.
			if (value.LimitDateRange && value.DayRange)
			{
				this.SetDateTime(this.dateTimePicker1, value.DateTime1, dateTime1);
				this.SetDateTime(this.dateTimePicker2, value.DateTime2, now);
			}
			else
			{
				this.ResetDateTimes();
			}
			// NumericUpDown rejects values outside its 1 to 65536 range by throwing; the exception
			// reaches LoadSearchSettings, which reports it as a read error.
			this.numericUpDownMonths.Value = value.Months;
			this.numericUpDownDays.Value = value.Days;
			// Unknown file-type text falls back to index 0. Known entries include the extension
			// items added from the registry in load.
			this.comboBoxFileType.SelectedIndex = value.FileType == string.Empty
				? 0
				: this.comboBoxFileType.Items.Contains(value.FileType)
					? this.comboBoxFileType.Items.IndexOf(value.FileType)
					: 0;
			this.sizeSelector1.Limitation = value.Limitation1;
			this.sizeSelector1.Unit = value.SizeUnit1;
			this.sizeSelector1.DisplayValue = value.Size1;
			this.sizeSelector2.Limitation = value.Limitation2;
			this.sizeSelector2.Unit = value.SizeUnit2;
			this.sizeSelector2.DisplayValue = value.Size2;
			this.attributeFilterArchive.Filter = value.ArchiveFiltered;
			this.attributeFilterHidden.Filter = value.HiddenFiltered;
			this.attributeFilterReadOnly.Filter = value.ReadOnlyFiltered;
			this.attributeFilterSystem.Filter = value.SystemFiltered;
			this.checkBoxApplyAttributeSubFolder.Checked = value.ApplyAttributeSubfolder;
		}

		/// <summary>
		/// When value is null, the default is assigned; value.Value then throws, and the catch
		/// assigns the default again, so a null ends with the default shown. A non-null value
		/// outside the picker's range also falls back to the default, and a failure there is
		/// ignored.
		/// </summary>
		private void SetDateTime(DateTimePicker dateTimePicker, DateTime? value, DateTime defaultValue)
		{
			if (value == null)
			{
				try
				{
					dateTimePicker.Value = defaultValue;
				}
				catch
				{
					return;
				}
			}
			try
			{
				dateTimePicker.Value = value.Value;
			}
			catch
			{
				try
				{
					dateTimePicker.Value = defaultValue;
				}
				catch
				{
					// ignored
				}
			}
		}

		/// <summary>
		/// Centers within the working area's width and height; GetOnCenter checks the same
		/// arithmetic.
		/// </summary>
		private void SetOnCenter()
		{
			var workingArea = SystemInformation.WorkingArea;
			this.Left = workingArea.Width / 2 - this.Width / 2;
			this.Top = workingArea.Height / 2 - this.Height / 2;
		}

		/// <summary>
		/// Clicks the matching speed item so its handler unchecks the others. Priorities outside
		/// the five listed are ignored.
		/// </summary>
		private void SetPriority(ThreadPriority priority)
		{
			switch (priority)
			{
				default:
					return;
				case ThreadPriority.Highest:
					this.toolStripMenuItemHighestPriority.PerformClick();
					break;
				case ThreadPriority.AboveNormal:
					this.toolStripMenuItemHighPriority.PerformClick();
					break;
				case ThreadPriority.Normal:
					this.toolStripMenuItemNormalPriority.PerformClick();
					break;
				case ThreadPriority.BelowNormal:
					this.toolStripMenuItemLowPriority.PerformClick();
					break;
				case ThreadPriority.Lowest:
					this.toolStripMenuItemLowestPriority.PerformClick();
					break;
			}
		}

		/// <summary>
		/// Maximum is set before Value so that a value up to the new maximum is accepted when the
		/// range grows; callers clamp value to maximum. The taskbar copy is only updated when
		/// either number changed, and it requires taskbarProgress to exist.
		/// </summary>
		private void SetProgress(int value, int maximum)
		{
			var prevMaximum = this.toolStripProgressBar.Maximum;
			if (prevMaximum != maximum)
				this.toolStripProgressBar.Maximum = maximum;
			
			var prevValue = this.toolStripProgressBar.Value;
			if (prevValue != value)
				this.toolStripProgressBar.Value = value;
			
			if (prevValue == value && prevMaximum == maximum)
				return;
			this.taskbarProgress.SetValue((uint) value, (uint) maximum);
		}

		/// <summary>
		/// Red text marks an error message, black a normal one; the colour follows the latest call.
		/// </summary>
		private void SetStatusMessage(string message, bool error = false)
		{
			if (error != this.statusError)
			{
				this.statusError = error;
				if (error)
					this.toolStripStatusLabel.ForeColor = Color.Red;
				else
					this.toolStripStatusLabel.ForeColor = Color.Black;
			}
			this.toolStripStatusLabel.Text = message;
		}

		private void ShowErrorMessage(string message, string caption)
		{
			this.ShowMessage(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}

		/// <summary>
		/// The single path for message boxes, including dialogs the file view asks for. While one
		/// is open, further requests return DialogResult.None without showing anything.
		/// </summary>
		private DialogResult ShowMessage(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton? defaultButton = null)
		{
			if (this.messageShowing)
				return DialogResult.None;
			this.messageShowing = true;
			var result = defaultButton == null
				? MessageBox.Show(this, message, caption, buttons, icon)
				: MessageBox.Show(this, message, caption, buttons, icon, defaultButton.Value);
			this.messageShowing = false;
			return result;
		}

		private void ShowRegistryError(string operation)
		{
			this.ShowErrorMessage("レジストリの操作中にエラーが発生しました。", operation);
		}

		/// <summary>
		/// Reloads the name list from the log. A non-null, non-empty argument only switches on
		/// writing; the names merged in come from addFailedNames, which is then cleared.
		/// FileMode.Open means a missing log throws; every caller catches this. Lines are split on
		/// Environment.NewLine with empty lines dropped.
		/// </summary>
		private void SynchronizeLogFile(string[] additionalLogs)
		{
			var fileAccess = FileAccess.Read;
			var fileShare = FileShare.ReadWrite;
			var writeFile = additionalLogs != null && additionalLogs.Length != 0;
			if (writeFile)
			{
				fileAccess |= FileAccess.Write;
				// While writing, others may still read but not write, and the watcher is paused so
				// the rewrite does not trigger itself.
				fileShare = FileShare.Read;
				this.fileSystemWatcher.EnableRaisingEvents = false;
			}
			this.comboBoxName.BeginUpdate();
			try
			{
				var newLine = Environment.NewLine;
				using (var fs = new FileStream(this.GetLogFileName(), FileMode.Open, fileAccess, fileShare))
				using (var reader = new StreamReader(fs))
				{
					var log = reader.ReadToEnd()
						.Split(new[] { newLine }, StringSplitOptions.RemoveEmptyEntries);
					if (writeFile)
					{
						using (var writer = new StreamWriter(fs))
						{
							log = this.Merge(log, this.addFailedNames).ToArray();
							// After ReadToEnd, the position is returned to the start; the merged
							// list overwrites the file and SetLength cuts any older, longer tail.
							fs.Position = 0;
							writer.Write(string.Join(newLine, log));
							fs.SetLength(fs.Position);
						}
						this.addFailedNames.Clear();
					}
					this.comboBoxName.Items.Clear();
					this.comboBoxName.Items.AddRange(log);
				}
			}
			finally
			{
				this.comboBoxName.EndUpdate();
				// Resumes the watcher whether the write path paused it or not, including after an
				// exception.
				if (!this.fileSystemWatcher.EnableRaisingEvents)
					this.fileSystemWatcher.EnableRaisingEvents = true;
			}
		}
		
		/// <summary>
		/// Builds a fresh "Setting" section from the current UI state, writing each value with
		/// ToString so LoadIniFile's converters can read it back, and saves it as a new ini file.
		/// Save failures reach the caller: the menu command shows them, while closing ignores them.
		/// </summary>
		private void WriteIniFile()
		{
			var iniBRARORA = new IniFile.Section();
			var keys = iniBRARORA.Keys;
			keys["attribute"] = this.checkBoxApplyAttributeSubFolder.Checked.ToString();
			keys["archive"] = this.attributeFilterArchive.Filter.ToString();
			keys["sensitive"] = this.toolStripMenuItemCaseSensitive.Checked.ToString();
			keys["columnorder"] = string.Join(",", this.fileView.ColumnOrder);
			keys["columnwidths"] = string.Join(",", this.fileView.ColumnWidths);
			keys["hidden"] = this.attributeFilterHidden.Filter.ToString();
			keys["hpmode"] = this.toolStripMenuItemHPMode.Checked.ToString();
			keys["includespace"] = this.toolStripMenuItemIncludeSpace.Checked.ToString();
			keys["oncenter"] = this.GetOnCenter().ToString();
			keys["openfilelimit"] = this.fileView.OpenFileLimit.ToString();
			keys["priority"] = this.GetPriority().ToString();
			keys["parallel"] = this.toolStripMenuItemProcessAsParallel.Checked.ToString();
			keys["noblinking"] = this.toolStripMenuItemNoContinuousBlinking.Checked.ToString();
			keys["noprogress"] = this.toolStripMenuItemNoProgress.Checked.ToString();
			keys["readonly"] = this.attributeFilterReadOnly.Filter.ToString();
			keys["savesetting"] = this.toolStripMenuItemSaveSettingAtEnd.Checked.ToString();
			keys["subfolders"] = this.checkBoxSearchSubFolder.Checked.ToString();
			keys["sizeunit"] = this.fileView.SizeUnit.ToString();
			keys["system"] = this.attributeFilterSystem.Filter.ToString();
			keys["updatecount"] = this.fileView.UpdateCount.ToString();
			keys["updateinterval"] = this.fileView.UpdateInterval.ToString();
			keys["useregex"] = this.toolStripMenuItemUseRegEx.Checked.ToString();
			var iniFile = new IniFile();
			iniFile.Sections[sectionNameOfSetting] = iniBRARORA;
			try
			{
				iniFile.Save(this.iniFileName);
			}
			catch
			{
				throw;
			}
		}
		

		/// <summary>
		/// Copies every condition onto searchEngine, rejects a size range that no file could
		/// satisfy, and starts the search. The controls are locked only after BeginSearch succeeds,
		/// so a start failure leaves the form editable.
		/// </summary>
		private void buttonBeginSearch_Click(object sender, EventArgs e)
		{
			var message = "検索開始";

			this.searchEngine.NoProgress = this.toolStripMenuItemNoProgress.Checked;
			// Comparing against the first location item selects the whole-computer search.
			this.searchEngine.SearchMyComputer = this.comboBoxLocation.Text == this.comboBoxLocation.Items[0].ToString();
			this.searchEngine.TargetPath = this.comboBoxLocation.Text;
			this.searchEngine.SearchText = this.comboBoxName.Text;
			this.searchEngine.UseRegEx = this.toolStripMenuItemUseRegEx.Checked;
			this.searchEngine.IncludeSpace = this.toolStripMenuItemIncludeSpace.Checked;
			this.searchEngine.CaseSensitive = this.toolStripMenuItemCaseSensitive.Checked;
			long minSize1;
			long maxSize1;
			this.sizeSelector1.GetRange(out minSize1, out maxSize1);
			long minSize2;
			long maxSize2;
			this.sizeSelector2.GetRange(out minSize2, out maxSize2);
			// Each selector yields a min/max pair, and a size must fall within both ranges.
			// Selector 1 giving [1000, max] and selector 2 giving [0, 500] do not overlap, since
			// 1000 > 500, so the search is refused. Engine properties set above keep their new
			// values.
			if ((minSize1 > maxSize2) || (maxSize1 < minSize2))
			{
				this.ShowErrorMessage("サイズの範囲が不正です。", message);
				return;
			}
			this.searchEngine.ProcessAsParallel = this.toolStripMenuItemProcessAsParallel.Checked;
			this.searchEngine.ContainedString = this.textBoxContainedText.Text;

			// The encoding is chosen by the item's text; ANSI and any unknown text use
			// Encoding.Default.
			Encoding encoding;
			switch (this.comboBoxEncoding.SelectedItem.ToString())
			{
				case "ANSI":
					encoding = Encoding.Default;
					break;
				case "ASCII":
					encoding = Encoding.ASCII;
					break;
				case "Big Endian":
					encoding = Encoding.BigEndianUnicode;
					break;
				case "Unicode":
					encoding = Encoding.Unicode;
					break;
				case "UTF32":
					encoding = Encoding.UTF32;
					break;
				case "UTF7":
					encoding = Encoding.UTF7;
					break;
				case "UTF8":
					encoding = Encoding.UTF8;
					break;
				default:
					encoding = Encoding.Default;
					break;
			}
			this.searchEngine.SearchEncoding = encoding;
			this.searchEngine.SearchSubfolders = this.checkBoxSearchSubFolder.Checked;
			this.searchEngine.LimitTime = this.checkBoxLimitDateRange.Checked;
			this.searchEngine.TimeOfAttribute = (SearchSetting.TimeOfAttributes)this.comboBoxTimeOfAttributes.SelectedIndex;
			DateTime newestTime, oldestTime;
			// NewestTime is an exclusive midnight bound on the day after the last day, so the last
			// day is included. For "past N days" with N=7, oldest is midnight seven days before
			// today and newest is tomorrow's midnight, covering eight calendar days including
			// today.
			if (this.radioButtonDayRange.Checked)
			{
				oldestTime = this.dateTimePicker1.Value.Date;
				newestTime = this.dateTimePicker2.Value.AddDays(1).Date;
			}
			else
			{
				newestTime = DateTime.Now;
				if (this.radioButtonMonths.Checked)
					oldestTime = newestTime.AddMonths(-(int)this.numericUpDownMonths.Value).Date;
				else
					oldestTime = newestTime.AddDays(-(int)this.numericUpDownDays.Value).Date;
				newestTime = newestTime.AddDays(1).Date;
			}
			this.searchEngine.NewestTime = newestTime;
			this.searchEngine.OldestTime = oldestTime;
			// Index 0 means all, 1 files only, 2 folders only. Higher indexes are registry entries
			// shaped as "<extension>  <description>" with two spaces, so ".txt  txtfile" becomes
			// the pattern "*.txt".
			this.searchEngine.LimitFileType = this.comboBoxFileType.SelectedIndex > 2;
			this.searchEngine.LimitFileOnly = this.comboBoxFileType.SelectedIndex == 1;
			this.searchEngine.LimitDirectoryOnly = this.comboBoxFileType.SelectedIndex == 2;
			this.searchEngine.FileType = this.comboBoxFileType.SelectedIndex > 2
				? "*"
				  + this.comboBoxFileType.Text.Substring(0, this.comboBoxFileType.Text.IndexOf("  "))
				: string.Empty;
			// Size limits apply if either selector is not set to All.
			this.searchEngine.LimitSize = (this.sizeSelector1.Limitation != SearchSetting.Limitation.All)
				|| (this.sizeSelector2.Limitation != SearchSetting.Limitation.All);
			this.searchEngine.MinSize1 = minSize1;
			this.searchEngine.MaxSize1 = maxSize1;
			this.searchEngine.MinSize2 = minSize2;
			this.searchEngine.MaxSize2 = maxSize2;
			this.searchEngine.ArchiveFilter = this.attributeFilterArchive.Filter;
			this.searchEngine.HiddenFilter = this.attributeFilterHidden.Filter;
			this.searchEngine.ReadOnlyFilter = this.attributeFilterReadOnly.Filter;
			this.searchEngine.SystemFilter = this.attributeFilterSystem.Filter;
			this.searchEngine.ApplyAttributeSubFolder = this.checkBoxApplyAttributeSubFolder.Checked;
			this.searchEngine.Priority = this.GetPriority();
			this.searchEngine.SkipReparsePoint = this.skipReparsePoint;

			try
			{
				this.searchEngine.BeginSearch();
			}
			catch (Exception ex)
			{
				this.ShowErrorMessage(ex.Message, message);
				return;
			}
			
			this.EnableControls(false);
			this.fileView.ClearFiles();
			// Paired with EndUpdateTimer in searchEngine_SearchCompleted.
			this.fileView.BeginUpdateTimer();
			this.SetStatusMessage(string.Empty);
			// A placeholder maximum of 1; searchEngine_SearchPrepared later sets the real maximum
			// from e.MaxCount.
			this.SetProgress(0, 1);
			this.taskbarProgress.SetState(TaskbarProgress.TaskbarProgressFlags.Normal);

			// Fixed for this search; a new buffer is created so nothing from an earlier run can
			// leak in.
			this.hpMode = this.toolStripMenuItemHPMode.Checked;
			this.hpModeBuffer = new List<FileItem>();
		}

		private void buttonClearCondition_Click(object sender, EventArgs e)
		{
			this.ClearCondition();
		}

		/// <summary>
		/// Only requests cancellation; the controls are re-enabled when SearchCompleted arrives.
		/// </summary>
		private void buttonQuit_Click(object sender, EventArgs e)
		{
			if (this.searchEngine.IsBusy)
				this.searchEngine.CancelAsync();
		}
		
		/// <summary>
		/// The whole-computer entry opens the folder dialog with an empty name; any other text is
		/// offered as the starting folder.
		/// </summary>
		private void buttonRefer_Click(object sender, EventArgs e)
		{
			this.selectDirectoryDialog.DirectoryName = this.comboBoxLocation.Text ==
			                                           this.comboBoxLocation.Items[0].ToString()
				? string.Empty
				: this.comboBoxLocation.Text;
			if (this.selectDirectoryDialog.ShowDialog() == DialogResult.OK)
				this.comboBoxLocation.Text = this.selectDirectoryDialog.DirectoryName;
		}

		/// <summary>
		/// The attribute selector and the whole date panel follow the checkbox; the designer starts
		/// both disabled.
		/// </summary>
		private void checkBoxLimitDateRange_CheckedChanged(object sender, EventArgs e)
		{
			var enabled = this.checkBoxLimitDateRange.Checked;
			this.comboBoxTimeOfAttributes.Enabled = enabled;
			this.panelLimitTime.Enabled = enabled;
		}

		/// <summary>
		/// Only the first dropped path is used. A dropped .brarora file loads stored conditions,
		/// and a dropped folder becomes the search location; the extension test is case-sensitive.
		/// </summary>
		private void dragDrop(object sender, DragEventArgs e)
		{
			var files = e.Data.GetData(DataFormats.FileDrop) as string[];
			if ((files == null) || (files.Length < 1))
				return;
			var path = files[0];
			// A dropped .brarora file loads stored conditions. A dropped folder becomes the search
			// location; only the first dropped path is used.
			if (File.Exists(path) && path.EndsWith(".brarora"))
				this.LoadSearchSettings(path);
			if (Directory.Exists(path))
				comboBoxLocation.Text = path;
		}

		/// <summary>
		/// Dropping is refused during a search and for anything that is not a file drop.
		/// </summary>
		private void dragEnter(object sender, DragEventArgs e)
		{
			e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) && !this.searchEngine.IsBusy
				? DragDropEffects.All
				: DragDropEffects.None;
		}

		/// <summary>
		/// Ignores events whose file time is not newer than the last synchronized one. Passing
		/// addFailedNames asks SynchronizeLogFile to merge the pending names. On any failure, such
		/// as the file still being locked by its writer, logFileTime stays old so the next event
		/// retries.
		/// </summary>
		private void fileSystemWatcher_Changed(object sender, FileSystemEventArgs e)
		{
			try
			{
				var time = File.GetLastWriteTime(e.FullPath);
				if (time <= this.logFileTime)
					return;
				this.SynchronizeLogFile(this.addFailedNames.ToArray());
				this.logFileTime = time;
			}
			catch
			{
				// ignored
			}
		}
		
		/// <summary>
		/// Routes the file view's question through ShowMessage so it obeys the single-box rule; a
		/// suppressed box answers None.
		/// </summary>
		private void fileView_DialogRequired(object sender, FileView.DialogRequiredEventArgs e)
		{
			e.DialogResult = this.ShowMessage(e.Message, e.Caption, e.Buttons, e.Icon, e.DefaultButton);
		}

		private void fileView_ErrorOccurred(object sender, FileView.ErrorOccurredEventArgs e)
		{
			this.ShowErrorMessage(e.Message, this.applicationName);
		}

		/// <summary>
		/// Cancels any running search. Settings are saved only when "save at exit" is checked; save
		/// errors are swallowed so closing is never blocked.
		/// </summary>
		private void formClosing(object sender, FormClosingEventArgs e)
		{
			this.searchEngine.CancelAsync();
			if (!this.toolStripMenuItemSaveSettingAtEnd.Checked)
				return;
			try
			{
				this.WriteIniFile();
			}
			catch
			{
				// ignored
			}
		}

		/// <summary>
		/// The designer sets KeyPreview, so the form sees these keys before the focused control.
		/// PerformClick does nothing while the button is disabled, so F3 during a search does not
		/// start a second one.
		/// </summary>
		private void keyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Escape:
					e.Handled = true;
					this.Close();
					break;
				case Keys.F3:
					e.Handled = true;
					this.buttonBeginSearch.PerformClick();
					break;
			}
		}
		
		/// <summary>
		/// Builds the startup state while hidden. The order is: default conditions,
		/// registry-derived locations and file types, send-to menus, drive roots, the name log, the
		/// ini file, and finally the command line, so later steps override earlier ones.
		/// </summary>
		private void load(object sender, EventArgs e)
		{
			this.Visible = false;

			this.toolTip.SetToolTip(this.textBoxContainedText, Resources.ContainedTextToolTip);
			this.toolTip.SetToolTip(this.comboBoxEncoding, Resources.EncodingToolTip);
			this.versionDialog.SetMessage(Resources.AdditionalInfo);

			this.ClearCondition();
			
			const string pathUserShells = @"Software\Microsoft\Windows\CurrentVersion\Explorer\User Shell Folders";
			// Null until the SendTo folder has been read; if the registry read fails first, the
			// Send menus stay empty.
			this.sendToShortCuts = null;
			var success = true;
			try
			{
				using (var key = Registry.CurrentUser.OpenSubKey(pathUserShells, false))
				{
					if (key != null)
					{
						foreach (var val in new[]
						{
							key.GetValue("Personal", string.Empty).ToString(),
							key.GetValue("My Pictures", string.Empty).ToString(),
							key.GetValue("My Video", string.Empty).ToString(),
							key.GetValue("My Music", string.Empty).ToString()
						})
						{
							if (string.IsNullOrEmpty(val))
								continue;
							this.comboBoxLocation.Items.Add(val);
						}
					}
					// If the shell-folders key is missing, this dereference throws and the catch
					// below marks the registry read as failed, skipping the file types and the
					// context-menu check.
					this.sendToShortCuts = new DirectoryInfo(key.GetValue("SendTo", string.Empty).ToString()).GetFiles();
				}
				var regRoot = Registry.ClassesRoot;
				foreach (var subKeyName in regRoot.GetSubKeyNames())
				{
					using (var subKey = regRoot.OpenSubKey(subKeyName))
					{
						if (subKey == null)
							continue;
						var shellValue = subKey.GetValue(string.Empty);
						if (shellValue == null)
							continue;
						// Each extension key with a default value becomes "<extension>  <value>";
						// the two-space separator is what buttonBeginSearch splits on.
						if ((subKeyName.StartsWith(".")) &&
						    (!this.comboBoxFileType.Items.Contains(shellValue.ToString())))
						{
							this.comboBoxFileType.Items.Add(
								string.Format(@"{0}  {1}", subKeyName, shellValue));
						}
					}
				}
				this.CheckContextMenuAdded();
			}
			catch
			{
				success = false;
			}
			if (!success)
				this.SetStatusMessage("レジストリの読み込みでエラーが発生しました。", true);
			// Builds one Send item per visible shortcut. The name is the folder's localized name
			// when a case-insensitive match exists; otherwise it is the file name minus its last
			// extension, so "Desktop.lnk" shows as "Desktop". Items are sorted by text, and
			// removable and CD drives are appended afterwards.
			if (this.sendToShortCuts != null)
			{
				try
				{
					var sendToItems = new List<ClonableToolStripMenuItem>();
					Dictionary<string, string> localizedFileNames = null;
					if (this.sendToShortCuts.Length > 0)
						try
						{
							localizedFileNames = Desktop.GetLocalizedFileNames(this.sendToShortCuts[0].DirectoryName);
						}
						catch
						{
							// ignored
						}
					foreach (var shortCut in this.sendToShortCuts)
					{
						if (!shortCut.Attributes.HasFlag(FileAttributes.Hidden))
						{
							var name = shortCut.Name;
							var exists = false;
							if (localizedFileNames != null)
							{
								foreach (var key in localizedFileNames.Keys)
									if (key.ToLower() == name.ToLower())
									{
										name = localizedFileNames[key];
										exists = true;
										break;
									}
							}
							if (!exists)
							{
								if (name.Contains(@"."))
									name = name.Substring(0, name.LastIndexOf(@"."));
							}
							var item = new ClonableToolStripMenuItem(name) { Tag = shortCut.FullName };
							// The target path travels in Tag and is read from the clicked sender,
							// not captured from the loop.
							item.Click += (_sender, _e) => this.fileView.SendTo(((ToolStripMenuItem)_sender).Tag.ToString());
							sendToItems.Add(item);
						}
					}
					sendToItems = sendToItems.OrderBy(n => n.Text).ToList();
					foreach (var drive in this.searchEngine.Drives)
					{
						switch (drive.DriveType)
						{
							case DriveType.Removable:
							case DriveType.CDRom:
								var item = new ClonableToolStripMenuItem(drive.Name.ToUpper()) { Tag = drive };
								item.Click += (_sender, _e) => this.fileView.SendTo((DriveInfo)((ToolStripMenuItem)_sender).Tag);
								sendToItems.Add(item);
								break;
						}
					}
					foreach (var item in sendToItems)
					{
						toolStripMenuItemSend.DropDownItems.Add(item);
						// A ToolStripItem can have only one owner, so the context menu receives a
						// clone rather than the same item.
						toolStripMenuItemSend2.DropDownItems.Add((ToolStripMenuItem)item.Clone());
					}
				}
				catch
				{
					// ignored
				}
			}

			// Drive roots are listed after the user shell folders.
			foreach (var driveInfo in this.searchEngine.Drives)
				this.comboBoxLocation.Items.Add(driveInfo.RootDirectory.Name);

			var currentFolder = Application.StartupPath;
			this.fileSystemWatcher.Path = currentFolder;
			this.fileSystemWatcher.Filter = string.Format("{0}.log", this.projectName);
			try
			{
				// An empty array reads without writing; a missing log throws and is ignored,
				// leaving the name list empty.
				this.SynchronizeLogFile(new string[0]);
			}
			catch
			{
				// ignored
			}
			this.iniFileName = string.Format(@"{0}\{1}.ini", currentFolder, this.projectName);
			this.LoadIniFile();
			
			// Splits the raw command line into unquoted runs or quoted strings, then strips the
			// quotes. A command line of app.exe "D:\some dir" /subfolders gives ["app.exe",
			// "D:\some dir", "/subfolders"]; index 0 is the executable.
			var matches = Regex.Matches(Environment.CommandLine, @"[^\s""]+|(""[^""]*"")",
				RegexOptions.IgnoreCase);
			var args = new string[matches.Count];
			for (var i = 0; i < args.Length; i++)
				args[i] = matches[i].Value.Replace("\"", string.Empty);
			if (args.Length > 1)
			{
				// The first argument may be a .brarora file or a folder. Every argument is then also
				// scanned for switches with slashes removed.
				if (args[1].EndsWith(@".brarora") && File.Exists(args[1]))
				{
					this.LoadSearchSettings(args[1]);
				}
				else if (!args[1].StartsWith(@"/") && Directory.Exists(args[1]))
				{
					this.comboBoxLocation.Text = args[1];
				}
				foreach (var arg in args)
				{
					// Switch names match the ini keys; every slash is removed before matching, and
					// switches can only turn options on.
					switch (arg.Replace(@"/", string.Empty))
					{
						case "oncenter":
							this.SetOnCenter();
							break;
						case "subfolders":
							this.checkBoxSearchSubFolder.Checked = true;
							break;
						case "sensitive":
							this.toolStripMenuItemCaseSensitive.Checked = true;
							break;
						case "useregex":
							this.toolStripMenuItemUseRegEx.Checked = true;
							break;
						case "hpmode":
							this.toolStripMenuItemHPMode.Checked = true;
							break;
						case "includespace":
							this.toolStripMenuItemIncludeSpace.Checked = true;
							break;
						case "parallel":
							this.toolStripMenuItemProcessAsParallel.Checked = true;
							break;
						case "noblinking":
							this.toolStripMenuItemNoContinuousBlinking.Checked = true;
							break;
						case "noprogress":
							this.toolStripMenuItemNoProgress.Checked = true;
							break;
						case "savesetting":
							this.toolStripMenuItemSaveSettingAtEnd.Checked = true;
							break;
						case "attribute":
							this.checkBoxApplyAttributeSubFolder.Checked = true;
							break;
						case "skipreparsepoint":
							this.skipReparsePoint = true;
							break;
					}
				}
			}
			this.Visible = true;
			this.comboBoxName.Select();
		}
		
		/// <summary>
		/// Only the explicit range option enables the two pickers and the "from" label.
		/// </summary>
		private void radioButtonDayRange_CheckedChanged(object sender, EventArgs e)
		{
			var enabled = this.radioButtonDayRange.Checked;
			this.dateTimePicker1.Enabled = enabled;
			this.labelFrom.Enabled = enabled;
			this.dateTimePicker2.Enabled = enabled;
		}

		private void radioButtonDays_CheckedChanged(object sender, EventArgs e)
		{
			var enabled = this.radioButtonDays.Checked;
			this.numericUpDownDays.Enabled = enabled;
			this.labelDays.Enabled = enabled;
		}

		private void radioButtonMonths_CheckedChanged(object sender, EventArgs e)
		{
			var enabled = this.radioButtonMonths.Checked;
			this.numericUpDownMonths.Enabled = enabled;
			this.labelMonths.Enabled = enabled;
		}

		/// <summary>
		/// Progress is clamped to the current maximum so the bar never receives a value above it.
		/// </summary>
		private void searchEngine_DirectorySearched(object sender, SearchEngine.DirectorySearchedEventArgs e)
		{
			this.SetProgress(e.Progress <
				this.toolStripProgressBar.Maximum
				? e.Progress
				: this.toolStripProgressBar.Maximum,
				this.toolStripProgressBar.Maximum);
		}

		private void searchEngine_ErrorOccurred(object sender, SearchEngine.ErrorOccurredEventArgs e)
		{
			this.SetStatusMessage(e.ErrorMessage, true);
		}
		
		/// <summary>
		/// Each file goes either to the buffer or to the view's queue, depending on the mode
		/// captured at search start.
		/// </summary>
		private void searchEngine_FileFound(object sender, SearchEngine.FileFoundEventArgs e)
		{
			if (this.hpMode)
				this.hpModeBuffer.Add(e.File);
			else
				this.fileView.AddQueue(e.File);

			this.SetProgress(e.Progress < this.toolStripProgressBar.Maximum
				? e.Progress
				: this.toolStripProgressBar.Maximum,
				this.toolStripProgressBar.Maximum);
		}

		private void searchEngine_SearchBegan(object sender, SearchEngine.SearchBeganEventArgs e)
		{
			this.SetStatusMessage(string.Format(@"{0} を検索しています...", e.DirectoryName));
		}
		
		/// <summary>
		/// Elapsed time runs from e.StartTime recorded in SearchPrepared; the Hours field ignores
		/// whole days. A maximum of 0 is shown as a full 1-of-1 bar. When e.Broken is false, the
		/// window flashes once if it is active or continuous blinking is off; otherwise the
		/// FlashWindow helper is used.
		/// </summary>
		private void searchEngine_SearchCompleted(object sender, SearchEngine.SearchCompletedEventArgs e)
		{
			var timeSpan = DateTime.Now - this.startTime;
			this.fileView.EndUpdateTimer();
			try {
				if (this.toolStripProgressBar.Maximum == 0)
				{
					this.SetProgress(1, 1);
				}
				else
				{
					var progress = e.Progress;
					var maximum = this.toolStripProgressBar.Maximum;
					if (progress <= maximum)
						this.SetProgress(progress, maximum);
					else
						this.SetProgress(maximum, maximum);
				}
				this.taskbarProgress.SetState(TaskbarProgress.TaskbarProgressFlags.NoProgress);
				if (this.hpMode)
				{
					this.fileView.AddItems(this.hpModeBuffer);
					this.hpModeBuffer = new List<FileItem>();
				}
				this.SetStatusMessage(
					string.Format(@"{0} 件見付かりました。（所要時間: {1:D2}:{2:D2}:{3:D2}.{4:D3}）",
						e.HitCount, timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds, timeSpan.Milliseconds));
				SystemSounds.Asterisk.Play();
				this.EnableControls(true);
			
				if (!e.Broken)
				{
					if (ActiveForm != null || this.toolStripMenuItemNoContinuousBlinking.Checked)
						Win32Api.User32.FlashWindow(Handle, true);
					else
						FlashWindow.Flash(Handle);
				}
			}
			catch (NullReferenceException) {}
		}

		/// <summary>
		/// A preparation error is shown and the controls are unlocked again. Otherwise the start
		/// time and title are set and the name goes into the history. If writing it fails, it is
		/// kept once, compared case-insensitively, in addFailedNames for a later merge.
		/// </summary>
		private void searchEngine_SearchPrepared(object sender, SearchEngine.SearchPreparedEventArgs e)
		{
			var exception = e.Exception;
			if (exception != null)
			{
				this.ShowErrorMessage(exception.Message, "検索開始");
				this.EnableControls(true);
				return;
			}
			this.startTime = e.StartTime;
			var searchText = e.SearchText;
			if (!this.AddSearchedName(searchText) && (!this.addFailedNames.Any(n => string.Compare(n, searchText, true) == 0)))
				this.addFailedNames.Add(searchText);
			this.Text = string.Format(@"{0} : {1} - {2}", searchText, e.TargetDirectoryName, this.applicationName);
			this.SetProgress(0, e.MaxCount);
		}

		/// <summary>
		/// Needs the window handle, which is why it is created here and not in the constructor.
		/// </summary>
		private void shown(object sender, EventArgs e)
		{
			this.taskbarProgress = new TaskbarProgress(Handle);
		}
		
		/// <summary>
		/// A checked item means the entry exists and this removes it; unchecked adds it. The check
		/// mark flips only on exit code None. Other codes show a registry error, and unexpected
		/// codes also re-read the actual registry state.
		/// </summary>
		private void toolStripMenuItemAddRightClickMenu_Click(object sender, EventArgs e)
		{
			var check = this.toolStripMenuItemAddRightClickMenu.Checked;
			string confirmMessage, resultMessage;
			if (check)
			{
				confirmMessage = @"フォルダの右クリックメニューから" + "\r\n" +
				                 @"[PFFSで検索]を削除します。宜しいですか？";
				resultMessage = @"フォルダの右クリックメニューから" + "\r\n" +
				                @"[PFFSで検索]を削除しました。";
			}
			else
			{
				confirmMessage = @"フォルダの右クリックメニューに" + "\r\n" +
				                 @"[PFFSで検索]を追加します。宜しいですか？";
				resultMessage = @"フォルダの右クリックメニューに" + "\r\n" +
				                @"[PFFSで検索]を追加しました。";
			}
			var caption = toolStripMenuItemAddRightClickMenu.Text;
			if (this.ShowMessage(confirmMessage, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
				return;
			
			int result;
			try
			{
				result = this.AddContextMenu(check);
			}
			catch (Exception caughtException)
			{
				this.ShowErrorMessage(caughtException.Message, caption);
				return;
			}
			switch (result)
			{
				case Constants.ExitCode.None:
					this.ShowMessage(resultMessage, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
					this.toolStripMenuItemAddRightClickMenu.Checked = !check;
					break;
				case Constants.ExitCode.SecurityException:
				case Constants.ExitCode.UnauthorizedAccessException:
					this.ShowRegistryError(caption);
					break;
				default:
					this.ShowRegistryError(caption);
					try
					{
						this.CheckContextMenuAdded();
					}
					catch
					{
						// ignored
					}
					break;
			}
		}
		
		private void toolStripMenuItemClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}
		
		private void toolStripMenuItemCopy_Click(object sender, EventArgs e)
		{
			this.fileView.CopyToClipboard();
		}
		
		private void toolStripMenuItemCut_Click(object sender, EventArgs e)
		{
			this.fileView.MoveToClipboard();
		}
		
		/// <summary>
		/// Passes false when Shift is held and true otherwise.
		/// </summary>
		private void toolStripMenuItemDelete_Click(object sender, EventArgs e)
		{
			this.fileView.DeleteFiles(!Control.ModifierKeys.HasFlag(Keys.Shift));
		}

		/// <summary>
		/// Cut and Copy are enabled only when a file is selected at the moment the menu opens.
		/// </summary>
		private void toolStripMenuItemEdit_DropDownOpening(object sender, EventArgs e)
		{
			var isFileSelected = this.fileView.IsFileSelected();
			this.toolStripMenuItemCut.Enabled = isFileSelected;
			this.toolStripMenuItemCopy.Enabled = isFileSelected;
		}
		
		private void toolStripMenuItemExchangeSelection_Click(object sender, EventArgs e)
		{
			this.fileView.ChangeSelection();
		}
		
		/// <summary>
		/// The File menu's file commands follow the selection when the menu opens; the context menu
		/// items are not updated here.
		/// </summary>
		private void toolStripMenuItemFile_DropDownOpening(object sender, EventArgs e)
		{
			var isFileSelected = this.fileView.IsFileSelected();
			this.toolStripMenuItemOpen.Enabled = isFileSelected;
			this.toolStripMenuItemSend.Enabled = isFileSelected;
			this.toolStripMenuItemDelete.Enabled = isFileSelected;
			this.toolStripMenuItemRename.Enabled = isFileSelected;
			this.toolStripMenuItemProperty.Enabled = isFileSelected;
			this.toolStripMenuItemOpenPlace.Enabled = isFileSelected;
			this.toolStripMenuItemSearchThere.Enabled = isFileSelected;
		}
		
		private void toolStripMenuItemHelp2_Click(object sender, EventArgs e)
		{
			try
			{
				// The help file is expected next to the executable as "<projectName>.chm"; start
				// failures are shown with their message.
				Process.Start(string.Format(@"{0}\{1}.chm", Application.StartupPath, this.projectName));
			}
			catch (Exception ex)
			{
				this.ShowErrorMessage(string.Format("ヘルプの表示でエラーが発生しました。{0}{1}",
					Environment.NewLine, ex.Message), "ヘルプ");
			}
		}
		
		private void toolStripMenuItemOpen_Click(object sender, EventArgs e)
		{
			this.fileView.OpenFiles();
		}

		private void toolStripMenuItemOpenHistory_Click(object sender, EventArgs e)
		{
			try
			{
				// A missing log is reported through the same error box as a start failure.
				var fileName = this.GetLogFileName();
				if (!File.Exists(fileName))
					throw new IOException("検索履歴が保存されていません。");
				Process.Start(fileName);
			}
			catch (Exception ex)
			{
				this.ShowErrorMessage(ex.Message, this.toolStripMenuItemOpenHistory.Text);
			}
		}
		
		private void toolStripMenuItemOpenPlace_Click(object sender, EventArgs e)
		{
			this.fileView.OpenLocations();
		}
		
		private void toolStripMenuItemOrderByDate_Click(object sender, EventArgs e)
		{
			this.fileView.Sort(FileView.SortType.LastWriteTime);
		}

		private void toolStripMenuItemOrderByDirectory_Click(object sender, EventArgs e)
		{
			this.fileView.Sort(FileView.SortType.Directory);
		}

		private void toolStripMenuItemOrderByName_Click(object sender, EventArgs e)
		{
			this.fileView.Sort(FileView.SortType.Name);
		}

		private void toolStripMenuItemOrderBySize_Click(object sender, EventArgs e)
		{
			this.fileView.Sort(FileView.SortType.Size);
		}

		private void toolStripMenuItemOrderByType_Click(object sender, EventArgs e)
		{
			this.fileView.Sort(FileView.SortType.Type);
		}

		/// <summary>
		/// Gives radio-button behaviour: the clicked item is checked and every sibling under its
		/// owner is unchecked.
		/// </summary>
		private void toolStripMenuItemPriorities_Click(object sender, EventArgs e)
		{
			var target = (ToolStripMenuItem) sender;
			foreach (ToolStripMenuItem itemPriority in ((ToolStripMenuItem)target.OwnerItem).DropDownItems)
				itemPriority.Checked = ReferenceEquals(itemPriority, target);
		}
		
		private void toolStripMenuItemProperty_Click(object sender, EventArgs e)
		{
			this.fileView.ShowFileProperty();
		}
		
		private void toolStripMenuItemRename_Click(object sender, EventArgs e)
		{
			this.fileView.RenameItem();
		}
		
		/// <summary>
		/// Does nothing if the dialog is cancelled; any write failure shows the same message.
		/// </summary>
		private void toolStripMenuItemSaveCondition_Click(object sender, EventArgs e)
		{
			if (DialogHelper.ShowDialogWithHelper(this.saveFileDialog) != DialogResult.OK)
				return;
			try
			{
				this.settingFileManager.Save(this.saveFileDialog.FileName, this.GetCurrentSetting());
				this.SetStatusMessage(string.Format("{0} に検索条件を保存しました", this.saveFileDialog.FileName));
			}
			catch (IOException)
			{
				this.ShowErrorMessage("ファイルの書き込みでエラーが発生しました。", "検索条件を保存");
			}
			catch (Exception)
			{
				this.ShowErrorMessage("ファイルの書き込みでエラーが発生しました。", "検索条件を保存");
			}
		}

		private void toolStripMenuItemSaveSetting_Click(object sender, EventArgs e)
		{
			try
			{
				this.WriteIniFile();
				this.SetStatusMessage("設定を保存しました。");
			}
			catch (Exception ex)
			{
				this.ShowErrorMessage(ex.Message, "設定を保存");
			}
		}

		/// <summary>
		/// Only sets the location to the selected path; the search still has to be started.
		/// </summary>
		private void toolStripMenuItemSearchThere_Click(object sender, EventArgs e)
		{
			var path = this.fileView.SelectedFilePath();
			if (string.IsNullOrEmpty(path))
				return;
			this.comboBoxLocation.Text = path;
		}
		
		private void toolStripMenuItemSelectAll_Click(object sender, EventArgs e)
		{
			this.fileView.SelectAll();
		}

		/// <summary>
		/// Maps the clicked item to a size unit; clicks from any other sender are ignored.
		/// </summary>
		private void toolStripMenuItemSizeUnits_Click(object sender, EventArgs e)
		{
			SizeUnits newUnits;
			if (ReferenceEquals(sender, this.toolStripMenuItemSizeAuto))
				newUnits = SizeUnits.Auto;
			else if (ReferenceEquals(sender, this.toolStripMenuItemSizeByte))
				newUnits = SizeUnits.Byte;
			else if (ReferenceEquals(sender, this.toolStripMenuItemSizeGigaByte))
				newUnits = SizeUnits.GigaByte;
			else if (ReferenceEquals(sender, this.toolStripMenuItemSizeKiroByte))
				newUnits = SizeUnits.KiroByte;
			else if (ReferenceEquals(sender, this.toolStripMenuItemSizeMegaByte))
				newUnits = SizeUnits.MegaByte;
			else if (ReferenceEquals(sender, this.toolStripMenuItemSizeTeraByte))
				newUnits = SizeUnits.TeraByte;
			else
				return;
			this.fileView.SizeUnit = newUnits;
		}

		/// <summary>
		/// Re-checks the item matching the view's current unit each time the menu opens, so it
		/// follows units loaded from the ini.
		/// </summary>
		private void toolStripMenuItemSizeUnits_DropDownOpening(object sender, EventArgs e)
		{
			ToolStripMenuItem checkedItem = null;
			switch (this.fileView.SizeUnit)
			{
				case SizeUnits.Auto:
					checkedItem = this.toolStripMenuItemSizeAuto;
					break;
				case SizeUnits.Byte:
					checkedItem = this.toolStripMenuItemSizeByte;
					break;
				case SizeUnits.GigaByte:
					checkedItem = this.toolStripMenuItemSizeGigaByte;
					break;
				case SizeUnits.KiroByte:
					checkedItem = this.toolStripMenuItemSizeKiroByte;
					break;
				case SizeUnits.MegaByte:
					checkedItem = this.toolStripMenuItemSizeMegaByte;
					break;
				case SizeUnits.TeraByte:
					checkedItem = this.toolStripMenuItemSizeTeraByte;
					break;
			}
			foreach (ToolStripMenuItem item in this.toolStripMenuItemSizeUnits.DropDownItems)
				item.Checked = ReferenceEquals(item, checkedItem);
		}
		
		private void toolStripMenuItemVersionInfo_Click(object sender, EventArgs e)
		{
			this.versionDialog.ShowDialog();
		}
	}
}
