using System;
using System.Security;
using System.Windows.Forms;

namespace brarora {
    /// <summary>
    /// アプリケーションを起動するクラスです。
    /// </summary>
    internal static class Program {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        /// <remarks>
        /// コマンドラインパラメータ
        /// <list type="bullet">
        /// <item>
        /// <term>【 <![CDATA[/register]]> 】</term>
        /// <description>この実行ファイルをレジストリに登録します。</description>
        /// </item>
        /// <item>
        /// <term>【 <![CDATA[/unregister]]> 】</term>
        /// <description>この実行ファイルをレジストリから削除します。</description>
        /// </item>
        /// </list>
        /// </remarks>
        /// <param name="args">アプリケーション起動時の引数。</param>
        /// <returns>
        /// 終了コード
        /// <list type="bullet">
        /// <item>
        /// <term>【 <![CDATA[0]]> 】</term>
        /// <description>正常終了。</description>
        /// </item>
        /// <item>
        /// <term>【 <![CDATA[-1]]> 】</term>
        /// <description>その他のエラー。</description>
        /// </item>
        /// <item>
        /// <term>【 <![CDATA[1]]> 】</term>
        /// <description>セキュリティエラー。</description>
        /// </item>
        /// <item>
        /// <term>【 <![CDATA[2]]> 】</term>
        /// <description>アクセス許可エラー。</description>
        /// </item>
        /// </list>
        /// </returns>
        [STAThread]
        private static int Main(string[] args) {
            // Visual styles and text rendering must be set before any window is created, and that
            // includes the register path.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            try {
                if (AnalyzeArguments(args) == true) {
                    return Constants.ExitCode.None;
                }
            }
            catch (SecurityException) {
                // Exit codes: 1 for a security exception, 2 for an access exception, -1 for
                // anything else, and the window never opens.
                return Constants.ExitCode.SecurityException;
            }
            catch (UnauthorizedAccessException) {
                return Constants.ExitCode.UnauthorizedAccessException;
            }
            catch (Exception) {
                return -1;
            }
            Application.Run(new FormMain());
            return Constants.ExitCode.None;
        }
        #region メソッド

        /// <summary>
        /// コマンドライン引数の解析を行います。
        /// </summary>
        /// <param name="arguments">コマンドライン引数。</param>
        /// <returns>コマンドライン引数が処理されたことを示す値。</returns>
        private static bool AnalyzeArguments(string[] arguments) {
            // A null array counts as "nothing handled", so the main window opens as usual.
            if (arguments == null) {
                return false;
            }
            foreach (string argument in arguments) {
                bool release;
                // Options match case-insensitively, and only the first /register or /unregister
                // acts; any other argument is skipped.
                switch (argument.ToLower()) {
                    case "/register":
                        release = false;
                        break;
                    case "/unregister":
                        release = true;
                        break;
                    default:
                        continue;
                }
                try {
                    // Returning true makes Main exit with 0 without opening the window, whichever
                    // way the registry call went, short of an exception.
                    RegistryEngine.SetShellContextMenu(Application.ExecutablePath, release);
                    return true;
                }
                catch {
                    // The rethrow passes the exception to Main, which turns it into the exit code.
                    throw;
                }
            }
            return false;
        }
        #endregion
    }
}
