/*
 * Lets the user pick a path, seeded from and returned through DisplayName. ShowDialog sends NT 6.0
 * and later to ShowShellDialog, which creates the shell COM dialog, adds the constructor's flags,
 * seeds its folder and reads back the chosen item's file system path; every other platform falls
 * back to FolderBrowserDialog. DisplayName is overwritten only on OK, so a cancel keeps the
 * previous value.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace System.Windows.Forms
{
    /// <summary>
    /// ファイルを開くダイアログ。Vista 以降はシェルの IFileOpenDialog を、それ以外 (Linux の Mono を含む) では
    /// Windows Forms の FolderBrowserDialog を表示します。
    /// </summary>
    [DesignerCategory("Code")]
    public class FileOpenDialog : Component
    {
        /// <summary>
        /// IShellItem.GetDisplayName でファイルシステムのパスを求める値。
        /// </summary>
        private const uint SIGDN_FILESYSPATH = 0x80058000;

        /// <summary>
        /// Flags ORed into the shell dialog's own defaults; the FolderBrowserDialog path never
        /// reads them.
        /// </summary>
        private readonly Win32Api.FILEOPENDIALOGOPTIONS options;
        private readonly bool reusable;
        /// <summary>
        /// Created lazily and only on the fallback path; kept across calls only when reusable is
        /// true.
        /// </summary>
        private FolderBrowserDialog folderBrowserDialog;

        /// <summary>
        /// 最初に表示する場所、およびユーザーが選んだパスを取得または設定します。
        /// </summary>
        public string DisplayName { get; set; }

        public FileOpenDialog(Win32Api.FILEOPENDIALOGOPTIONS options, bool reusable)
        {
            this.options = options;
            this.reusable = reusable;
        }

        public DialogResult ShowDialog()
        {
            OperatingSystem os = Environment.OSVersion;
            // A version such as 5.1 has major 5, so it fails this test and falls back.
            if (os.Platform == PlatformID.Win32NT && os.Version.Major >= 6)
            {
                return ShowShellDialog();
            }
            // Without reusable a new dialog is made for every call, so no state of the last one
            // is kept.
            if (folderBrowserDialog == null || !reusable)
            {
                folderBrowserDialog = new FolderBrowserDialog();
            }
            folderBrowserDialog.SelectedPath = DisplayName ?? string.Empty;
            DialogResult result = folderBrowserDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                DisplayName = folderBrowserDialog.SelectedPath;
            }
            return result;
        }

        private DialogResult ShowShellDialog()
        {
            var dialog = (Win32Api.IFileOpenDialog)new Win32Api.FileOpenDialogClass();
            try
            {
                Win32Api.FILEOPENDIALOGOPTIONS current;
                dialog.GetOptions(out current);
                // Keeps the defaults and adds the caller's bits, e.g. defaults of 0x8 with
                // FOS_PICKFOLDERS 0x20 gives 0x28.
                dialog.SetOptions(current | options);
                IntPtr pidl;
                uint attributes = 0;
                if (!string.IsNullOrEmpty(DisplayName)
                    && Win32Api.Shell32.SHILCreateFromPath(DisplayName, out pidl, ref attributes) == 0)
                {
                    Win32Api.IShellItem folder;
                    if (Win32Api.Shell32.SHCreateShellItem(IntPtr.Zero, IntPtr.Zero, pidl, out folder) == 0)
                    {
                        dialog.SetFolder(folder);
                    }
                    // Reached only when SHILCreateFromPath returned 0, and the pidl is freed
                    // whether or not the shell item was created.
                    Win32Api.Shell32.ILFree(pidl);
                }
                // Show returns a failure HRESULT when the user cancels.
                if (dialog.Show(Win32Api.User32.GetActiveWindow()) != 0)
                {
                    return DialogResult.Cancel;
                }
                Win32Api.IShellItem item;
                dialog.GetResult(out item);
                string path;
                // GetDisplayName is not PreserveSig, so a failing HRESULT, such as for an item
                // with no file system path, throws, and the finally block still releases the
                // dialog.
                item.GetDisplayName(SIGDN_FILESYSPATH, out path);
                DisplayName = path;
                return DialogResult.OK;
            }
            finally
            {
                Marshal.ReleaseComObject(dialog);
            }
        }
    }
}
