using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace brarora
{
    /// <summary>
    /// ファイルコントロールを提供します。
    /// </summary>
    public partial class FileView : UserControl
    {
        #region メンバ変数

        /// <summary>
        /// 入力を受け付ける、最大時間
        /// </summary>
        readonly TimeSpan inputLimit = TimeSpan.MinValue;

        /// <summary>
        /// 項目リスト
        /// </summary>
        List<Element> elements;

        /// <summary>
        /// アイコンクリックフラグ
        /// </summary>
        bool iconClick;

        /// <summary>
        /// 項目リスト
        /// </summary>
        readonly Queue<FileItem> itemQueue = new Queue<FileItem>();

        /// <summary>
        /// キー入力イベントの設定
        /// </summary>
        bool keyboardEventsEnabled = true;

        /// <summary>
        /// 最後に選択した列
        /// </summary>
        SortType lastClickedColumn;

        /// <summary>
        /// 最後にタイプした時間
        /// </summary>
        DateTime lastTypedTime;

        /// <summary>
        /// 降順に並び替えるか
        /// </summary>
        bool orderByDescending;

        /// <summary>
        /// 直前の選択アイテム
        /// </summary>
        int prevIndex;

        /// <summary>
        /// パフォーマンスのしきい値を取得するか、設定します。
        /// </summary>
        public uint OpenFileLimit { get; set; } = 10;

        /// <summary>
        /// サイズの単位
        /// </summary>
        SizeUnits sizeUnit;

        /// <summary>
        /// 一箇所で項目を更新する最大数
        /// </summary>
        public uint UpdateCount { get; set; } = 10;

        /// <summary>
        /// タイプしたものを格納する
        /// </summary>
        readonly StringBuilder typedString;

        /// <summary>
        /// ファイルの監視リスト
        /// </summary>
        readonly List<Element> watchedFiles;

        #endregion

        #region コンストラクタ

        public FileView()
        {
            InitializeComponent();

            elements = new List<Element>();

            iconClick = false;

            // DoubleClickTime is in milliseconds and a TimeSpan tick is 100 ns, so the value is
            // multiplied by 10000. For example, 500 ms becomes 5,000,000 ticks, which is 0.5 s.
            // Keys typed within this gap extend the current search string.
            inputLimit = new TimeSpan(SystemInformation.DoubleClickTime * 10000);

            lastClickedColumn = SortType.None;

            lastTypedTime = DateTime.MinValue;

            orderByDescending = false;

            prevIndex = 0;

            sizeUnit = SizeUnits.Auto;

            typedString = new StringBuilder();

            watchedFiles = new List<Element>();

            Debugger.Attach(this, components);
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// 項目の表示順。
        /// </summary>
        public int[] ColumnOrder
        {
            get
            {
                var c = listView.Columns;
                int l = c.Count;
                var array = new int[l];

                // Result[display position] = column index. For example, if column 2 is shown
                // first, array[0] is 2.
                for (int i = 0; i < l; ++i)
                    foreach (ColumnHeader column in c) if (column.DisplayIndex == i)
                        {
                            array[i] = column.Index;
                            break;
                        }

                return array;
            }
            set
            {
                var c = listView.Columns;
                int length = c.Count;

                listView.BeginUpdate();

                // Entries beyond either length, and indices out of range, are skipped, so a saved
                // order from a different column set cannot throw.
                for (int i = 0; i < length && i < value.Length; ++i)
                {
                    int index = value[i];

                    if (0 <= index && index < length)
                        c[index].DisplayIndex = i;
                }

                listView.EndUpdate();
            }
        }

        /// <summary>
        /// 項目の列幅。
        /// </summary>
        public int[] ColumnWidths
        {
            get
            {
                var c = listView.Columns;
                int l = c.Count;
                var array = new int[l];

                for (int i = 0; i < l; ++i) array[i] = c[i].Width;

                return array;
            }
            set
            {
                int l = listView.Columns.Count;

                listView.BeginUpdate();

                // Extra widths or missing entries are ignored.
                for (int i = 0; i < value.Length && i < l; ++i) listView.Columns[i].Width = value[i];

                listView.EndUpdate();
            }
        }

        /// <summary>
        /// ファイルコントロールで右クリックすると表示されるコンテキストメニュー
        /// </summary>
        public ContextMenuStrip RightClickMenu { get; set; }

        /// <summary>
        /// サイズの表示単位
        /// </summary>
        public SizeUnits SizeUnit
        {
            get => sizeUnit;
            set
            {
                // Setting the same unit again skips relabelling and reformatting.
                if (value == sizeUnit) return;

                sizeUnit = value;
                string s = "サイズ";
                if (sizeUnit != SizeUnits.Auto)
                {
                    s += " (";
                    switch (sizeUnit)
                    {
                        case SizeUnits.Byte:
                            s += "バイト";
                            break;
                        case SizeUnits.GigaByte:
                            s += "GB";
                            break;
                        case SizeUnits.KiroByte:
                            s += "KB";
                            break;
                        case SizeUnits.MegaByte:
                            s += "MB";
                            break;
                        case SizeUnits.TeraByte:
                            s += "TB";
                            break;
                    }
                    s += ")";
                }
                columnHeaderSize.Text = s;

                // Each element reformats its size string only when its own unit differs.
                elements.ForEach(n => { n.SizeUnit = sizeUnit; });

                listView.Refresh();
            }
        }

        /// <summary>
        /// 更新間隔（ミリ秒）
        /// </summary>
        public int UpdateInterval
        {
            get => timerUpdate.Interval;
            set
            {
                // Values below 1 are ignored, because Timer.Interval rejects values that are zero
                // or negative.
                if (value < 1) return;

                timerUpdate.Interval = value;
            }
        }

        #endregion

        #region イベント

        /// <summary>
        /// ダイアログを表示するときに発生します。
        /// </summary>
        public event DialogRequiredEventHandler DialogRequired = delegate { };

        /// <summary>
        /// エラーが発生したときに発生します。
        /// </summary>
        public event ErrorOccurredEventHandler ErrorOccurred = delegate { };

        #endregion

        #region メソッド

        #region パブリック メソッド

        #region AddItems

        /// <summary>
        /// 項目の追加
        /// </summary>
        /// <param name="files">項目</param>
        public void AddItems(IEnumerable<FileItem> files)
        {
            if (files == null) return;

            // 項目をリストに追加
            var count = 0;
            // Count is collected while enumerating, because files may be a lazy sequence, such as
            // the queue drain from ToEnumerable.
            foreach (var file in files)
            {
                elements.Add(new Element(file, sizeUnit));
                ++count;
            }
            // 仮想モードの項目数を増やす
            AddVirtualListSize(count);

            // ソート状態をリセット
            ResetSortState();
        }

        /// <summary>
        /// 項目を追加する
        /// </summary>
        /// <param name="file"></param>
        public void AddQueue(FileItem file)
        {
            itemQueue.Enqueue(file);
        }

        #endregion

        /// <summary>
        /// タイマーを開始
        /// </summary>
        public void BeginUpdateTimer()
        {
            timerUpdate.Start();
        }

        /// <summary>
        /// 選択状態の切り替え
        /// </summary>
        public void ChangeSelection()
        {
            if (elements == null || elements.Count < 1) return;

            listView.BeginUpdate();

            for (int i = 0; i < elements.Count; ++i)
                if (listView.SelectedIndices.Contains(i)) listView.SelectedIndices.Remove(i);
                else listView.SelectedIndices.Add(i);

            listView.EndUpdate();
        }

        /// <summary>
        /// 項目の削除
        /// </summary>
        public void ClearFiles()
        {
            // The watcher is stopped before its list is cleared, so a late Deleted event cannot
            // check stale entries.
            fileSystemWatcher.EnableRaisingEvents = false;
            watchedFiles.Clear();

            // The virtual size is set to zero before elements is cleared, so the control never
            // requests an item that has already been removed.
            ResetVirtualListSize();

            itemQueue.Clear();

            elements.Clear();

            ResetSortState();

            iconClick = false;
        }

        /// <summary>
        /// クリップボードにコピー
        /// </summary>
        /// <returns>成功 - true | 失敗 - false</returns>
        public bool CopyToClipboard()
        {
            var selectedIndices = listView.SelectedIndices;
            if (selectedIndices == null || selectedIndices.Count < 1) return false;

            try
            {
                // Passing true keeps the data on the clipboard after the process exits.
                Clipboard.SetDataObject(GetSelectedFiles(), true);
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// ファイルの削除
        /// </summary>
        /// <param name="allowUndo">元に戻す機能を使うか</param>
        /// <returns>成功 - true | 失敗 - false</returns>
        public bool DeleteFiles(bool allowUndo)
        {
            var indices = listView.SelectedIndices;
            if (indices == null || indices.Count < 1) return false;

            Element[] deleteList = new Element[indices.Count];
            var selectedFiles = new string[deleteList.Length];
            for (int i = 0; i < indices.Count; ++i)
            {
                deleteList[i] = elements[indices[i]];
                selectedFiles[i] = deleteList[i].FileItem.FullName;
            }
            // The result is only a starting value. The existence check below can still turn it
            // false.
            var success = fileOperation.Delete(selectedFiles, allowUndo, Handle);

            // Removing from the end backwards keeps the remaining selected indices pointing at the
            // right elements.
            for (int i = deleteList.Length - 1; i >= 0; --i)
            {
                var fullName = deleteList[i].FileItem.FullName;
                // Icon 0 marks a folder, so a folder is checked with Directory.Exists and anything
                // else with File.Exists. Only entries whose target is really gone are removed. Any
                // survivor makes the result false.
                if ((deleteList[i].FileItem.Icon == 0) ? !Directory.Exists(fullName) : !File.Exists(fullName))
                {
                    DeleteItem(deleteList[i]);
                }
                else
                {
                    success = false;
                }
            }
            if (!success) ErrorOccurred(this, new ErrorOccurredEventArgs("一部のファイル又はフォルダが削除出来ませんでした。"));

            return success;
        }

        /// <summary>
        /// タイマーを終了し、すべての項目をリストに追加する
        /// </summary>
        public void EndUpdateTimer()
        {
            timerUpdate.Stop();
            ShowItems(0);
        }

        /// <summary>
        /// 何かしらのファイルを選択しているか
        /// </summary>
        /// <returns>選択している - true | 選択していない - false</returns>
        public bool IsFileSelected()
        {
            if (listView.SelectedIndices == null || listView.SelectedIndices.Count < 1) return false;
            return true;
        }

        /// <summary>
        /// クリップボードに移動
        /// </summary>
        /// <returns></returns>
        public bool MoveToClipboard()
        {
            var indices = listView.SelectedIndices;
            if (indices == null || indices.Count < 1) return false;

            var success = true;

            Element[] items = new Element[indices.Count];

            var selectedFiles = new string[items.Length];
            for (int i = 0; i < indices.Count; ++i)
            {
                items[i] = elements[indices[i]];
                selectedFiles[i] = items[i].FileItem.FullName;
            }

            MemoryStream ms = null;
            listView.BeginUpdate();
            try
            {
                var d = new DataObject(DataFormats.FileDrop, selectedFiles);
                ms = new MemoryStream(new byte[] { 2, 0, 0, 0 });
                // "Preferred DropEffect" is the shell clipboard format that marks the data as a
                // cut (move) rather than a copy. The four bytes are the little-endian int 2, which
                // means move.
                d.SetData("Preferred DropEffect", ms);

                Clipboard.SetDataObject(d, true);

                // Items are removed from the list right away even though the files stay on disk
                // until they are pasted. Removing from the last selected index down keeps the
                // earlier selected indices valid.
                for (int i = items.Length - 1; i >= 0; --i) DeleteItem(items[i]);
            }
            catch
            {
                ErrorOccurred(this, new ErrorOccurredEventArgs("ファイルの切り取りが出来ません。"));
                success = false;
            }
            finally
            {
                if (ms != null) ms.Dispose();
                listView.EndUpdate();
            }

            return success;
        }

        /// <summary>
        /// ファイルを開く
        /// </summary>
        public void OpenFiles()
        {
            var si = listView.SelectedIndices;
            int count = si.Count;

            if (si == null || count < 1) return;
            else if (count > OpenFileLimit)
            {
                // The prompt appears only when the count is above the limit. With a limit of 10,
                // opening 11 files asks for confirmation. The default button is No.
                var e = new DialogRequiredEventArgs(string.Format("{0} 個のファイルを開こうとしています。\r\nよろしいですか？", count),
                                                    "開く",
                                                    MessageBoxButtons.YesNo,
                                                    MessageBoxIcon.Warning,
                                                    MessageBoxDefaultButton.Button2);
                DialogRequired(this, e);
                if (e.DialogResult != DialogResult.Yes) return;
            }

            foreach (int index in si)
                try
                {
                    // A file that fails to start is skipped silently, so the other files still
                    // open.
                    Process.Start(elements[index].FileItem.FullName);
                }
                catch { }
        }

        /// <summary>
        /// 項目名の変更
        /// </summary>
        public void RenameItem()
        {
            var indices = listView.SelectedIndices;
            if (indices.Count < 1) return;

            listView.Items[indices[0]].BeginEdit();
        }

        /// <summary>
        /// すべての項目を選択
        /// </summary>
        public void SelectAll()
        {
            if (elements == null || elements.Count < 1) return;

            listView.SelectedIndices.Clear();

            listView.BeginUpdate();

            for (int i = 0; i < elements.Count; ++i) listView.SelectedIndices.Add(i);

            listView.EndUpdate();
        }

        /// <summary>
        /// 最初に選択したファイルのパス
        /// </summary>
        /// <returns>ファイルパス</returns>
        public string SelectedFilePath()
        {
            var si = listView.SelectedIndices;
            if (si == null || si.Count < 1) return null;

            var fileItem = elements[si[0]].FileItem;

            // ファイルなら、DirectoryName
            return fileItem.Icon != 0 ? fileItem.DirectoryName : fileItem.FullName;
        }

        /// <summary>
        /// ほかのドライブに送る
        /// </summary>
        /// <param name="info">ドライブ情報</param>
        /// <returns>成功 - true | 失敗 - false</returns>
        public bool SendTo(DriveInfo info)
        {
            var indices = listView.SelectedIndices;
            if (indices == null || indices.Count < 1) return false;

            FileItem[] items = new FileItem[indices.Count];
            var selectedFiles = new string[items.Length];

            for (int i = 0; i < indices.Count; ++i)
            {
                items[i] = elements[indices[i]].FileItem;
                selectedFiles[i] = items[i].FullName;
            }

            // The drive's root name, for example "D:\", is the copy destination.
            return fileOperation.Copy(selectedFiles, info.Name, Handle);
        }

        /// <summary>
        /// アプリケーションに渡す
        /// </summary>
        /// <param name="path">アプリケーションのパス</param>
        /// <returns>成功 - true | 失敗 - false</returns>
        public bool SendTo(string path)
        {
            var indices = listView.SelectedIndices;
            if (indices == null || indices.Count < 1) return false;

            foreach (int index in indices)
                try
                {
                    // The path is quoted so that spaces survive as one argument. The first failure
                    // stops the loop and returns false, and earlier launches are kept.
                    Process.Start(path, string.Format("\"{0}\"", elements[index].FileItem.FullName));
                }
                catch
                {
                    return false;
                }

            return true;
        }

        /// <summary>
        /// ファイルプロパティを表示
        /// </summary>
        /// <returns>成功 - true | 失敗 - false</returns>
        public bool ShowFileProperty()
        {
            var si = listView.SelectedIndices;
            if (si == null || si.Count < 1) return false;

            string[] fileNames = new string[si.Count];

            for (int i = 0; i < fileNames.Length; ++i) fileNames[i] = elements[si[i]].FileItem.FullName;
            fileProperties.Show(fileNames);

            return true;
        }

        /// <summary>
        /// ファイルを並び替える
        /// </summary>
        /// <param name="sortType">整列の順番</param>
        public void Sort(SortType sortType)
        {
            if (elements == null || elements.Count < 1) return;

            // Clicking the same sort key again flips the order. A different key always starts
            // ascending. ResetSortState sets the key to None, so the next sort after adding or
            // clearing items is ascending.
            orderByDescending = sortType == lastClickedColumn && !orderByDescending;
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
                    // Folders (Icon 0) sort with an empty type, so they come before files when
                    // ascending.
                    Sort(n => (n.FileItem.Icon == 0) ? string.Empty : n.Type);
                    break;

                case SortType.Size:
                    // Folders get -1, so they come before even zero-byte files when ascending.
                    Sort(n => (n.FileItem.Icon == 0) ? -1 : n.FileItem.Length);
                    break;
            }

            listView.EndUpdate();
        }

        /// <summary>
        /// ファイルの場所を表示
        /// </summary>
        /// <returns></returns>
        public bool OpenLocations()
        {
            var indices = listView.SelectedIndices;
            if (indices == null || indices.Count < 1) return false;

            try
            {
                // "/select," opens Explorer with the item highlighted. One window opens per
                // selected item.
                foreach (int index in indices) Process.Start("explorer.exe", $"/select,\"{elements[index].FileItem.FullName}\"");
            }
            catch
            {
                return false;
            }

            return true;
        }

        #endregion

        #region プライベート メソッド

        /// <summary>
        /// 仮想モードの項目数を増やす
        /// </summary>
        /// <param name="size">増やす数</param>
        private void AddVirtualListSize(int size)
        {
            try
            {
                // The list size is changed only through here, and any exception from the control
                // is swallowed.
                listView.VirtualListSize += size;
            }
            catch { } // 無視
        }

        /// <summary>
        /// 監視ファイルのチェック
        /// </summary>
        private void CheckWatchedFiles()
        {
            // Events are turned off first, so nothing can fire while Path and Filter are being
            // changed. They stay off when no watched file exists.
            fileSystemWatcher.EnableRaisingEvents = false;

            if (watchedFiles == null || elements == null) return;

            bool fileWatchEnabled = false;
            // This walks from the end, and the watcher watches only one file at a time: the first
            // entry found that still exists. Entries whose file has vanished are dropped from both
            // lists, and the scan restarts.
            for (int i = watchedFiles.Count - 1; i >= 0; --i)
            {
                var fullName = watchedFiles[i].FileItem.FullName;
                if ((watchedFiles[i].FileItem.Icon == 0) ? Directory.Exists(fullName) : File.Exists(fullName))
                {
                    if (!fileWatchEnabled)
                    {
                        fileSystemWatcher.Path = watchedFiles[i].DirectoryName;
                        fileSystemWatcher.Filter = watchedFiles[i].Name;
                        try
                        {
                            fileSystemWatcher.EnableRaisingEvents = true;
                            fileWatchEnabled = true;
                        }
                        catch (FileNotFoundException) { ++i; }
                    }
                }
                else
                {
                    DeleteItem(watchedFiles[i]);
                    watchedFiles.Remove(watchedFiles[i]);
                    // Setting i to Count makes the loop's --i restart the scan at the last
                    // remaining entry, because the list has just shrunk.
                    i = watchedFiles.Count;
                }
            }
        }

        /// <summary>
        /// 項目を削除
        /// </summary>
        /// <param name="index">項目の場所</param>
        private bool DeleteItem(int index)
        {
            // A negative index is not rejected here. Callers pass IndexOf results that have
            // already been checked against -1.
            if (index >= elements.Count) return false;

            // The index is deselected before the element is removed, so the selection does not
            // point past the shrinking list.
            if (listView.SelectedIndices.Contains(index)) listView.SelectedIndices.Remove(index);

            elements.RemoveAt(index);

            // The virtual list size must stay equal to elements.Count, or RetrieveVirtualItem will
            // ask for an index that no longer exists.
            AddVirtualListSize(-1);

            return true;
        }

        /// <summary>
        /// 項目を削除
        /// </summary>
        /// <param name="item">項目</param>
        private bool DeleteItem(Element item)
        {
            int index = elements.IndexOf(item);
            if (index == -1) return false;

            return DeleteItem(index);
        }

        /// <summary>
        /// キーボードのイベント設定
        /// </summary>
        /// <param name="enable">有効にするか</param>
        private void EnableKeyboardEvents(bool enable)
        {
            // The keyboardEventsEnabled flag keeps the handlers from being attached twice or
            // detached twice. It starts true because the designer has already attached them.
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
        /// 選択アイテムの取得
        /// </summary>
        /// <returns>選択アイテム</returns>
        private DataObject GetSelectedFiles()
        {
            var indices = listView.SelectedIndices;
            if (indices == null || indices.Count < 1) return null;

            string[] fileNames = new string[indices.Count];

            for (int i = 0; i < fileNames.Length; ++i) fileNames[i] = elements[indices[i]].FileItem.FullName;

            return new DataObject(DataFormats.FileDrop, fileNames);
        }

        /// <summary>
        /// ソートフラグを初期化
        /// </summary>
        private void ResetSortState()
        {
            lastClickedColumn = SortType.None;
            orderByDescending = false;
        }

        /// <summary>
        /// 仮想モードの項目数を設定
        /// </summary>
        private void ResetVirtualListSize()
        {
            try
            {
                listView.VirtualListSize = 0;
            }
            catch { } // 無視
        }

        /// <summary>
        /// キューから指定個数の項目を表示
        /// </summary>
        /// <param name="count">取り出す個数</param>
        private void ShowItems(uint count)
        {
            if (itemQueue.Count < 1) return;

            listView.BeginUpdate();
            // Dequeuing happens lazily inside AddItems while updates are suspended.
            AddItems(ToEnumerable(count));
            listView.EndUpdate();
        }

        /// <summary>
        /// 項目をソート
        /// </summary>
        /// <typeparam name="T">並べ替える識別子の型</typeparam>
        /// <param name="keySelector">抽出方法</param>
        private void Sort<T>(Func<Element, T> keySelector)
        {
            var query = orderByDescending ? elements.OrderByDescending(keySelector) : elements.OrderBy(keySelector);
            elements = query.ToList();
        }

        /// <summary>
        /// キューから指定個数の項目を表示
        /// </summary>
        /// <param name="maximum">取り出す個数</param>
        private IEnumerable<FileItem> ToEnumerable(uint maximum)
        {
            // A maximum of 0 means no limit: the queue is drained completely. EndUpdateTimer
            // relies on this.
            for (uint i = 0; itemQueue.Count > 0 && (maximum == 0 || i < maximum); ++i) yield return itemQueue.Dequeue();
        }

        #endregion

        #endregion

        #region コントロールイベント

        /// <summary>
        /// 右クリックメニュー表示
        /// </summary>
        private void contextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            // A right-click on an item has already shown RightClickMenu and set this flag. The
            // built-in menu is then cancelled once, so only the item menu appears. A right-click
            // on empty space shows the built-in sort menu.
            if (iconClick)
            {
                e.Cancel = true;
                RightClickMenu.Show(Cursor.Position);
                iconClick = false;
            }
        }

        /// <summary>
        /// 監視ファイルの削除
        /// </summary>
        private void fileSystemWatcher_Deleted(object sender, FileSystemEventArgs e)
        {
            CheckWatchedFiles();
        }

        /// <summary>
        /// 入力終了
        /// </summary>
        private void listView_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            try
            {
                string newValue = e.Label;
                if (string.IsNullOrEmpty(newValue)) return;

                // The new name must be a single path component. Characters that are invalid in
                // file names are rejected before any file operation is attempted.
                if (Path.GetInvalidFileNameChars().Any(n => newValue.Contains(n)))
                {
                    ErrorOccurred(this, new ErrorOccurredEventArgs("ファイル名に使用できない文字が含まれています。"));
                    return;
                }
                else if (Regex.IsMatch(newValue, @"^\.+$"))
                {
                    ErrorOccurred(this, new ErrorOccurredEventArgs("ファイル名が不正です。"));
                    return;
                }

                #region 移動/リネーム

                // ファイルが存在するか
                int index = e.Item;
                // The list may have shrunk while the edit was open, so a stale index cancels the
                // edit.
                if (index >= elements.Count)
                {
                    e.CancelEdit = true;
                    return;
                }

                var element = elements[index];
                string from = element.FileItem.FullName;
                // Path.Combine or GetDirectoryName can throw on a bad path. The error is reported
                // instead of being thrown.
                string to; try { to = Path.Combine(Path.GetDirectoryName(from), newValue); }
                catch (Exception ex)
                {
                    ErrorOccurred(this, new ErrorOccurredEventArgs(ex.Message));
                    return;
                }
                string message;
                if (!fileOperation.Move(from, to, true, true, Handle, out message))
                {
                    ErrorOccurred(this, new ErrorOccurredEventArgs("名前を変更できません。"));
                    return;
                }

                // message carries the path that Move produced, and it replaces the item so all
                // cached display strings are rebuilt.
                try { element.FileItem = FileItem.FromPath(message); }
                catch (Exception ex)
                {
                    ErrorOccurred(this, new ErrorOccurredEventArgs(ex.Message));
                    return;
                }

                #endregion

                // Only this row is redrawn. A virtual list keeps no item cache here, so the next
                // draw reads the updated element.
                listView.RedrawItems(index, index, false);
            }
            finally
            {
                // Keyboard handling is turned back on whatever the outcome, because
                // BeforeLabelEdit turned it off. Otherwise Delete or typing during the edit would
                // act on the list.
                EnableKeyboardEvents(true);
            }
        }

        /// <summary>
        /// 入力開始
        /// </summary>
        private void listView_BeforeLabelEdit(object sender, LabelEditEventArgs e)
        {
            // キーボードイベントを無効にする
            EnableKeyboardEvents(false);
        }

        /// <summary>
        /// 列をクリック
        /// </summary>
        private void listView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // This cast relies on the SortType values matching the column indices in the designer:
            // Name 0 through LastAccessTime 6.
            Sort((SortType)e.Column); // 整列
        }

        /// <summary>
        /// アイテムのドラッグ開始
        /// </summary>
        private void listView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            var dragEffect = listView.DoDragDrop(GetSelectedFiles(), DragDropEffects.All);

            // After a move drop the source files may be deleted later. Watching them lets the list
            // drop them when they vanish. A drop reported as None is watched as well.
            if (dragEffect == DragDropEffects.None || dragEffect == DragDropEffects.Move)
            {
                // The old watch list is checked once before it is replaced, so items that
                // disappeared during earlier drags are removed first.
                CheckWatchedFiles();
                fileSystemWatcher.EnableRaisingEvents = false;

                watchedFiles.Clear();
                // The watch list holds Element references, not indices, so later sorting or
                // removals do not break it.
                foreach (int i in listView.SelectedIndices) watchedFiles.Add(elements[i]);

                CheckWatchedFiles(); // 監視ファイルのチェック
            }
        }

        /// <summary>
        /// キーの押下
        /// </summary>
        private void listView_KeyDown(object sender, KeyEventArgs e)
        {
            // Every key is assumed handled. The default branches below give back any key they do
            // not use.
            e.Handled = true;

            switch (e.KeyCode)
            {
                case Keys.Return:
                    if (e.Alt) ShowFileProperty();
                    else listView_MouseDoubleClick(sender, null);
                    break;

                case Keys.Delete:
                    // Shift+Delete passes allowUndo false. A plain Delete allows undo.
                    if (!e.Alt && !e.Control) DeleteFiles(!e.Shift);
                    break;

                case Keys.F2:
                    if (!e.Alt && !e.Control && !e.Shift) RenameItem();
                    break;

                default:
                    if (e.Control) switch (e.KeyCode)
                        {
                            case Keys.C:
                                CopyToClipboard();
                                break;

                            case Keys.X:
                                MoveToClipboard();
                                break;

                            default:
                                e.Handled = false;
                                break;
                        }
                    else e.Handled = false;
                    break;
            }
        }

        /// <summary>
        /// 文字入力で項目を検索
        /// </summary>
        private void listView_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (elements.Count < 1) return;

            DateTime now = DateTime.Now;
            int start = listView.SelectedIndices.Count > 0 ? listView.SelectedIndices[0] : 0;
            // Only the lowercased first character of the key is kept. Names are lowercased too, so
            // matching ignores case.
            char key = e.KeyChar.ToString().ToLower()[0];

            if ((now - lastTypedTime) > inputLimit) // タイプした時間がしきい値を超えた場合
            {
                typedString.Clear();
                // The anchor is fixed when a new search string begins. Later keys within the time
                // limit keep searching from the same anchor.
                prevIndex = start;
            }
            typedString.Append(key); // 入力した文字を追加

            lastTypedTime = now;

            int found = -1;
            // The search starts one past the anchor item and wraps around, so repeating the same
            // letter moves on to the next match. Over a full cycle every index is visited once.
            int begin = prevIndex + 1;
            int i = begin;
            string s = typedString.ToString();
            do
            {
                if (i >= elements.Count)
                {
                    i = 0;
                    // continue in a do-while jumps to the condition, so a wrap to 0 still ends the
                    // loop when begin is 0.
                    continue;
                }
                else if (elements[i].Name.ToLower().StartsWith(s))
                {
                    found = i;
                    break;
                }
                ++i;
            } while (i != begin);

            if (found >= 0)
            {
                listView.BeginUpdate();
                listView.SelectedIndices.Clear();
                // The focus is moved together with the selection, so arrow keys continue from the
                // found item.
                listView.Items[found].Focused = true;
                listView.SelectedIndices.Add(found);
                listView.EnsureVisible(found);
                listView.EndUpdate();
            }

            // The key is always marked handled, so the control's own type-ahead search never runs
            // as well.
            e.Handled = true;
        }

        /// <summary>
        /// 右クリックメニュー表示
        /// </summary>
        private void listView_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                RightClickMenu.Show(Cursor.Position);
                // The flag is set after Show so that the Opening event that follows is the one
                // that is suppressed.
                iconClick = true;
            }
        }

        /// <summary>
        /// ダブルクリックでアプリケーションを起動
        /// </summary>
        private void listView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            OpenFiles();
        }
 
        /// <summary>
        /// 要求された項目をリストに登録
        /// </summary>
        private void listView_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            var item = new ListViewItem();

            // e.ItemIndex is always below VirtualListSize, which is kept equal to elements.Count.
            var element = elements[e.ItemIndex];

            item.Text = element.Name;
            item.SubItems.Add(element.DirectoryName);
            item.SubItems.Add(element.Size);
            item.SubItems.Add(element.Type);
            item.SubItems.Add(element.LastWriteTime.ToString());
            item.SubItems.Add(element.CreationTime.ToString());
            item.SubItems.Add(element.LastAccessTime.ToString());
            // Icon doubles as the image index. Index 0 is the folder image, which matches the Icon
            // == 0 folder test used elsewhere.
            item.ImageIndex = (int)element.FileItem.Icon;

            e.Item = item;
        }

        private void load(object sender, EventArgs e)
        {
            // 初期化
            ClearFiles();
        }

        /// <summary>
        /// FileSystemWatcherの表示を更新
        /// </summary>
        private void timerUpdate_Tick(object sender, EventArgs e)
        {
            // This adds at most UpdateCount queued items per tick. With the designer values of 10
            // items and 250 ms, that is up to 40 items a second.
            ShowItems(UpdateCount);
        }

        /// <summary>
        /// 最終更新日時順
        /// </summary>
        private void toolStripMenuItemOrderByDate_Click(object sender, EventArgs e)
        {
            Sort(SortType.LastWriteTime);
        }

        /// <summary>
        /// フォルダ順
        /// </summary>
        private void toolStripMenuItemOrderByDirectory_Click(object sender, EventArgs e)
        {
            Sort(SortType.Directory);
        }

        /// <summary>
        /// 名前順
        /// </summary>
        private void toolStripMenuItemOrderByName_Click(object sender, EventArgs e)
        {
            Sort(SortType.Name);
        }

        /// <summary>
        /// サイズ順
        /// </summary>
        private void toolStripMenuItemOrderBySize_Click(object sender, EventArgs e)
        {
            Sort(SortType.Size);
        }

        /// <summary>
        /// 種類順
        /// </summary>
        private void toolStripMenuItemOrderByType_Click(object sender, EventArgs e)
        {
            Sort(SortType.Type);
        }

        /// <summary>
        /// 項目を整える
        /// </summary>
        private void toolStripMenuItemOrganizeItems_Click(object sender, EventArgs e)
        {
            foreach (ColumnHeader column in listView.Columns)
            {
                // Every column gets an equal share of the client width. For example, 700 px over 7
                // columns is 100 px each. The remainder is left unused.
                column.Width = listView.ClientSize.Width / listView.Columns.Count;
            }
        }

        private IContainer components;

        private DoubleBufferedListView listView;

        private ColumnHeader columnHeaderName;

        private ColumnHeader columnHeaderPath;

        private ColumnHeader columnHeaderSize;

        private ColumnHeader columnHeaderType;

        private ColumnHeader columnHeaderLastWriteTime;

        private ColumnHeader columnHeaderCreationTime;

        private ColumnHeader columnHeaderLastAccessTime;

        private ContextMenuStrip contextMenuStrip;

        private ToolStripMenuItem toolStripMenuItemOrganize;

        private ToolStripMenuItem toolStripMenuItemOrderByName;

        private ToolStripMenuItem toolStripMenuItemOrderByDirectory;

        private ToolStripMenuItem toolStripMenuItemOrderByType;

        private ToolStripMenuItem toolStripMenuItemOrderBySize;

        private ToolStripMenuItem toolStripMenuItemDate;

        private ToolStripMenuItem toolStripMenuItemOrganizeItems;

        private FileOperation fileOperation;

        private FileProperties fileProperties;

        private FileSystemWatcher fileSystemWatcher;

        private ImageList imageList;

        private Timer timerUpdate;

        #endregion

        #region デリゲート宣言

        /// <summary>
        /// ダイアログに関するイベントのデリゲート
        /// </summary>
        public delegate void DialogRequiredEventHandler(object sender, DialogRequiredEventArgs e);

        /// <summary>
        /// エラーに関するイベントのデリゲート
        /// </summary>
        public delegate void ErrorOccurredEventHandler(object sender, ErrorOccurredEventArgs e);

        #endregion

        #region 列挙体宣言

        /// <summary>
        /// 並び替える要素
        /// </summary>
        public enum SortType
        { None = -1, Name = 0, Directory = 1, Size = 2, Type = 3, LastWriteTime = 4, CreationTime = 5, LastAccessTime = 6 };

        #endregion

        #region EventArgs

        /// <summary>
        /// ダイアログを表示するとき <see cref="DialogRequired"/> イベントのデータを提供します。
        /// </summary>
        public class DialogRequiredEventArgs : EventArgs
        {
            /// <summary>
            /// The handler shows the dialog and writes the user's choice into DialogResult. The
            /// caller reads it afterwards, and it stays None if no handler sets it.
            /// </summary>
            public readonly MessageBoxButtons Buttons;

            public readonly string Caption;

            public readonly MessageBoxDefaultButton? DefaultButton;

            public DialogResult DialogResult;

            public readonly MessageBoxIcon Icon;

            public readonly string Message;

            #region コンストラクタ

            public DialogRequiredEventArgs(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon,
                                           MessageBoxDefaultButton? defaultButton)
            {
                Buttons = buttons;
                Caption = caption;
                DefaultButton = defaultButton;
                Icon = icon;
                Message = message;
            }

            #endregion
        }

        /// <summary>
        /// エラーが発生したとき <see cref="ErrorOccurred"/> イベントのデータを提供します。
        /// </summary>
        public class ErrorOccurredEventArgs : EventArgs
        {
            /// <summary>
            /// エラーメッセージ
            /// </summary>
            public readonly string Message;

            #region コンストラクタ

            /// <summary>
            /// エラーイベントの初期化
            /// </summary>
            /// <param name="message">エラーメッセージ</param>
            public ErrorOccurredEventArgs(string message)
            {
                Message = message;
            }

            #endregion
        }

        /// <summary>
        /// 表示する内容を格納
        /// </summary>
        private class Element
        {
            #region メンバ変数

            public string CreationTime;

            public string DirectoryName;

            public string LastAccessTime;

            public string LastWriteTime;

            public string Name;

            public string Size;

            public string Type;

            private FileItem fileItem;

            /// <summary>
            /// This is the unit the Size string was last formatted with.
            /// </summary>
            private SizeUnits sizeUnit;

            #endregion

            #region プロパティ

            public FileItem FileItem
            {
                get => fileItem;
                set
                {
                    fileItem = value;
                    // Setting null keeps the previous display strings unchanged.
                    if (fileItem == null) return;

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
                get => sizeUnit;
                set
                {
                    if (value == sizeUnit) return;

                    sizeUnit = value;
                    SetSize();
                }
            }

            #endregion

            #region コンストラクタ

            public Element(FileItem fileItem, SizeUnits sizeUnit)
            {
                // The FileItem setter runs SetSize while sizeUnit is still the default, so SetSize
                // runs again after the real unit is stored.
                FileItem = fileItem;
                this.sizeUnit = sizeUnit;
                SetSize();
            }

            #endregion

            #region メソッド

            private void SetSize()
            {
                // Folders show an empty size. Files are formatted in the chosen unit, and the Auto
                // unit picks one itself.
                if (fileItem != null) Size = (fileItem.Icon == 0) ? string.Empty : SizeExpression.ToString(fileItem.Length, sizeUnit, sizeUnit == SizeUnits.Auto);
            }

            #endregion
        }

        #endregion
    }
}
