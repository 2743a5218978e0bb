/*
 * Declares shell32.dll entry points for building and releasing item ID lists (PIDLs), wrapping
 * them as shell items, running shell file operations and verbs, and opening one properties dialog
 * for several files.
 */
namespace Win32Api
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    public static class Shell32
    {
        /// <summary>
        /// The returned PIDL is allocated by the shell and must be released with ILFree; ILGetSize
        /// gives its length in bytes.
        /// </summary>
        [DllImport("shell32.dll", EntryPoint="ILCreateFromPath", CharSet=CharSet.Auto)]
        public static extern IntPtr ILCreateFromPath(string path);
        [DllImport("shell32.dll", EntryPoint="ILFree")]
        public static extern void ILFree(IntPtr pidl);
        [DllImport("shell32.dll", EntryPoint="ILGetSize")]
        public static extern int ILGetSize(IntPtr pidl);
        [DllImport("shell32.dll", EntryPoint="SHCreateShellItem")]
        public static extern int SHCreateShellItem(IntPtr pidlParent, IntPtr psfParent, IntPtr pidl, out IShellItem ppsi);
        /// <summary>
        /// Unicode marshaling selects the wide SHFileOperationW. The struct is passed in both
        /// directions so the call can report back through it, and a name-mapping handle requested
        /// with FOF_WANTMAPPINGHANDLE is later released with SHFreeNameMappings.
        /// </summary>
        [DllImport("shell32.dll", EntryPoint="SHFileOperation", CharSet=CharSet.Unicode)]
        public static extern int SHFileOperation([In, Out] ref SHFILEOPSTRUCT lpFileOp);
        [DllImport("shell32.dll", EntryPoint="SHFreeNameMappings")]
        public static extern void SHFreeNameMappings([In, Optional] IntPtr hNameMappings);
        [DllImport("shell32.dll", EntryPoint="SHGetSpecialFolderLocation")]
        public static extern int SHGetSpecialFolderLocation(IntPtr hwnd, int csidl, out IntPtr ppidl);
        [DllImport("shell32.dll", EntryPoint="ShellExecuteEx", CharSet=CharSet.Auto)]
        public static extern int ShellExecuteEx(ref SHELLEXECUTEINFO lpExecInfo);
        /// <summary>
        /// rgflnOut is passed by ref so attributes can be requested and returned; the PIDL in ppIdl
        /// is freed with ILFree.
        /// </summary>
        [DllImport("shell32.dll", EntryPoint="SHILCreateFromPath")]
        public static extern int SHILCreateFromPath([MarshalAs(UnmanagedType.LPWStr)] string pszPath, out IntPtr ppIdl, ref uint rgflnOut);
        [DllImport("shell32.dll", EntryPoint="SHMultiFileProperties", SetLastError=true)]
        public static extern int SHMultiFileProperties(IDataObject pdtobj, int flags);

        public const string AssemblyName = "shell32.dll";
    }
}
