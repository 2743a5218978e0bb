using System.ComponentModel;

namespace System.Windows.Forms
{
    /// <summary>
    /// ディレクトリを選択するダイアログ
    /// </summary>
    [DesignerCategory("Code")]
    public class SelectDirectoryDialog : FileOpenDialog
    {
        /// <summary>
        /// 取得または、設定します。
        /// </summary>
        [System.ComponentModel.Category("データ")]
        public string DirectoryName
        {
            // Alias for the base DisplayName. The constructor below passes FOS_PICKFOLDERS so the
            // dialog picks folders.
            get { return this.DisplayName; }
            set { this.DisplayName = value; }
        }

        /// <summary>
        /// 再利用可能な状態で新しいインスタンスを初期化します。
        /// </summary>
        public SelectDirectoryDialog()
            : this(false)
        {
        }

        /// <summary>
        /// ダイアログ使用後に再利用できる状態を指定するブール値と共に、新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="reusable">再利用するか</param>
        public SelectDirectoryDialog(bool reusable)
            : base(Win32Api.FILEOPENDIALOGOPTIONS.FOS_PICKFOLDERS, reusable)
        {
        }
    }
}
