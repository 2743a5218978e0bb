/*
 * Declares the structures and enums passed by value to shell and user APIs: taskbar thumbnail
 * buttons and progress states, file operations and their name mappings, window flashing and
 * ShellExecuteEx. Sequential layout keeps fields in declared order, so reordering any field
 * changes what the native side reads. Callers fill cbSize, where a struct has it, before the call.
 */
namespace Win32Api
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
    public struct THUMBBUTTON
    {
        internal const int Clicked = 0x1800;
        [MarshalAs(UnmanagedType.U4)]
        internal THUMBBUTTONMASK Mask;
        internal uint Id;
        internal uint Bitmap;
        internal IntPtr Icon;
        /// <summary>
        /// Inlined as a fixed 260-character buffer; longer text is cut to fit along with its
        /// terminator.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=260)]
        internal string Tip;
        [MarshalAs(UnmanagedType.U4)]
        internal THUMBBUTTONFLAGS Flags;
    }

    /// <summary>
    /// Bits tell which THUMBBUTTON fields are read, e.g. THB_ICON | THB_TOOLTIP = 6 uses only Icon
    /// and Tip.
    /// </summary>
    public enum THUMBBUTTONMASK
    {
        THB_BITMAP = 1,
        THB_ICON = 2,
        THB_TOOLTIP = 4,
        THB_FLAGS = 8
    }

    /// <summary>
    /// Taskbar progress states; NOPROGRESS is zero and clears the indicator.
    /// </summary>
    public enum TBPFLAG
    {
        TBPF_NOPROGRESS = 0,
        TBPF_INDETERMINATE = 1,
        TBPF_NORMAL = 2,
        TBPF_ERROR = 4,
        TBPF_PAUSED = 8
    }
    /// <summary>
    /// SHFileOperation の引数です。関数が Unicode で宣言されているので文字列も Unicode で渡します。
    /// pFrom は各パスを \0 で区切り、最後を \0\0 で終えます。
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
    public struct SHFILEOPSTRUCT
    {
        public IntPtr hwnd;
        public FO wFunc;
        public string pFrom;
        public string pTo;
        public FILEOP_FLAGS fFlags;
        [MarshalAs(UnmanagedType.Bool)]
        public bool fAnyOperationsAborted;
        /// <summary>
        /// Filled only when FOF_WANTMAPPINGHANDLE is in fFlags; its entries are SHNAMEMAPPING
        /// records.
        /// </summary>
        public IntPtr hNameMappings;
        public string lpszProgressTitle;
    }

    /// <summary>
    /// hNameMappings が指す名前の対応表の一件です。
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
    public struct SHNAMEMAPPING
    {
        public string pszOldPath;
        public string pszNewPath;
        /// <summary>
        /// Lengths count characters, matching the Unicode strings above.
        /// </summary>
        public int cchOldPath;
        public int cchNewPath;
    }

    /// <summary>
    /// FlashWindowEx の引数です。cbSize には構造体のサイズを入れます。
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct FLASHWINFO
    {
        public uint cbSize;
        public IntPtr hwnd;
        public FLASHW dwFlags;
        public uint uCount;
        public uint dwTimeout;
    }

    /// <summary>
    /// ShellExecuteEx の引数です。cbSize には構造体のサイズを入れます。
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
    public struct SHELLEXECUTEINFO
    {
        public uint cbSize;
        public SEE_MASK fMask;
        public IntPtr hwnd;
        public string lpVerb;
        public string lpFile;
        public string lpParameters;
        public string lpDirectory;
        public int nShow;
        public IntPtr hInstApp;
        /// <summary>
        /// Read by the shell only when fMask carries the IDLIST bit.
        /// </summary>
        public IntPtr lpIDList;
        public string lpClass;
        public IntPtr hkeyClass;
        public uint dwHotKey;
        public IntPtr hIcon;
        public IntPtr hProcess;
    }
}
