using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace brarora {
    /// <summary>
    /// ファイルの検索に関する機能を提供します。
    /// </summary>
    public partial class SearchEngine : Component {

        /// <summary>
        /// 非同期操作が完了したときに発生するイベントのハンドラを表します。
        /// </summary>
        /// <param name="sender">イベントの発生源。</param>
        /// <param name="e">イベントデータを格納している<see cref="SearchEngine.SearchCompletedEventArgs"/>。</param>
        public delegate void SearchCompletedEventHandler(object sender, SearchCompletedEventArgs e);

        /// <summary>
        /// 非同期操作が完了したときに発生するイベントのイベントデータを表します。
        /// </summary>
        public class SearchCompletedEventArgs : EventArgs {
            /// <summary>
            /// 検索がキャンセルによって中断されたかどうかを表す値を取得します。
            /// </summary>
            public readonly bool Broken;

            /// <summary>
            /// ヒットした件数を取得します。
            /// </summary>
            public readonly int HitCount;

            /// <summary>
            /// 確認したファイル・フォルダの件数を取得します。
            /// </summary>
            public readonly int Progress;

            /// <summary>
            /// 指定された値で<see cref="SearchEngine.SearchCompletedEventArgs"/>コンストラクタの新しいインスタンスを初期化します。
            /// </summary>
            /// <param name="hitCount">ヒットした件数。</param>
            /// <param name="progress">確認したファイル・フォルダの件数。</param>
            /// <param name="broken">検索がキャンセルによって中断されたかどうかを表す値。</param>
            public SearchCompletedEventArgs(int hitCount, int progress, bool broken) {
                // The handlers run on the owner form's thread through BeginInvoke, so these fields
                // are readonly snapshots taken on the search thread.
                this.HitCount = hitCount;
                this.Progress = progress;
                this.Broken = broken;
            }
        }

        /// <summary>
        /// 非同期操作中にディレクトリを検索した際に発生するイベントのハンドラを表します。
        /// </summary>
        /// <param name="sender">イベントの発生源。</param>
        /// <param name="e">イベントデータを格納している<see cref="SearchEngine.DirectorySearchedEventArgs"/>。</param>
        public delegate void DirectorySearchedEventHandler(object sender, DirectorySearchedEventArgs e);

        /// <summary>
        /// 非同期操作中にディレクトリを検索した際に発生するイベントのイベントデータを表します。
        /// </summary>
        public class DirectorySearchedEventArgs : EventArgs {
            /// <summary>
            /// 確認したファイル・フォルダの件数を取得します。
            /// </summary>
            public readonly int Progress;

            /// <summary>
            /// 指定された値で<see cref="SearchEngine.DirectorySearchedEventArgs"/>コンストラクタの新しいインスタンスを初期化します。
            /// </summary>
            /// <param name="progress">確認したファイル・フォルダの件数。</param>
            public DirectorySearchedEventArgs(int progress) {
                // The progress count at the moment this directory finished, used for the progress
                // bar.
                this.Progress = progress;
            }
        }

        /// <summary>
        /// 検索の準備が完了した際に発生するイベントのハンドラを表します。
        /// </summary>
        /// <param name="sender">イベントの発生源。</param>
        /// <param name="e">イベントデータを格納している<see cref="SearchEngine.SearchPreparedEventArgs"/>。</param>
        public delegate void SearchPreparedEventHandler(object sender, SearchPreparedEventArgs e);

        /// <summary>
        /// 検索の準備が完了した際に発生するイベントのイベントデータを表します。
        /// </summary>
        public class SearchPreparedEventArgs : EventArgs {
            /// <summary>
            /// 例外を取得します。
            /// </summary>
            public readonly Exception Exception;

            /// <summary>
            /// 検索において最大の確認件数を取得します。
            /// </summary>
            public readonly int MaxCount;

            /// <summary>
            /// 検索キーワードを取得します。
            /// </summary>
            public readonly string SearchText;

            /// <summary>
            /// 検索対象のディレクトリのパスを取得します。
            /// </summary>
            public readonly string TargetDirectoryName;

            /// <summary>
            /// 開始日時を取得します。
            /// </summary>
            public readonly DateTime StartTime;

            /// <summary>
            /// 指定された値で<see cref="SearchEngine.SearchPreparedEventArgs"/>コンストラクタの新しいインスタンスを初期化します。
            /// </summary>
            /// <param name="maxCount">検索において最大の確認件数。</param>
            /// <param name="searchText">検索キーワード。</param>
            /// <param name="targetDirectoryName">検索対象のディレクトリのパス。</param>
            /// <param name="startTime">開始日時。</param>
            /// <param name="exception">例外。</param>
            public SearchPreparedEventArgs(int maxCount, string searchText, string targetDirectoryName, DateTime startTime, Exception exception = null) {
                // MaxCount is the progress bar maximum. It is 0 when NoProgress is set, and it is
                // partial when counting failed, in which case Exception is not null.
                this.MaxCount = maxCount;
                this.SearchText = searchText;
                this.StartTime = startTime;
                this.TargetDirectoryName = targetDirectoryName;
                this.Exception = exception;
            }
        }

        /// <summary>
        /// 非同期操作中にファイルが見つかった際に発生するイベントのハンドラを表します。
        /// </summary>
        /// <param name="sender">イベントの発生源。</param>
        /// <param name="e">イベントデータを格納している<see cref="SearchEngine.FileFoundEventArgs"/>。</param>
        public delegate void FileFoundEventHandler(object sender, FileFoundEventArgs e);

        /// <summary>
        /// 非同期操作中にファイルが見つかった際に発生するイベントのイベントデータを表します。
        /// </summary>
        public class FileFoundEventArgs : EventArgs {
            /// <summary>
            /// 見つかったファイルオブジェクトを取得します。
            /// </summary>
            public readonly FileItem File;

            /// <summary>
            /// 確認したファイル・フォルダの件数を取得します。
            /// </summary>
            public readonly int Progress;

            /// <summary>
            /// 指定された値で<see cref="SearchEngine.FileFoundEventArgs"/>コンストラクタの新しいインスタンスを初期化します。
            /// </summary>
            /// <param name="file">見つかったファイルオブジェクト。</param>
            /// <param name="progress">確認したファイル・フォルダの件数。</param>
            public FileFoundEventArgs(FileItem file, int progress) {
                // Progress is 0 when NoProgress is set.
                this.File = file;
                this.Progress = progress;
            }
        }

        /// <summary>
        /// 非同期操作中にエラーが起こった際に発生するイベントのハンドラを表します。
        /// </summary>
        /// <param name="sender">イベントの発生源。</param>
        /// <param name="e">イベントデータを格納している<see cref="SearchEngine.ErrorOccurredEventArgs"/>。</param>
        public delegate void ErrorOccurredEventHandler(object sender, ErrorOccurredEventArgs e);

        /// <summary>
        /// 非同期操作中にエラーが起こった際に発生するイベントのイベントデータを表します。
        /// </summary>
        public class ErrorOccurredEventArgs : EventArgs {
            /// <summary>
            /// エラーのメッセージを取得します。
            /// </summary>
            public readonly string ErrorMessage;

            /// <summary>
            /// 指定された値で<see cref="SearchEngine.ErrorOccurredEventArgs"/>コンストラクタの新しいインスタンスを初期化します。
            /// </summary>
            /// <param name="errorMessage">エラーのメッセージ。</param>
            public ErrorOccurredEventArgs(string errorMessage) {
                // Only the message is carried over to the form's thread, not the exception.
                this.ErrorMessage = errorMessage;
            }
        }

        /// <summary>
        /// 非同期操作中にディレクトリを調べ始めた際に発生するイベントのハンドラを表します。
        /// </summary>
        /// <param name="sender">イベントの発生源。</param>
        /// <param name="e">イベントデータを格納している<see cref="SearchEngine.SearchBeganEventArgs"/>。</param>
        public delegate void SearchBeganEventHandler(object sender, SearchBeganEventArgs e);

        /// <summary>
        /// 非同期操作中にディレクトリを調べ始めた際に発生するイベントのイベントデータを表します。
        /// </summary>
        public class SearchBeganEventArgs : EventArgs {
            /// <summary>
            /// 現在検索しているディレクトリのパスを取得します。
            /// </summary>
            public readonly string DirectoryName;

            /// <summary>
            /// 指定された値で<see cref="SearchEngine.SearchBeganEventArgs"/>コンストラクタの新しいインスタンスを初期化します。
            /// </summary>
            /// <param name="directoryName">調べ始めたディレクトリのパス。</param>
            public SearchBeganEventArgs(string directoryName) {
                // A path is only sent when NoProgress is false.
                this.DirectoryName = directoryName;
            }
        }

        /// <summary>
        /// イベントデータを受け取るメソッドを表します。
        /// </summary>
        /// <typeparam name="T">イベントデータの型。</typeparam>
        /// <param name="arg">イベントデータ。</param>
        private delegate void MethodInvoker<T>(T arg);
    }
}
