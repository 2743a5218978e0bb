/*
 * Runs a file and folder search on a background thread and reports each step to a form, posting
 * events to that form's thread. BeginSearch checks the path and the name query, turns the public
 * option fields into the private flags and byte pattern the thread reads, resets the counters and
 * starts ThreadMain. ThreadMain counts the expected work, raises SearchPrepared and walks each
 * start directory with SearchDirectory, then raises SearchCompleted. Owner must be set before a
 * search, because every event is posted through it.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Security;
using System.Security.Permissions;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace brarora {
    /// <summary>
    /// ファイルの検索に関する機能を提供します。
    /// </summary>
    [DesignerCategory(@"Code")]
    public partial class SearchEngine : Component {
        #region フィールド
        /// <summary>
        /// キャンセルが要求されているかどうかを表す値を格納します。
        /// </summary>
        private object cancellationPending = false;

        /// <summary>
        /// 属性フィルターが指定されているかどうかを表す値。
        /// </summary>
        private bool attributeFiltered;

        /// <summary>
        /// 含有文字列をバイト列に変換したものを格納します。
        /// </summary>
        private byte[] containedStringByteArray = new byte[0];

        /// <summary>
        /// ヒットアイテムのカウントを格納します。
        /// </summary>
        private int hitCount;

        /// <summary>
        /// 確認したファイル・フォルダの最大値を格納します。
        /// </summary>
        private int maxCount;

        /// <summary>
        /// 確認したファイル・フォルダの件数のカウントを格納します。
        /// </summary>
        private int progress;

        /// <summary>
        /// 正規表現を格納します。
        /// </summary>
        private Regex[] searchRegex = new Regex[0];

        /// <summary>
        /// スレッド処理待ち時間（ミリ秒）を格納します。
        /// </summary>
        private int wait;

        /// <summary>
        /// スレッドを格納します。
        /// </summary>
        private Thread thread;

        /// <summary>
        /// 含有文字列が指定されているかどうかを表す値。
        /// </summary>
        private bool stringContained;

        /// <summary>
        /// パラメータが全て未指定かどうか表す値。
        /// </summary>
        private bool unconditional = true;
        #endregion

        #region イベント
        /// <summary>
        /// ディレクトリを検索した際に発生します。
        /// </summary>
        public event DirectorySearchedEventHandler DirectorySearched = (sender, e) => { };

        /// <summary>
        /// エラーが起こった際に発生します。
        /// </summary>
        public event ErrorOccurredEventHandler ErrorOccurred = (sender, e) => { };

        /// <summary>
        /// ファイルが見つかった際に発生します。
        /// </summary>
        public event FileFoundEventHandler FileFound = (sender, e) => { };

        /// <summary>
        /// ディレクトリを調べ始めた際に発生します。
        /// </summary>
        public event SearchBeganEventHandler SearchBegan = (sender, e) => { };

        /// <summary>
        /// 検索が完了した際に発生します。
        /// </summary>
        public event SearchCompletedEventHandler SearchCompleted = (sender, e) => { };

        /// <summary>
        /// 検索の準備が完了した際に発生します。
        /// </summary>
        public event SearchPreparedEventHandler SearchPrepared = (sender, e) => { };
        #endregion

        #region コンストラクタ
        /// <summary>
        /// <see cref="SearchEngine"/>クラスの新しいインスタンスを初期化します。
        /// </summary>
        public SearchEngine() {
            // DriveInfo.GetDrives can throw, for example on an I/O or permission error; an empty
            // array then means a whole-computer search visits no drive.
            try {
                Drives = DriveInfo.GetDrives();
            }
            catch {
                Drives = new DriveInfo[0];
            }
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// システムの論理ドライブを取得します。
        /// </summary>
        [Browsable(false)]
        public DriveInfo[] Drives { get; }

        /// <summary>
        /// 現在処理中かどうかを示す値を取得します。
        /// </summary>
        [Browsable(false)]
        public bool IsBusy => thread != null ? thread.IsAlive : false;

        /// <summary>
        /// コントロールの親ウィンドウを取得または設定します。
        /// </summary>
        public Form Owner {
            get;
            set;
        }

        /// <summary>
        /// キャンセルが要求されているかどうかを表す値を取得または設定します。
        /// </summary>
        private bool CancellationPending {
            // Set to true by CancelAsync from the caller's thread, reset to false by BeginSearch,
            // and read by the search thread between items.
            get {
                lock (cancellationPending) {
                    return (bool)cancellationPending;
                }
            }
            set {
                lock (cancellationPending) {
                    cancellationPending = value;
                }
            }
        }

        #endregion

        #region 検索用プロパティ

        /// <summary>
        /// 属性フィルターをサブフォルダにも適用するかどうか表す値。
        /// </summary>
        public bool ApplyAttributeSubFolder;

        /// <summary>
        /// 適用する「アーカイブ属性」を取得または設定します。
        /// </summary>
        public SearchSetting.AttributeFilter ArchiveFilter;

        /// <summary>
        /// 大文字と小文字を区別するかどうか。
        /// </summary>
        public bool CaseSensitive;

        /// <summary>
        /// 対象オブジェクトの含有文字列。
        /// </summary>
        public string ContainedString;

        /// <summary>
        /// ファイルタイプを取得または設定します。
        /// </summary>
        public string FileType;

        /// <summary>
        /// 適用する「非表示ファイル属性」を取得または設定します。
        /// </summary>
        public SearchSetting.AttributeFilter HiddenFilter;

        /// <summary>
        /// 名前検索にスペースを含めるかどうか。
        /// </summary>
        public bool IncludeSpace;

        /// <summary>
        /// 検索結果をフォルダに制限するかどうか。
        /// </summary>
        public bool LimitDirectoryOnly;

        /// <summary>
        /// 検索結果をファイルに制限するかどうか。
        /// </summary>
        public bool LimitFileOnly;

        /// <summary>
        /// 検索結果をファイルタイプに制限するかどうか。
        /// </summary>
        public bool LimitFileType;

        /// <summary>
        /// ファイルサイズを制限するかどうか。
        /// </summary>
        public bool LimitSize;

        /// <summary>
        /// 属性の日時を制限するかどうか。
        /// </summary>
        public bool LimitTime;

        /// <summary>
        /// ファイルサイズ範囲の上限1。
        /// </summary>
        public long MaxSize1;

        /// <summary>
        /// ファイルサイズ範囲の上限2。
        /// </summary>
        public long MaxSize2;

        /// <summary>
        /// ファイルサイズ範囲の下限1。
        /// </summary>
        public long MinSize1;

        /// <summary>
        /// ファイルサイズ範囲の下限2。
        /// </summary>
        public long MinSize2;

        /// <summary>
        /// 属性の日時範囲の上限。
        /// </summary>
        public DateTime NewestTime;

        /// <summary>
        /// プログレスバーに進捗情報を通知しないかどうか。
        /// </summary>
        public bool NoProgress;

        /// <summary>
        /// 属性の日時範囲の下限。
        /// </summary>
        public DateTime OldestTime;

        /// <summary>
        /// バックグラウンドプロセスの優先順位。
        /// </summary>
        public ThreadPriority Priority;

        /// <summary>
        /// マルチスレッドを使用するかどうか。
        /// </summary>
        public bool ProcessAsParallel;

        /// <summary>
        /// 適用する「読み取り専用ファイル属性」を取得または設定します。
        /// </summary>
        public SearchSetting.AttributeFilter ReadOnlyFilter;

        /// <summary>
        /// 検索対象ファイルのエンコード。
        /// </summary>
        public Encoding SearchEncoding;

        /// <summary>
        /// マイコンピューター対象かどうかを表す値を格納します。
        /// </summary>
        public bool SearchMyComputer;

        /// <summary>
        /// サブフォルダも対象かどうかを表す値を格納します。
        /// </summary>
        public bool SearchSubfolders;

        /// <summary>
        /// 検索キーワード。
        /// </summary>
        public string SearchText;

        /// <summary>
        /// シンボリックリンクのディレクトリの検索を省略するかどうかを表す値を格納します。
        /// </summary>
        public bool SkipReparsePoint;

        /// <summary>
        /// 適用する「システムファイル属性」を取得または設定します。
        /// </summary>
        public SearchSetting.AttributeFilter SystemFilter;

        /// <summary>
        /// 検索対象ディレクトリパス。
        /// </summary>
        public string TargetPath;

        /// <summary>
        /// 日時による検索を行うための属性。
        /// </summary>
        public SearchSetting.TimeOfAttributes TimeOfAttribute;

        /// <summary>
        /// 正規表現を使用するかどうか。
        /// </summary>
        public bool UseRegEx;
        #endregion

        #region メソッド
        /// <summary>
        /// 検索条件を検証し、バックグラウンドで検索を開始します。
        /// </summary>
        public void BeginSearch() {
            // A search still running, if only in its pause after the last event, is waited for
            // before any field that its thread reads is changed.
            if (IsBusy == true) {
                thread.Join();
            }
            // A whole-computer search has no single path; the drive roots come from Drives in
            // ThreadMain instead.
            string path = SearchMyComputer == true ? string.Empty : TargetPath;
            // A bare drive name such as "C:" would mean the current directory on that drive, so it
            // becomes "C:\".
            if (path.EndsWith(":") == true) {
                path += "\\";
            }
            if (SearchMyComputer == false) {
                DirectoryInfo directory;
                try {
                    // The DirectoryInfo constructor checks the path format; its exceptions are
                    // replaced with ones that carry Japanese messages.
                    directory = new DirectoryInfo(path);
                }
                catch (ArgumentException) {
                    throw new ArgumentException("指定された場所のパス名が不正です。");
                }
                catch (SecurityException) {
                    throw new SecurityException("アクセス許可がありません。");
                }
                catch (PathTooLongException) {
                    throw new PathTooLongException("指定された場所のパス名が長過ぎます。");
                }
                if (directory.Exists == false) {
                    throw new DirectoryNotFoundException(string.Format("パス\r\n{0}\r\nは存在しません。", TargetPath));
                }
                // The search runs on the path that was checked, "C:\" rather than "C:".
                TargetPath = path;
            }

            // 名前に使用できない文字の確認
            if (UseRegEx == false) {
                // Tab, backslash, < and > are always refused, and without IncludeSpace colon and
                // slash are refused too. Only the first offending character is reported: for
                // "a<b>" the message shows "<".
                string invalidPattern = IncludeSpace == true ? "\\t|\\\\|<|>" : "\\t|\\\\|<|>|:|/";
                MatchCollection invalidMatches = Regex.Matches(SearchText, invalidPattern);
                if (invalidMatches.Count > 0) {
                    throw new ArgumentException(string.Format("名前には次の文字は指定できません。\r\n{0}", invalidMatches[0].Value));
                }
            }

            searchRegex = null;
            try {
                RegexOptions options = RegexOptions.Compiled;
                if (CaseSensitive == false) {
                    options |= RegexOptions.IgnoreCase;
                }
                // Every regex in the array must match a name for it to be a hit. With UseRegEx the
                // query is a single pattern as typed; otherwise RegexForSearchFile builds the
                // array from it. Compiled makes construction slower but matching faster across the
                // many names tested.
                searchRegex = UseRegEx == true
                    ? new Regex[] { new Regex(SearchText, options) }
                    : RegexForSearchFile.GetRegex(SearchText, !CaseSensitive, IncludeSpace);
            }
            catch (ArgumentException) {
                throw new ArgumentException("名前の検索クエリが不正です。");
            }

            // An empty ContainedString turns content search off. Otherwise the text is encoded
            // with SearchEncoding, so file bytes are compared directly, and text stored in another
            // encoding is not found.
            stringContained = ContainedString != string.Empty;
            if (stringContained == true) {
                containedStringByteArray = SearchEncoding.GetBytes(ContainedString);
            }

            // A file type filter implies files only, and directories only overrides both. For
            // example, LimitFileType together with LimitDirectoryOnly ends with both file flags
            // false and FileType empty, so enumeration uses no pattern.
            LimitFileOnly |= LimitFileType;
            if (LimitDirectoryOnly == true) {
                LimitFileOnly = false;
                LimitFileType = false;
            }
            if (LimitFileType == false) {
                FileType = string.Empty;
            }

            attributeFiltered = ArchiveFilter != SearchSetting.AttributeFilter.None
                || HiddenFilter != SearchSetting.AttributeFilter.None
                || ReadOnlyFilter != SearchSetting.AttributeFilter.None
                || SystemFilter != SearchSetting.AttributeFilter.None;
            // When no per-item condition is set, FileIsPassed is skipped and a name match alone
            // makes a hit, so attributes and contents are never read.
            unconditional = !stringContained && !LimitTime && !LimitFileType && !LimitSize && !attributeFiltered;

            // The counters can be reset here because any previous search thread has already ended
            // at the Join above.
            hitCount = 0;
            progress = 0;
            maxCount = 0;
            CancellationPending = false;
            // The thread itself always runs at highest priority. Priority instead picks a pause
            // after each posted event: 0 ms for Highest, 1 for AboveNormal, 10 for Normal, 50 for
            // BelowNormal and 100 for Lowest. At 100 ms, a search that posts 300 events sleeps at
            // least 30 seconds.
            thread = new Thread(ThreadMain) { Priority = ThreadPriority.Highest };
            switch (Priority) {
                case ThreadPriority.Highest:
                    wait = 0;
                    break;
                case ThreadPriority.AboveNormal:
                    wait = 1;
                    break;
                case ThreadPriority.BelowNormal:
                    wait = 50;
                    break;
                case ThreadPriority.Lowest:
                    wait = 100;
                    break;
                default:
                    wait = 10;
                    break;
            }
            thread.Start();
        }

        /// <summary>
        /// 検索のキャンセルを要求します。
        /// </summary>
        public void CancelAsync() {
            // Only sets the flag. The thread stops at its next check, and SearchCompleted then
            // reports Broken as true.
            CancellationPending = true;
        }

        /// <summary>
        /// 親ウィンドウのスレッドでメソッドを非同期に実行し、待ち時間だけ待機します。
        /// </summary>
        private void BeginInvoke<T>(MethodInvoker<T> handler, T eventArgs) where T : EventArgs {
            // Posts the handler to the Owner form's thread without waiting for it to run, then
            // sleeps for wait milliseconds; this pause is how Priority slows the search down.
            Owner.BeginInvoke(new Action<T>(handler), eventArgs);
            Thread.Sleep(wait);
        }

        /// <summary>
        /// ファイル属性が属性フィルターの条件を満たすかどうかを判定します。
        /// </summary>
        private bool FileAttributeIsPassed(FileAttributes attributes) {
            // The four filters work the same way: Exclude rejects an item that has the attribute,
            // Limit rejects one that lacks it, and None ignores it. An item passes only if no
            // active filter rejects it, so Hidden=Limit with System=Exclude keeps hidden files
            // that are not system files.
            if (ArchiveFilter != SearchSetting.AttributeFilter.None) {
                bool hasFlag = attributes.HasFlag(FileAttributes.Archive);
                if ((hasFlag && ArchiveFilter == SearchSetting.AttributeFilter.Exclude)
                    || (!hasFlag && ArchiveFilter == SearchSetting.AttributeFilter.Limit)) {
                    return false;
                }
            }
            if (HiddenFilter != SearchSetting.AttributeFilter.None) {
                bool hasFlag = attributes.HasFlag(FileAttributes.Hidden);
                if ((hasFlag && HiddenFilter == SearchSetting.AttributeFilter.Exclude)
                    || (!hasFlag && HiddenFilter == SearchSetting.AttributeFilter.Limit)) {
                    return false;
                }
            }
            if (ReadOnlyFilter != SearchSetting.AttributeFilter.None) {
                bool hasFlag = attributes.HasFlag(FileAttributes.ReadOnly);
                if ((hasFlag && ReadOnlyFilter == SearchSetting.AttributeFilter.Exclude)
                    || (!hasFlag && ReadOnlyFilter == SearchSetting.AttributeFilter.Limit)) {
                    return false;
                }
            }
            if (SystemFilter != SearchSetting.AttributeFilter.None) {
                bool hasFlag = attributes.HasFlag(FileAttributes.System);
                if ((hasFlag && SystemFilter == SearchSetting.AttributeFilter.Exclude)
                    || (!hasFlag && SystemFilter == SearchSetting.AttributeFilter.Limit)) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// ファイル・フォルダが検索条件を満たすかどうかを判定します。
        /// </summary>
        private bool FileIsPassed(FileSystemInfo targetFile) {
            // The checks run in order, attributes, time, size, then contents, and the first
            // failing check returns false. An item whose attributes cannot be read is never a hit.
            FileAttributes attributes;
            try {
                attributes = targetFile.Attributes;
            }
            catch {
                return false;
            }
            if (attributeFiltered == true && FileAttributeIsPassed(attributes) == false) {
                return false;
            }
            if (LimitTime == true) {
                // If TimeOfAttribute holds none of the three values, time stays DateTime.MinValue
                // and is compared as such.
                DateTime time = default(DateTime);
                switch (TimeOfAttribute) {
                    case SearchSetting.TimeOfAttributes.CreationTime:
                        time = targetFile.CreationTime;
                        break;
                    case SearchSetting.TimeOfAttributes.LastWriteTime:
                        time = targetFile.LastWriteTime;
                        break;
                    case SearchSetting.TimeOfAttributes.LastAccessTime:
                        time = targetFile.LastAccessTime;
                        break;
                }
                // Both bounds are inclusive: a time equal to OldestTime or NewestTime passes.
                if (time < OldestTime || time > NewestTime) {
                    return false;
                }
            }
            if (LimitSize == true) {
                // A size limit excludes folders, which lets the cast below treat every remaining
                // item as a file.
                if ((attributes & FileAttributes.Directory) == FileAttributes.Directory) {
                    return false;
                }
                long length = ((FileInfo)targetFile).Length;
                // The length must lie in both ranges at once: with 10..100 and 50..200, only
                // lengths from 50 to 100 bytes pass.
                if (length < MinSize1 || length > MaxSize1 || length < MinSize2 || length > MaxSize2) {
                    return false;
                }
            }
            if (stringContained == true) {
                // Content search applies to files only, so folders fail here.
                if ((attributes & FileAttributes.Directory) == FileAttributes.Directory) {
                    return false;
                }
                FileStream stream = null;
                try {
                    stream = new FileStream(targetFile.FullName, FileMode.Open, FileAccess.Read);
                    int matched = 0;
                    // The pattern is matched one byte at a time, and a mismatch after a partial
                    // match restarts one byte past where that match began. For example, looking
                    // for a a b in a a a b: the third a mismatches, the stream rewinds to position
                    // 1 and i to 0, becoming 1 after the loop step, and a a b from there completes
                    // the match.
                    for (int i = 0; i < stream.Length; i++) {
                        if (stream.ReadByte() != containedStringByteArray[matched]) {
                            if (matched > 0) {
                                // 一致し始めた位置の次から照合し直す
                                stream.Position = i - matched + 1;
                                i -= matched;
                            }
                            matched = 0;
                        }
                        else {
                            matched++;
                            if (matched == containedStringByteArray.Length) {
                                return true;
                            }
                            // Cancellation is checked only after a matching byte, so a long run of
                            // non-matching bytes is read through before a pending cancel takes
                            // effect.
                            if (CancellationPending == true) {
                                return false;
                            }
                        }
                    }
                }
                catch (UnauthorizedAccessException ex) {
                    // A file that cannot be opened for lack of access is reported through
                    // ErrorOccurred and counts as no match; any other read error is dropped
                    // without a report.
                    BeginInvoke(new MethodInvoker<ErrorOccurredEventArgs>(InvokeErrorOccurred), new ErrorOccurredEventArgs(ex.Message));
                }
                catch {
                }
                finally {
                    if (stream != null) {
                        stream.Dispose();
                    }
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// These wrappers give each event a one-argument method that BeginInvoke can post to the
        /// form's thread. The events start with empty handlers, so raising them never meets null.
        /// </summary>
        private void InvokeDirectorySearched(DirectorySearchedEventArgs e) {
            DirectorySearched(this, e);
        }

        private void InvokeErrorOccurred(ErrorOccurredEventArgs e) {
            ErrorOccurred(this, e);
        }

        private void InvokeFileFound(FileFoundEventArgs e) {
            FileFound(this, e);
        }

        private void InvokeSearchBegan(SearchBeganEventArgs e) {
            SearchBegan(this, e);
        }

        private void InvokeSearchCompleted(SearchCompletedEventArgs e) {
            SearchCompleted(this, e);
        }

        private void InvokeSearchPrepared(SearchPreparedEventArgs e) {
            SearchPrepared(this, e);
        }

        /// <summary>
        /// 指定されたディレクトリを検索し、必要に応じてサブフォルダを再帰的に検索します。
        /// </summary>
        /// <param name="directoryName">検索するディレクトリのパス。</param>
        /// <param name="isStartPath">検索の起点となるディレクトリかどうか。</param>
        /// <param name="isDirect">起点となるディレクトリの直下のディレクトリかどうか。</param>
        private void SearchDirectory(string directoryName, bool isStartPath, bool isDirect = false) {
            // Checks one directory's folders and then its files against the query, raises
            // DirectorySearched, and then recurses into the subfolders if SearchSubfolders is set.
            // A cancel ends the call at any of its checks.
            if (CancellationPending == true) {
                return;
            }
            // With NoProgress the per-directory SearchBegan event is not sent, which saves one
            // posted event and its pause for each directory.
            if (NoProgress == false) {
                BeginInvoke(new MethodInvoker<SearchBeganEventArgs>(InvokeSearchBegan), new SearchBeganEventArgs(directoryName));
            }
            DirectoryInfo directory = null;
            IEnumerable<DirectoryInfo> subDirectories = null;
            try {
                try {
                    directory = new DirectoryInfo(directoryName);
                }
                catch (PathTooLongException ex) {
                    BeginInvoke(new MethodInvoker<ErrorOccurredEventArgs>(InvokeErrorOccurred), new ErrorOccurredEventArgs(ex.Message));
                    return;
                }
                // The directory is listed once, inside this try, and the list is used both to match
                // names and to recurse.
                subDirectories = directory.GetDirectories();

                // フォルダの照合
                if (LimitFileOnly == false) {
                    foreach (DirectoryInfo subDirectory in subDirectories) {
                        if (CancellationPending == true) {
                            return;
                        }
                        string name = subDirectory.Name;
                        // A name must match every regex; FileIsPassed is consulted only when some
                        // extra condition is set.
                        if (Array.TrueForAll(searchRegex, regex => regex.IsMatch(name)) == true
                            && (unconditional == true || FileIsPassed(subDirectory) == true)) {
                            // Hits from parallel drive searches update hitCount from several
                            // threads, so it is increased with Interlocked. The progress value
                            // sent with a hit is the count at that moment, or 0 with NoProgress.
                            try {
                                FileItem item = new FileItem(subDirectory);
                                // Under parallel drive search hitCount and progress are
                                // updated from several threads, so each step is interlocked.
                                BeginInvoke(new MethodInvoker<FileFoundEventArgs>(InvokeFileFound), new FileFoundEventArgs(item, NoProgress ? 0 : progress));
                                Interlocked.Increment(ref hitCount);
                            }
                            catch (Exception ex) {
                                BeginInvoke(new MethodInvoker<ErrorOccurredEventArgs>(InvokeErrorOccurred), new ErrorOccurredEventArgs(ex.Message));
                            }
                        }
                        // Without subfolders, progress counts each item examined, which matches
                        // the file and folder totals ThreadMain used for maxCount.
                        if (SearchSubfolders == false) {
                            Interlocked.Increment(ref progress);
                        }
                    }
                }
                if (CancellationPending == true) {
                    return;
                }

                // ファイルの照合
                if (LimitDirectoryOnly == false) {
                    // FileType is passed as the enumeration's wildcard pattern, so files not
                    // matching it are never examined or counted.
                    IEnumerable<FileInfo> files = string.IsNullOrEmpty(FileType)
                        ? directory.EnumerateFiles()
                        : directory.EnumerateFiles(FileType);
                    foreach (FileInfo file in files) {
                        if (CancellationPending == true) {
                            return;
                        }
                        string name = file.Name;
                        if (Array.TrueForAll(searchRegex, regex => regex.IsMatch(name)) == true
                            && (unconditional == true || FileIsPassed(file) == true)) {
                            try {
                                FileItem item = new FileItem(file);
                                BeginInvoke(new MethodInvoker<FileFoundEventArgs>(InvokeFileFound), new FileFoundEventArgs(item, NoProgress ? 0 : progress));
                                Interlocked.Increment(ref hitCount);
                            }
                            catch (Exception ex) {
                                BeginInvoke(new MethodInvoker<ErrorOccurredEventArgs>(InvokeErrorOccurred), new ErrorOccurredEventArgs(ex.Message));
                            }
                        }
                        if (SearchSubfolders == false) {
                            Interlocked.Increment(ref progress);
                        }
                    }
                }
            }
            catch (Exception ex) {
                // A failure while listing or matching this directory, such as denied access, is
                // reported and ends its matching. If the listing itself failed, subDirectories
                // stays null and no recursion follows.
                BeginInvoke(new MethodInvoker<ErrorOccurredEventArgs>(InvokeErrorOccurred), new ErrorOccurredEventArgs(ex.Message));
            }

            // With subfolders, progress rises only for the start directory and its direct
            // children. A start folder with 3 subfolders gives maxCount 1 + 3 = 4, and the start
            // call plus its 3 direct children add up to 4, however deep the tree goes.
            if (SearchSubfolders == true && (isStartPath || isDirect)) {
                Interlocked.Increment(ref progress);
            }
            if (CancellationPending == true) {
                return;
            }
            // DirectorySearched is sent once per directory reached, with the running progress.
            BeginInvoke(new MethodInvoker<DirectorySearchedEventArgs>(InvokeDirectorySearched), new DirectorySearchedEventArgs(progress));

            // サブフォルダの検索
            if (SearchSubfolders == true && subDirectories != null) {
                foreach (DirectoryInfo subDirectory in subDirectories) {
                    FileAttributes attributes;
                    try {
                        attributes = subDirectory.Attributes;
                    }
                    catch {
                        continue;
                    }
                    // Reparse points are skipped if SkipReparsePoint is set. With
                    // ApplyAttributeSubFolder, the attribute filters also decide which folders are
                    // entered at all.
                    bool skipped =
                        (SkipReparsePoint == true && (attributes & FileAttributes.ReparsePoint) == FileAttributes.ReparsePoint)
                        || (attributeFiltered == true && ApplyAttributeSubFolder == true && FileAttributeIsPassed(attributes) == false);
                    if (skipped == true) {
                        // A skipped child of the start directory still counts once, as it would
                        // have counted as a direct child, so progress can still reach maxCount.
                        if (isStartPath == true) {
                            Interlocked.Increment(ref progress);
                        }
                    }
                    else {
                        // The child is passed as direct exactly when this call is for the start
                        // directory.
                        SearchDirectory(subDirectory.FullName, false, isStartPath);
                    }
                }
            }
        }

        /// <summary>
        /// バックグラウンドスレッドで実行される検索処理です。
        /// </summary>
        private void ThreadMain() {
            // maxCount mirrors how SearchDirectory counts progress, so the bar can reach its end.
            // It is computed only when NoProgress is off.
            maxCount = 0;
            if (NoProgress == false) {
                try {
                    // With subfolders, each start directory counts itself plus its direct
                    // subfolders. For example, drive C ready with 10 root folders and drive D not
                    // ready give 11 + 1 = 12.
                    if (SearchSubfolders == true) {
                        if (SearchMyComputer == true) {
                            foreach (DriveInfo drive in Drives) {
                                if (drive.IsReady == true) {
                                    maxCount += Directory.GetDirectories(drive.RootDirectory.FullName).Length;
                                }
                                // A drive that is not ready still adds 1, because searching its
                                // root still counts the start directory once, even when listing it
                                // fails.
                                maxCount++;
                            }
                        }
                        else {
                            maxCount++;
                            maxCount += Directory.GetDirectories(TargetPath).Length;
                        }
                    }
                    else if (SearchMyComputer == true) {
                        // Without subfolders, the count is every file matching FileType plus every
                        // folder in each ready root, leaving out whichever kind the Limit flags
                        // exclude.
                        foreach (DriveInfo drive in Drives) {
                            if (drive.IsReady == false) {
                                continue;
                            }
                            string root = drive.RootDirectory.FullName;
                            if (LimitDirectoryOnly == false) {
                                maxCount += string.IsNullOrEmpty(FileType)
                                    ? Directory.GetFiles(root).Length
                                    : Directory.GetFiles(root, FileType).Length;
                            }
                            if (LimitFileOnly == false) {
                                maxCount += Directory.GetDirectories(root).Length;
                            }
                        }
                    }
                    else {
                        if (LimitDirectoryOnly == false) {
                            maxCount += string.IsNullOrEmpty(FileType)
                                ? Directory.GetFiles(TargetPath).Length
                                : Directory.GetFiles(TargetPath, FileType).Length;
                        }
                        if (LimitFileOnly == false) {
                            maxCount += Directory.GetDirectories(TargetPath).Length;
                        }
                    }
                }
                catch (Exception ex) {
                    // If counting fails, SearchPrepared carries the exception and the thread ends
                    // without searching and without raising SearchCompleted.
                    BeginInvoke(new MethodInvoker<SearchPreparedEventArgs>(InvokeSearchPrepared), new SearchPreparedEventArgs(maxCount, SearchText, TargetPath, DateTime.Now, ex));
                    return;
                }
            }
            // SearchPrepared is sent before any hit is reported, with maxCount for the progress
            // bar, which is 0 when NoProgress is set.
            BeginInvoke(new MethodInvoker<SearchPreparedEventArgs>(InvokeSearchPrepared), new SearchPreparedEventArgs(maxCount, SearchText, TargetPath, DateTime.Now, null));

            if (SearchMyComputer == true) {
                if (ProcessAsParallel == true) {
                    // Each drive root is searched as a start directory on its own worker, all of
                    // them sharing the counters and the cancel flag.
                    Parallel.ForEach(Drives, drive => {
                        string root = drive.RootDirectory.FullName;
                        TargetPath = root;
                        SearchDirectory(root, true, false);
                    });
                }
                else {
                    foreach (DriveInfo drive in Drives) {
                        TargetPath = drive.RootDirectory.FullName;
                        SearchDirectory(TargetPath, true, false);
                    }
                }
            }
            else {
                // A single-location search starts at the path that BeginSearch checked and
                // normalized.
                SearchDirectory(TargetPath, true, false);
            }
            // SearchCompleted is sent after a finished or a cancelled walk alike, with the final
            // counts and whether a cancel was pending.
            BeginInvoke(new MethodInvoker<SearchCompletedEventArgs>(InvokeSearchCompleted), new SearchCompletedEventArgs(hitCount, progress, CancellationPending));
        }
        #endregion
    }
}
