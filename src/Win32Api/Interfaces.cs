/*
 * Declares COM interop types for the shell file dialog and the taskbar button. Each interface
 * derives from IUnknown, so the CLR calls a method by its position in the declaration, and
 * GetOptions, SetOptions, SetFolder, Show and GetResult reach the right slots only while the order
 * stays as written. The two classes carry class IDs; new on one creates the COM object, which is
 * then cast to its interface.
 */
namespace Win32Api
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// シェルの項目です。GetDisplayName に SIGDN_FILESYSPATH を渡すとファイルシステムのパスを返します。
    /// </summary>
    [ComImport, Guid("43826d1e-e718-42ee-bc55-a1e261c37bfe"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IShellItem
    {
        /// <summary>
        /// These two hold the first slots so that GetDisplayName sits third.
        /// </summary>
        void BindToHandler();
        void GetParent();
        void GetDisplayName(uint sigdnName, [MarshalAs(UnmanagedType.LPWStr)] out string ppszName);
    }

    /// <summary>
    /// シェルのファイルを開くダイアログ (Vista 以降) です。使わないメソッドも vtable の順序を保つために宣言しています。
    /// </summary>
    [ComImport, Guid("d57c7288-d4ad-4768-be02-9d969532d960"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFileOpenDialog
    {
        /// <summary>
        /// With PreserveSig the HRESULT is returned instead of thrown, so a cancel can be checked
        /// as a plain nonzero value.
        /// </summary>
        [PreserveSig]
        int Show(IntPtr parent);
        void SetFileTypes();
        void SetFileTypeIndex();
        void GetFileTypeIndex();
        void Advise();
        void Unadvise();
        void SetOptions(FILEOPENDIALOGOPTIONS fos);
        void GetOptions(out FILEOPENDIALOGOPTIONS pfos);
        void SetDefaultFolder();
        void SetFolder(IShellItem psi);
        void GetFolder();
        void GetCurrentSelection();
        void SetFileName();
        void GetFileName();
        void SetTitle();
        void SetOkButtonLabel();
        void SetFileNameLabel();
        void GetResult(out IShellItem ppsi);
    }

    [ComImport, Guid("DC1C5A9C-E88A-4dde-A5A1-60F82A20AEF7")]
    public class FileOpenDialogClass
    {
    }

    /// <summary>
    /// Windows 7 以降のタスクバーボタンです。使わないメソッドも vtable の順序を保つために宣言しています。
    /// </summary>
    [ComImport, Guid("ea1afb91-9e28-4b86-90e9-9e9f8a5eefaf"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITaskbarList3
    {
        void HrInit();
        void AddTab();
        void DeleteTab();
        void ActivateTab();
        void SetActiveAlt();
        void MarkFullscreenWindow();
        /// <summary>
        /// Completed over total sets the bar, e.g. 25 of 100 fills a quarter.
        /// </summary>
        void SetProgressValue(IntPtr hwnd, ulong ullCompleted, ulong ullTotal);
        void SetProgressState(IntPtr hwnd, TBPFLAG tbpFlags);
    }

    [ComImport, Guid("56FDF344-FD6D-11d0-958A-006097C9A090")]
    public class TaskbarList
    {
    }
}
