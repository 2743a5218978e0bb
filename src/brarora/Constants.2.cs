using System;

namespace brarora
{
    /// <summary>
    /// 定数クラス
    /// </summary>
    public static class Constants
    {

        /// <summary>
        /// '\r' is removed before splitting, so CRLF and LF text both give clean lines; a trailing
        /// line break leaves an empty last entry.
        /// </summary>
        static Constants()
        {
            // resourceレジストリ階層構造定義ファイルを読み込む
            ContextMenuRegistries = Properties.Resources.ContextMenuRegistries.Replace("\r", string.Empty).Split('\n');
        }


        /// <summary>
        /// exe as ExitCode Flags
        /// </summary>
        public class ExitCode
        {
            /// <summary>
            /// Values returned as the process exit code.
            /// </summary>
            public const int None = 0;

            // セキュリティ例外発生
            public const int SecurityException = 1;

            // アクセス権限不足
            public const int UnauthorizedAccessException = 2;
        }

        /// <summary>
        /// exeコマンドラインオプション定義
        /// </summary>
        public static class CommandlineOptions
        {
            /// <summary>
            /// レジストリ登録オプション
            /// </summary>
            public const string Register = "/register";

            /// <summary>
            /// レジストリ登録解除オプション
            /// </summary>
            public const string Unregister = "/unregister";
        }

        /// <summary>
        /// Directory/Rootレジストリ格納階層構造定義テキスト
        /// </summary>
        public static readonly string[] ContextMenuRegistries;


    }
}
