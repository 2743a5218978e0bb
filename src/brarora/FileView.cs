/*
 * Shows file search results in a virtual-mode list view whose rows are built on demand from a
 * private list of Element records, each caching one file's display strings. Results reach the list
 * either directly through AddItems or through a queue that a timer drains a few at a time, with
 * EndUpdateTimer flushing the rest; every addition grows VirtualListSize and resets the sort
 * toggle. Selection-based actions (open, delete, copy, cut, rename, send to, properties, show in
 * folder) map selected indices back into the elements list, so any reorder or removal must keep
 * that list and VirtualListSize in step. Dragged-out files are watched for deletion so that
 * vanished rows drop out, and errors and confirmations go to the host through the ErrorOccurred
 * and DialogRequired events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace brarora
{
    public partial class FileView : UserControl
    {
        /// <summary>
        /// Set in the constructor to the system double-click time; keystrokes closer together than
        /// this extend the same type-to-find string.
        /// </summary>
        private readonly TimeSpan inputLimit = TimeSpan.MinValue;
        /// <summary>
        /// Backing store for the virtual list: row i on screen is elements[i], so its Count must
        /// always match listView.VirtualListSize. Sorting replaces the list instance instead of
        /// reordering it in place.
        /// </summary>
        private List<Element> elements;
        /// <summary>
        /// Pending results; nothing here is visible until timerUpdate_Tick or EndUpdateTimer moves
        /// it into elements.
        /// </summary>
        private readonly Queue<FileItem> itemQueue = new Queue<FileItem>();
        /// <summary>
        /// Set by a right-click handled in listView_MouseClick, so the next Opening of the
        /// control's own menu is cancelled in favour of RightClickMenu.
        /// </summary>
        private bool iconClick;
        /// <summary>
        /// Column sorted last, compared in Sort to decide whether a repeat request flips the
        /// direction.
        /// </summary>
        private SortType lastClickedColumn;
        private DateTime lastTypedTime;
        private bool orderByDescending;
        /// <summary>
        /// Row the current type-to-find search started from; the search looks at the rows after it
        /// first and wraps around.
        /// </summary>
        private int prevIndex;
        private SizeUnits sizeUnit;
        /// <summary>
        /// Characters typed within inputLimit of each other, lower-cased, matched as a name prefix.
        /// </summary>
        private readonly StringBuilder typedString;
        /// <summary>
        /// Elements dragged out of the control that are checked for deletion; only one of them is
        /// watched by fileSystemWatcher at a time.
        /// </summary>
        private readonly List<Element> watchedFiles;
        /// <summary>
        /// Mirrors whether the KeyDown and KeyPress handlers are attached; starts true because the
        /// designer attaches them.
        /// </summary>
        private bool keyboardEventsEnabled = true;

        public delegate void DialogRequiredEventHandler(object sender, DialogRequiredEventArgs e);

        public delegate void ErrorOccurredEventHandler(object sender, ErrorOccurredEventArgs e);

        /// <summary>
        /// Initialised with an empty delegate so the control can raise it without checking for
        /// subscribers.
        /// </summary>
        public event DialogRequiredEventHandler DialogRequired = delegate { };

        public event ErrorOccurredEventHandler ErrorOccurred = delegate { };

        /// <summary>
        /// Maps display positions to column indices: element k is the Index of the column shown
        /// k-th. Example: if columns 0, 1, 2 have DisplayIndex 2, 0, 1, the getter returns [1, 2,
        /// 0], and passing that array back to the setter restores the same layout.
        /// </summary>
        public int[] ColumnOrder
        {
            get
            {
                ListView.ColumnHeaderCollection columns = listView.Columns;
                int count = columns.Count;
                int[] columnOrder = new int[count];
                for (int order = 0; order < count; order++)
                {
                    foreach (ColumnHeader column in columns)
                    {
                        if (column.DisplayIndex == order)
                        {
                            columnOrder[order] = column.Index;
                            break;
                        }
                    }
                }
                return columnOrder;
            }
            set
            {
                ListView.ColumnHeaderCollection columns = listView.Columns;
                int count = columns.Count;
                listView.BeginUpdate();
                // Entries beyond the column count, or naming a column that does not exist, are
                // skipped, so an array saved from a layout with a different column count is
                // applied only partly.
                for (int order = 0; order < count && order < value.Length; order++)
                {
                    int index = value[order];
                    if (index >= 0 && index < count)
                    {
                        columns[index].DisplayIndex = order;
                    }
                }
                listView.EndUpdate();
            }
        }

        /// <summary>
        /// Widths are indexed by column Index, not by display position, so they pair with the
        /// values in ColumnOrder.
        /// </summary>
        public int[] ColumnWidths
        {
            get
            {
                ListView.ColumnHeaderCollection columns = listView.Columns;
                int count = columns.Count;
                int[] widths = new int[count];
                for (int column = 0; column < count; column++)
                {
                    widths[column] = columns[column].Width;
                }
                return widths;
            }
            set
            {
                int count = listView.Columns.Count;
                listView.BeginUpdate();
                for (int column = 0; column < value.Length && column < count; column++)
                {
                    listView.Columns[column].Width = value[column];
                }
                listView.EndUpdate();
            }
        }

        /// <summary>
        /// Selecting more than this many items makes OpenFiles ask the host for confirmation first.
        /// </summary>
        public uint OpenFileLimit { get; set; } = 10;

        /// <summary>
        /// Menu shown on right-click in place of the control's own sort menu; it is shown without a
        /// null check.
        /// </summary>
        public ContextMenuStrip RightClickMenu { get; set; }
        /// <summary>
        /// Changing the unit rewrites the size header and recomputes every element's cached Size
        /// string; Refresh then makes the virtual list request its rows again with the new text.
        /// Auto leaves the header without a unit suffix.
        /// </summary>
        public SizeUnits SizeUnit
        {
            get { return sizeUnit; }
            set
            {
                if (value == sizeUnit)
                {
                    return;
                }
                sizeUnit = value;
                string header = "サイズ";
                if (sizeUnit != SizeUnits.Auto)
                {
                    header += " (";
                    switch (sizeUnit)
                    {
                        case SizeUnits.Byte:
                            header += "バイト";
                            break;
                        case SizeUnits.GigaByte:
                            header += "GB";
                            break;
                        case SizeUnits.KiroByte:
                            header += "KB";
                            break;
                        case SizeUnits.MegaByte:
                            header += "MB";
                            break;
                        case SizeUnits.TeraByte:
                            header += "TB";
                            break;
                    }
                    header += ")";
                }
                columnHeaderSize.Text = header;
                // Existing elements keep their own unit, so each is updated here; new elements
                // receive the unit in AddItems.
                elements.ForEach(n => n.SizeUnit = sizeUnit);
                listView.Refresh();
            }
        }

        /// <summary>
        /// Values below 1 are ignored because Timer.Interval rejects them.
        /// </summary>
        public int UpdateInterval
        {
            get { return timerUpdate.Interval; }
            set
            {
                if (value < 1)
                {
                    return;
                }
                timerUpdate.Interval = value;
            }
        }

        /// <summary>
        /// Queue items moved into the list per timer tick; 0 moves the whole queue at once, since
        /// ToEnumerable treats 0 as no limit.
        /// </summary>
        public uint UpdateCount { get; set; } = 10;

        public FileView()
        {
            InitializeComponent();
            elements = new List<Element>();
            iconClick = false;
            // DoubleClickTime is in milliseconds and a TimeSpan tick is 100 ns, so 500 ms becomes
            // 5,000,000 ticks, half a second.
            inputLimit = new TimeSpan(SystemInformation.DoubleClickTime * TimeSpan.TicksPerMillisecond);
            lastClickedColumn = SortType.None;
            lastTypedTime = DateTime.MinValue;
            orderByDescending = false;
            prevIndex = 0;
            sizeUnit = SizeUnits.Auto;
            typedString = new StringBuilder();
            watchedFiles = new List<Element>();
            Debugger.Attach(this, components);
        }

        /// <summary>
        /// The sequence is enumerated once; when it comes from ToEnumerable each step dequeues an
        /// item. Items are appended unsorted, which is why the sort state is reset: the next column
        /// click then sorts ascending instead of toggling.
        /// </summary>
        public void AddItems(IEnumerable<FileItem> files)
        {
            if (files == null)
            {
                return;
            }
            // Counted inside the loop because the source may be a lazy, single-pass sequence.
            int size = 0;
            foreach (FileItem file in files)
            {
                elements.Add(new Element(file, sizeUnit));
                size++;
            }
            if (size > 0)
            {
                AddVirtualListSize(size);
                ResetSortState();
            }
        }

        /// <summary>
        /// Only enqueues; the row appears after the next timer tick or EndUpdateTimer, so callers
        /// start the timer with BeginUpdateTimer first.
        /// </summary>
        public void AddQueue(FileItem file)
        {
            itemQueue.Enqueue(file);
        }

        public void BeginUpdateTimer()
        {
            timerUpdate.Start();
        }

        /// <summary>
        /// Inverts the selection: every selected row is deselected and every other row is selected.
        /// </summary>
        public void ChangeSelection()
        {
            if (elements == null || elements.Count < 1)
            {
                return;
            }
            listView.BeginUpdate();
            for (int item = 0; item < elements.Count; item++)
            {
                if (listView.SelectedIndices.Contains(item))
                {
                    listView.SelectedIndices.Remove(item);
                }
                else
                {
                    listView.SelectedIndices.Add(item);
                }
            }
            listView.EndUpdate();
        }

        /// <summary>
        /// Order matters: the watcher is stopped first so no Deleted event rechecks a list being
        /// emptied, and VirtualListSize is zeroed before elements is cleared so the list view never
        /// asks RetrieveVirtualItem for an index the list no longer has.
        /// </summary>
        public void ClearFiles()
        {
            fileSystemWatcher.EnableRaisingEvents = false;
            watchedFiles.Clear();
            ResetVirtualListSize();
            itemQueue.Clear();
            elements.Clear();
            ResetSortState();
            iconClick = false;
        }

        /// <summary>
        /// Puts the selected paths on the clipboard in file-drop form; the true argument keeps the
        /// data there after the application exits. Any clipboard failure is reported as false, not
        /// thrown.
        /// </summary>
        public bool CopyToClipboard()
        {
            ListView.SelectedIndexCollection selectedIndices = listView.SelectedIndices;
            if (selectedIndices == null || selectedIndices.Count < 1)
            {
                return false;
            }
            try
            {
                Clipboard.SetDataObject(GetSelectedFiles(), true);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// allowUndo comes from the Delete key handler as !Shift, so Shift+Delete passes false. The
        /// result of fileOperation.Delete is not taken alone: each selected path is checked on disk
        /// afterwards.
        /// </summary>
        public bool DeleteFiles(bool allowUndo)
        {
            ListView.SelectedIndexCollection selectedIndices = listView.SelectedIndices;
            int selectedSize = selectedIndices.Count;
            if (selectedSize < 1)
            {
                return false;
            }
            Element[] selectedElements = new Element[selectedSize];
            string[] names = new string[selectedElements.Length];
            for (int item = 0; item < selectedSize; item++)
            {
                selectedElements[item] = elements[selectedIndices[item]];
                names[item] = selectedElements[item].FileItem.FullName;
            }
            bool deleted = fileOperation.Delete(names, allowUndo, Handle);
            var deletedElements = new List<Element>(selectedSize);
            // An element counts as still present if it is a directory that exists or any path for
            // which File.Exists is true; such rows stay and make the result false. The rest, whose
            // files are gone, are collected in deletedElements and removed from the view.
            foreach (Element element in selectedElements)
            {
                string fullName = element.FileItem.FullName;
                if (element.FileItem.IsDirectory && Directory.Exists(fullName) || File.Exists(fullName))
                {
                    deleted = false;
                    continue;
                }
                deletedElements.Add(element);
            }
            DeleteItems(deletedElements);
            // One error is raised for the whole batch when any item survived or Delete reported
            // failure.
            if (!deleted)
            {
                ErrorOccurred(this, new ErrorOccurredEventArgs("一部のファイル又はフォルダが削除出来ませんでした。"));
            }
            return deleted;
        }

        /// <summary>
        /// Stops periodic draining, then moves everything left in the queue into the list at once,
        /// since a count of 0 means no limit.
        /// </summary>
        public void EndUpdateTimer()
        {
            timerUpdate.Stop();
            ShowItems(0);
        }

        public bool IsFileSelected()
        {
            ListView.SelectedIndexCollection selectedIndices = listView.SelectedIndices;
            if (selectedIndices == null || selectedIndices.Count < 1)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Cut: places the selected paths on the clipboard as a file drop marked for move and
        /// removes their rows from the view at once; the files themselves stay where they are until
        /// pasted elsewhere.
        /// </summary>
        public bool MoveToClipboard()
        {
            ListView.SelectedIndexCollection selectedIndices = listView.SelectedIndices;
            if (selectedIndices == null || selectedIndices.Count < 1)
            {
                return false;
            }
            bool success = true;
            var selectedElements = new Element[selectedIndices.Count];
            string[] names = new string[selectedElements.Length];
            for (int item = 0; item < selectedIndices.Count; item++)
            {
                selectedElements[item] = elements[selectedIndices[item]];
                names[item] = selectedElements[item].FileItem.FullName;
            }
            MemoryStream dropEffect = null;
            listView.BeginUpdate();
            try
            {
                var data = new DataObject(DataFormats.FileDrop, names);
                //move: 0x02 copy: 0x05
                dropEffect = new MemoryStream(new byte[] { 2, 0, 0, 0 });
                data.SetData("Preferred DropEffect", dropEffect);
                Clipboard.SetDataObject(data, true);
                // Rows are removed only after the clipboard call succeeded; a throw skips this and
                // leaves them listed.
                DeleteItems(selectedElements);
            }
            catch
            {
                ErrorOccurred(this, new ErrorOccurredEventArgs("ファイルの切り取りが出来ません。"));
                success = false;
            }
            finally
            {
                if (dropEffect != null)
                {
                    dropEffect.Dispose();
                }
                listView.EndUpdate();
            }
            return success;
        }

        /// <summary>
        /// Each selected path is started through the shell, which opens it with its associated
        /// program. Above OpenFileLimit the host must answer DialogRequired with Yes;
        /// args.DialogResult starts as DialogResult.None, so with no handler setting it nothing
        /// opens.
        /// </summary>
        public void OpenFiles()
        {
            ListView.SelectedIndexCollection selectedIndices = listView.SelectedIndices;
            int selectedSize = selectedIndices.Count;
            if (selectedIndices == null || selectedSize < 1)
            {
                return;
            }
            if (selectedSize > OpenFileLimit)
            {
                var args = new DialogRequiredEventArgs($"{selectedSize} 個のファイルを開こうとしています。\r\nよろしいですか？", "開く",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
                DialogRequired(this, args);
                if (args.DialogResult != DialogResult.Yes)
                {
                    return;
                }
            }
            // A failure for one file is swallowed so the remaining files still open.
            foreach (int selectedIndex in selectedIndices)
            {
                try
                {
                    Process.Start(elements[selectedIndex].FileItem.FullName);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Starts in-place editing of the first selected row; listView_BeforeLabelEdit and
        /// listView_AfterLabelEdit handle the rest.
        /// </summary>
        public void RenameItem()
        {
            ListView.SelectedIndexCollection selectedIndices = listView.SelectedIndices;
            if (selectedIndices.Count < 1)
            {
                return;
            }
            listView.Items[selectedIndices[0]].BeginEdit();
        }

        /// <summary>
        /// The selection is cleared first so the loop adds every index exactly once.
        /// </summary>
        public void SelectAll()
        {
            if (elements == null || elements.Count < 1)
            {
                return;
            }
            listView.SelectedIndices.Clear();
            listView.BeginUpdate();
            for (int item = 0; item < elements.Count; item++)
            {
                listView.SelectedIndices.Add(item);
            }
            listView.EndUpdate();
        }

        /// <summary>
        /// Returns a folder for the first selected row: a directory itself, or the folder that
        /// contains a file; null when nothing is selected.
        /// </summary>
        public string SelectedFilePath()
        {
            ListView.SelectedIndexCollection selectedIndices = listView.SelectedIndices;
            if (selectedIndices == null || selectedIndices.Count < 1)
            {
                return null;
            }
            FileItem file = elements[selectedIndices[0]].FileItem;
            if (file.IsDirectory)
            {
                return file.FullName;
            }
            return file.DirectoryName;
        }

        /// <summary>
        /// Copies the selected paths to the root of the drive; info.Name is the root path, such as
        /// "D:\".
        /// </summary>
        public bool SendTo(DriveInfo info)
        {
            ListView.SelectedIndexCollection selectedIndices = listView.SelectedIndices;
            if (selectedIndices == null || selectedIndices.Count < 1)
            {
                return false;
            }
            FileItem[] files = new FileItem[selectedIndices.Count];
            string[] names = new string[files.Length];
            for (int item = 0; item < selectedIndices.Count; item++)
            {
                files[item] = elements[selectedIndices[item]].FileItem;
                names[item] = files[item].FullName;
            }
            return fileOperation.Copy(names, info.Name, Handle);
        }

        /// <summary>
        /// Starts the program at path once per selected item, passing the item's full name in
        /// quotes so spaces survive. The first failure returns false; programs already started for
        /// earlier items stay running.
        /// </summary>
        public bool SendTo(string path)
        {
            ListView.SelectedIndexCollection selectedIndices = listView.SelectedIndices;
            if (selectedIndices == null || selectedIndices.Count < 1)
            {
                return false;
            }
            foreach (int index in selectedIndices)
            {
                try
                {
                    Process.Start(path, $"\"{elements[index].FileItem.FullName}\"");
                }
                catch
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Passes all selected paths to fileProperties in one call.
        /// </summary>
        public bool ShowFileProperty()
        {
            ListView.SelectedIndexCollection selectedIndices = listView.SelectedIndices;
            if (selectedIndices == null || selectedIndices.Count < 1)
            {
                return false;
            }
            string[] files = new string[selectedIndices.Count];
            for (int item = 0; item < files.Length; item++)
            {
                files[item] = elements[selectedIndices[item]].FileItem.FullName;
            }
            fileProperties.Show(files);
            return true;
        }

        /// <summary>
        /// Repeating the same column flips the direction; any other column starts ascending.
        /// Example: Name, Name, Size gives ascending, descending, ascending. The selection is
        /// cleared because the same indices would point at different files after the reorder.
        /// </summary>
        public void Sort(SortType sortType)
        {
            if (elements == null || elements.Count < 1)
            {
                return;
            }
            orderByDescending = (sortType == lastClickedColumn && !orderByDescending);
            lastClickedColumn = sortType;
            listView.BeginUpdate();
            listView.SelectedIndices.Clear();
            switch (sortType)
            {
                case SortType.Name:
                    Sort(n => n.Name);
                    break;

                case SortType.Directory:
                    Sort(n => n.DirectoryName);
                    break;

                case SortType.LastWriteTime:
                    Sort(n => n.FileItem.LastWriteTime);
                    break;

                case SortType.CreationTime:
                    Sort(n => n.FileItem.CreationTime);
                    break;

                case SortType.LastAccessTime:
                    Sort(n => n.FileItem.LastAccessTime);
                    break;

                case SortType.Type:
                    // Folders get an empty key, so they sort before any extension when ascending.
                    Sort(n => n.FileItem.IsDirectory ? string.Empty : n.Type);
                    break;

                case SortType.Size:
                    // Folders get -1, below every file length, so they come first when ascending
                    // and last when descending.
                    Sort(n => n.FileItem.IsDirectory ? -1 : n.FileItem.Length);
                    break;
            }
            listView.EndUpdate();
        }

        /// <summary>
        /// Opens one explorer window per selected item, with that item highlighted through the
        /// /select switch. The first failure returns false.
        /// </summary>
        public bool OpenLocations()
        {
            ListView.SelectedIndexCollection selectedIndices = listView.SelectedIndices;
            if (selectedIndices == null || selectedIndices.Count < 1)
            {
                return false;
            }
            try
            {
                foreach (int index in selectedIndices)
                {
                    Process.Start("explorer.exe", $"/select,\"{elements[index].FileItem.FullName}\"");
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// A negative size shrinks the list, which DeleteItems uses one row at a time; any
        /// exception from setting VirtualListSize is swallowed.
        /// </summary>
        private void AddVirtualListSize(int size)
        {
            try
            {
                listView.VirtualListSize += size;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Scans watchedFiles from the end. The first entry it finds still existing becomes the
        /// single watched file (its folder as Path, its name as Filter); other existing entries are
        /// only kept. A missing entry is removed from watchedFiles and collected, and the scan
        /// restarts from the new end; the collected rows then leave the view. The watcher is
        /// switched off first and stays off if no entry exists.
        /// </summary>
        private void CheckWatchedFiles()
        {
            fileSystemWatcher.EnableRaisingEvents = false;
            if (watchedFiles == null || elements == null)
            {
                return;
            }
            bool watching = false;
            int count = watchedFiles.Count;
            var deletedFile = new List<Element>(count);
            for (int index = count - 1; index >= 0; index--)
            {
                Element element = watchedFiles[index];
                string fullName = element.FileItem.FullName;
                if (element.FileItem.IsDirectory ? Directory.Exists(fullName) : File.Exists(fullName))
                {
                    if (watching)
                    {
                        continue;
                    }
                    fileSystemWatcher.Path = element.DirectoryName;
                    fileSystemWatcher.Filter = element.Name;
                    try
                    {
                        fileSystemWatcher.EnableRaisingEvents = true;
                        watching = true;
                    }
                    catch (FileNotFoundException)
                    {
                        // With this increment the loop's decrement leaves index unchanged, so the
                        // same entry is tried again on the next pass.
                        index++;
                    }
                    continue;
                }
                watchedFiles.Remove(element);
                deletedFile.Add(element);
                // Removal shifts the list, so the scan restarts from the last entry; the loop
                // decrement turns Count into Count - 1.
                index = watchedFiles.Count;
            }
            DeleteItems(deletedFile);
        }

        /// <summary>
        /// Indices are collected first and removed from highest to lowest, so each RemoveAt leaves
        /// the remaining indices valid. Example: rows 2 and 5 are removed as 5 and then 2; removing
        /// 2 first would shift the second target to 4. IndexOf compares by reference, since Element
        /// does not override Equals. Each removal shrinks VirtualListSize by one to keep it equal
        /// to elements.Count.
        /// </summary>
        private void DeleteItems(IEnumerable<Element> items)
        {
            listView.BeginUpdate();
            var removeIndex = new List<int>();
            try
            {
                foreach (Element element in items)
                {
                    int index = elements.IndexOf(element);
                    // A row already gone from the list (deleted or cut after a drag) is skipped.
                    if (index >= 0)
                    {
                        removeIndex.Add(index);
                    }
                }
                foreach (int index in removeIndex.OrderByDescending(n => n))
                {
                    if (listView.SelectedIndices.Contains(index))
                    {
                        listView.SelectedIndices.Remove(index);
                    }
                    elements.RemoveAt(index);
                    AddVirtualListSize(-1);
                }
            }
            finally
            {
                listView.EndUpdate();
            }
        }

        /// <summary>
        /// The flag stops handlers from being attached twice or detached when not attached.
        /// Detaching them during a label edit keeps F2, Delete and type-to-find from acting on keys
        /// typed into the edit box.
        /// </summary>
        private void EnableKeyboardEvents(bool enable)
        {
            if (enable && !keyboardEventsEnabled)
            {
                listView.KeyDown += listView_KeyDown;
                listView.KeyPress += listView_KeyPress;
                keyboardEventsEnabled = true;
            }
            else if (!enable && keyboardEventsEnabled)
            {
                listView.KeyDown -= listView_KeyDown;
                listView.KeyPress -= listView_KeyPress;
                keyboardEventsEnabled = false;
            }
        }

        /// <summary>
        /// Builds the file-drop data used by both the clipboard copy and drag-out; null when
        /// nothing is selected.
        /// </summary>
        private DataObject GetSelectedFiles()
        {
            ListView.SelectedIndexCollection selectedIndices = listView.SelectedIndices;
            if (selectedIndices == null || selectedIndices.Count < 1)
            {
                return null;
            }
            string[] names = new string[selectedIndices.Count];
            for (int item = 0; item < names.Length; item++)
            {
                names[item] = elements[selectedIndices[item]].FileItem.FullName;
            }
            return new DataObject(DataFormats.FileDrop, names);
        }

        /// <summary>
        /// Puts Sort back into its initial state, so the next sort request is ascending.
        /// </summary>
        private void ResetSortState()
        {
            lastClickedColumn = SortType.None;
            orderByDescending = false;
        }

        private void ResetVirtualListSize()
        {
            try
            {
                listView.VirtualListSize = 0;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Wraps the lazy dequeue in BeginUpdate/EndUpdate so a batch of rows repaints once.
        /// </summary>
        private void ShowItems(uint count)
        {
            if (itemQueue.Count < 1)
            {
                return;
            }
            listView.BeginUpdate();
            AddItems(ToEnumerable(count));
            listView.EndUpdate();
        }

        /// <summary>
        /// Lazy: items are dequeued only as AddItems iterates. A maximum of 0 drains the whole
        /// queue; otherwise at most maximum items leave it, e.g. 25 queued with maximum 10 leaves
        /// 15.
        /// </summary>
        private IEnumerable<FileItem> ToEnumerable(uint maximum)
        {
            if (itemQueue.Count < 1)
            {
                yield break;
            }
            for (uint index = 0; itemQueue.Count > 0 && (maximum == 0 || index < maximum); index++)
            {
                yield return itemQueue.Dequeue();
            }
        }

        /// <summary>
        /// OrderBy is stable, so rows with equal keys keep their previous relative order; sorting
        /// by Directory after Name therefore keeps names ordered within each folder. The result
        /// replaces elements, and because the row count is unchanged VirtualListSize needs no
        /// update.
        /// </summary>
        private void Sort<T>(Func<Element, T> keySelector)
        {
            var sorted = orderByDescending
                ? elements.OrderByDescending(keySelector)
                : elements.OrderBy(keySelector);
            elements = sorted.ToList();
        }

        /// <summary>
        /// When listView_MouseClick has already shown RightClickMenu, the control's own sort menu
        /// is cancelled and RightClickMenu is shown again at the cursor; otherwise the sort menu
        /// opens as usual. The flag is cleared so it affects only one opening.
        /// </summary>
        private void contextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            if (iconClick)
            {
                e.Cancel = true;
                RightClickMenu.Show(Cursor.Position);
                iconClick = false;
            }
        }

        /// <summary>
        /// The watcher's SynchronizingObject is this control, so the handler runs on the UI thread
        /// and may change the list.
        /// </summary>
        private void fileSystemWatcher_Deleted(object sender, FileSystemEventArgs e)
        {
            CheckWatchedFiles();
        }

        /// <summary>
        /// e.Label is null when the edit was cancelled. Names with invalid characters, or made only
        /// of dots such as "." or "..", are rejected with an error. The file is moved through
        /// fileOperation, and the element is rebuilt from the path that Move reports in actual,
        /// which may differ from the one requested; the row is then redrawn. The finally block
        /// reattaches the keyboard handlers in every case.
        /// </summary>
        private void listView_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            try
            {
                string newValue = e.Label;
                if (string.IsNullOrEmpty(newValue))
                {
                    return;
                }
                if (Path.GetInvalidFileNameChars().Any(n => newValue.Contains(n)))
                {
                    ErrorOccurred(this, new ErrorOccurredEventArgs("ファイル名に使用できない文字が含まれています。"));
                    return;
                }
                if (Regex.IsMatch(newValue, @"^\.+$"))
                {
                    ErrorOccurred(this, new ErrorOccurredEventArgs("ファイル名が不正です。"));
                    return;
                }
                int index = e.Item;
                // The row may be gone if the list changed during editing; the edit is then
                // cancelled.
                if (index >= elements.Count)
                {
                    e.CancelEdit = true;
                    return;
                }
                Element element = elements[index];
                string oldFile = element.FileItem.FullName;
                string newFile;
                try
                {
                    // Path.Combine throws for some malformed names; its message goes to the host.
                    newFile = Path.Combine(Path.GetDirectoryName(oldFile), newValue);
                }
                catch (Exception ex)
                {
                    ErrorOccurred(this, new ErrorOccurredEventArgs(ex.Message));
                    return;
                }
                if (!fileOperation.Move(oldFile, newFile, true, true, Handle, out string actual))
                {
                    ErrorOccurred(this, new ErrorOccurredEventArgs("名前を変更できません。"));
                    return;
                }
                try
                {
                    // Reloading the item refreshes every cached string, including the new name,
                    // from the file at its new path.
                    element.FileItem = FileItem.FromPath(actual);
                }
                catch (Exception ex)
                {
                    ErrorOccurred(this, new ErrorOccurredEventArgs(ex.Message));
                    return;
                }
                listView.RedrawItems(index, index, false);
            }
            finally
            {
                EnableKeyboardEvents(true);
            }
        }

        private void listView_BeforeLabelEdit(object sender, LabelEditEventArgs e)
        {
            EnableKeyboardEvents(false);
        }

        private void listView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // e.Column is the column's Index, not its display position, so the cast to SortType
            // still matches after the user reorders columns.
            Sort((SortType)e.Column);
        }

        /// <summary>
        /// DoDragDrop blocks until the drop finishes. A move, or a drop that reports no effect, may
        /// have taken the files away, so the dragged rows are put under watch. The first
        /// CheckWatchedFiles prunes entries left from an earlier drag, the list is then replaced by
        /// the current selection, and the second call removes rows already gone and starts watching
        /// one that remains.
        /// </summary>
        private void listView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            ListView.SelectedIndexCollection selectedIndices = listView.SelectedIndices;
            DragDropEffects effect = listView.DoDragDrop(GetSelectedFiles(), DragDropEffects.All);
            if (effect == DragDropEffects.None || effect == DragDropEffects.Move)
            {
                CheckWatchedFiles();
                fileSystemWatcher.EnableRaisingEvents = false;
                watchedFiles.Clear();
                foreach (int item in selectedIndices)
                {
                    watchedFiles.Add(elements[item]);
                }
                CheckWatchedFiles();
            }
        }

        /// <summary>
        /// Enter opens, Alt+Enter shows properties, Delete deletes with undo allowed (Shift+Delete
        /// without), F2 renames, Ctrl+C copies and Ctrl+X cuts. Keys not handled here get Handled
        /// set back to false, so normal list behaviour and KeyPress still run.
        /// </summary>
        private void listView_KeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = true;
            Keys key = e.KeyCode;
            switch (key)
            {
                case Keys.Return:
                    if (e.Alt)
                    {
                        ShowFileProperty();
                        return;
                    }
                    // The double-click handler ignores its arguments, so null is passed.
                    listView_MouseDoubleClick(sender, null);
                    return;

                case Keys.Delete:
                    if (!e.Alt && !e.Control)
                    {
                        DeleteFiles(!e.Shift);
                        return;
                    }
                    break;

                case Keys.F2:
                    if (!e.Alt && !e.Control && !e.Shift)
                    {
                        RenameItem();
                        return;
                    }
                    break;

                default:
                    if (!e.Control)
                    {
                        e.Handled = false;
                        return;
                    }
                    switch (e.KeyCode)
                    {
                        case Keys.C:
                            CopyToClipboard();
                            return;

                        case Keys.X:
                            MoveToClipboard();
                            return;
                    }
                    e.Handled = false;
                    break;
            }
        }

        /// <summary>
        /// Type-to-find: a keystroke after a pause longer than inputLimit starts a new prefix from
        /// the first selected row, and faster keystrokes extend it. The search starts after
        /// prevIndex, wraps to 0 and ends after checking prevIndex itself. Example: names apple,
        /// banana, avocado with apple selected; typing "a" selects avocado, and "a" again after a
        /// pause wraps round to apple.
        /// </summary>
        private void listView_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (elements.Count < 1)
            {
                return;
            }
            DateTime now = DateTime.Now;
            int start = listView.SelectedIndices.Count > 0 ? listView.SelectedIndices[0] : 0;
            // Lower-casing both the key and the names makes the prefix match ignore case.
            char key = e.KeyChar.ToString().ToLower()[0];
            if (now - lastTypedTime > inputLimit)
            {
                typedString.Clear();
                prevIndex = start;
            }
            typedString.Append(key);
            lastTypedTime = now;
            int select = -1;
            int first = prevIndex + 1;
            int current = first;
            string typed = typedString.ToString();
            do
            {
                // The wrap uses continue, which still checks the loop condition, so a search
                // starting past the end covers rows 0 to Count - 1 exactly once.
                if (current >= elements.Count)
                {
                    current = 0;
                    continue;
                }
                if (elements[current].Name.ToLower().StartsWith(typed))
                {
                    select = current;
                    break;
                }
                current++;
            } while (current != first);
            if (select >= 0)
            {
                listView.BeginUpdate();
                listView.SelectedIndices.Clear();
                listView.Items[select].Focused = true;
                listView.SelectedIndices.Add(select);
                listView.EnsureVisible(select);
                listView.EndUpdate();
            }
            e.Handled = true;
        }

        /// <summary>
        /// Shows the host's RightClickMenu and marks the click, so contextMenuStrip_Opening cancels
        /// the control's own menu.
        /// </summary>
        private void listView_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                RightClickMenu.Show(Cursor.Position);
                iconClick = true;
            }
        }

        private void listView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            OpenFiles();
        }

        /// <summary>
        /// Called by the virtual list for each row it needs. Sub-items are added in the designer's
        /// column order (folder, size, type, then the three dates), the same order that SortType
        /// follows.
        /// </summary>
        private void listView_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            var item = new ListViewItem();
            Element element = elements[e.ItemIndex];
            item.Text = element.Name;
            item.SubItems.Add(element.DirectoryName);
            item.SubItems.Add(element.Size);
            item.SubItems.Add(element.Type);
            // These values are already strings cached in Element, so ToString returns them
            // unchanged.
            item.SubItems.Add(element.LastWriteTime);
            item.SubItems.Add(element.CreationTime);
            item.SubItems.Add(element.LastAccessTime);
            item.ImageIndex = (int)element.FileItem.Icon;
            e.Item = item;
        }

        /// <summary>
        /// ClearFiles also turns off the watcher that the designer leaves enabled, so it stays idle
        /// until a drag gives it a path.
        /// </summary>
        private void load(object sender, EventArgs e)
        {
            ClearFiles();
        }

        private void timerUpdate_Tick(object sender, EventArgs e)
        {
            ShowItems(UpdateCount);
        }

        private void toolStripMenuItemOrderByDate_Click(object sender, EventArgs e)
        {
            Sort(SortType.LastWriteTime);
        }

        private void toolStripMenuItemOrderByDirectory_Click(object sender, EventArgs e)
        {
            Sort(SortType.Directory);
        }

        private void toolStripMenuItemOrderByName_Click(object sender, EventArgs e)
        {
            Sort(SortType.Name);
        }

        private void toolStripMenuItemOrderBySize_Click(object sender, EventArgs e)
        {
            Sort(SortType.Size);
        }

        private void toolStripMenuItemOrderByType_Click(object sender, EventArgs e)
        {
            Sort(SortType.Type);
        }

        /// <summary>
        /// Gives every column an equal share of the client width using integer division; e.g. 705
        /// pixels over 7 columns gives 100 each, leaving 5 pixels unused.
        /// </summary>
        private void toolStripMenuItemOrganizeItems_Click(object sender, EventArgs e)
        {
            foreach (ColumnHeader header in listView.Columns)
            {
                header.Width = (listView.ClientSize.Width / listView.Columns.Count);
            }
        }

        /// <summary>
        /// Caches a FileItem's display strings so row building and sorting by name or folder do not
        /// reread the file item. The strings are refreshed whenever FileItem is assigned, and Size
        /// also when SizeUnit changes; assigning null leaves the old strings in place.
        /// </summary>
        private class Element
        {
            public string CreationTime;
            public string DirectoryName;
            public string LastAccessTime;
            public string LastWriteTime;
            public string Name;
            public string Size;
            public string Type;
            private FileItem fileItem;
            private SizeUnits sizeUnit;

            public FileItem FileItem
            {
                get { return fileItem; }
                set
                {
                    fileItem = value;
                    if (fileItem == null)
                    {
                        return;
                    }
                    Name = fileItem.Name;
                    DirectoryName = fileItem.DirectoryName;
                    LastWriteTime = fileItem.LastWriteTime.ToString();
                    CreationTime = fileItem.CreationTime.ToString();
                    LastAccessTime = fileItem.LastAccessTime.ToString();
                    Type = fileItem.Extension;
                    SetSize();
                }
            }

            public SizeUnits SizeUnit
            {
                get { return sizeUnit; }
                set
                {
                    if (value == sizeUnit)
                    {
                        return;
                    }
                    sizeUnit = value;
                    SetSize();
                }
            }

            /// <summary>
            /// The FileItem setter runs before this.sizeUnit is stored, so its SetSize uses the
            /// field's default value; SetSize is called again once the real unit is set.
            /// </summary>
            public Element(FileItem fileItem, SizeUnits sizeUnit)
            {
                FileItem = fileItem;
                this.sizeUnit = sizeUnit;
                SetSize();
            }

            /// <summary>
            /// Folders show an empty size. The unit is passed both as the unit and as the third
            /// argument, which is true only for Auto.
            /// </summary>
            private void SetSize()
            {
                if (fileItem != null)
                {
                    Size = fileItem.IsDirectory ? string.Empty
                        : SizeExpression.ToString(fileItem.Length, sizeUnit, sizeUnit == SizeUnits.Auto);
                }
            }
        }

        /// <summary>
        /// Values 0 to 6 follow the column order in the designer, which listView_ColumnClick relies
        /// on by casting the column index directly; None marks that no column has been sorted yet.
        /// </summary>
        public enum SortType
        {
            None = -1,
            Name,
            Directory,
            Size,
            Type,
            LastWriteTime,
            CreationTime,
            LastAccessTime,
        }

        /// <summary>
        /// The host shows a message box from these fields and writes the answer into DialogResult,
        /// the only writable field, for OpenFiles to read.
        /// </summary>
        public class DialogRequiredEventArgs : EventArgs
        {
            public readonly MessageBoxButtons Buttons;
            public readonly string Caption;
            public readonly MessageBoxDefaultButton? DefaultButton;
            public DialogResult DialogResult;
            public readonly MessageBoxIcon Icon;
            public readonly string Message;

            public DialogRequiredEventArgs(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton? defaultButton)
            {
                Buttons = buttons;
                Caption = caption;
                DefaultButton = defaultButton;
                Icon = icon;
                Message = message;
            }
        }

        /// <summary>
        /// Carries the text of an error for the host to display.
        /// </summary>
        public class ErrorOccurredEventArgs : EventArgs
        {
            public readonly string Message;

            public ErrorOccurredEventArgs(string message)
            {
                Message = message;
            }
        }
    }
}
