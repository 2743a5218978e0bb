/*
 * A folder picker built on FileOpenDialog with the FOS_PICKFOLDERS option. DirectoryName only
 * reads and writes the base class's DisplayName, and the parameterless constructor passes reusable
 * as false.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace System.Windows.Forms {
  [DesignerCategory("Code")]
  public class SelectDirectoryDialog : FileOpenDialog {
		/// <summary>ユーザーが選択したフォルダ名を取得または設定します。</summary>
    [Category("データ")]
    public string DirectoryName {
      get { return DisplayName; }
      set { DisplayName= value; }
    }

		/// <summary>インスタンスを初期化します。</summary>
    public SelectDirectoryDialog() : this(false) {}

    /// <summary>
    /// 再使用可能かどうかを指定して、新しいインスタンスを初期化します。
    /// </summary>
    /// <param name="reusable">ダイアログの表示状態を変更し、再使用可能かどうかを設定します。</param>
    public SelectDirectoryDialog(bool reusable) : base(Win32Api.FILEOPENDIALOGOPTIONS.FOS_PICKFOLDERS, reusable) {}
  }
}
