using System.Windows.Forms;
using System.IO;

namespace brarora
{
    /// <summary>
    /// ファイルダイアログ用補助拡張メソッドクラス
    /// </summary>
    public static class DialogHelper
    {
        /// <summary>
        /// カレントディレクトリをInitialDirectoryに設定し、ダイアログを開く
        /// </summary>
        /// <param name="dialog">ダイアログ</param>
        public static DialogResult ShowDialogWithHelper(this FileDialog dialog)
        {
            // Splits FileName into a start folder and a bare name. If the path cannot be split,
            // the exception is ignored and the dialog opens with its current settings.
            try
            {
                dialog.InitialDirectory = Path.GetDirectoryName(dialog.FileName);
                dialog.FileName = Path.GetFileName(dialog.FileName);
            }
            catch 
            {
            }
            return dialog.ShowDialog();
        }
    }
}
