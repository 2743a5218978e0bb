using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

using Microsoft.Win32.SafeHandles;

namespace Win32API
{
    /// <summary>
    /// P/Invoke declarations for shell32.dll. Any pointer from ILCreateFromPath belongs to the
    /// caller and has to be released with ILFree; ILGetSize reports how many bytes that list takes,
    /// for example when it is copied into a data object. ShellExecuteEx signals success with a
    /// nonzero return, while SHFileOperation does the opposite and signals success with zero, so
    /// callers must not check the two in the same way. SHFileOperation is declared as Unicode only,
    /// so any path strings put into its structure must follow the wide-character form.
    /// </summary>
    public static class Shell32
    {
        /// <summary>
        /// Define the AssemblyName for various external API calls.
        /// </summary>
        private const string AssemblyName = "shell32.dll";

        #region Shell32.dll

        /// <summary>
        /// Performs an operation on a specified file.
        /// </summary>
        /// <param name="lpExecInfo">Structure that contains and receives information about the application being executed.</param>
        /// <returns>Nonzero if successful; otherwise zero.</returns>
        [DllImport(AssemblyName, EntryPoint = "ShellExecuteEx", CharSet = CharSet.Auto)]
        public static extern int ShellExecuteEx(ref SHELLEXECUTEINFO lpExecInfo);

        /// <summary>
        /// Copies, moves, renames, or deletes a file system object.
        /// </summary>
        /// <param name="lpFileOp">Structure that contains information this function needs to carry out the specified operation.</param>
        /// <returns>Zero if successful; otherwise nonzero.</returns>
        [DllImport(AssemblyName, EntryPoint = "SHFileOperation", CharSet = CharSet.Unicode)]
        public static extern int SHFileOperation(ref Win32Api.SHFILEOPSTRUCT lpFileOp);

        /// <summary>
        /// Displays a merged property sheet for a set of files.
        /// </summary>
        /// <param name="pdtobj">Data object that contains the list of items.</param>
        /// <param name="flags">Reserved; must be zero.</param>
        [DllImport(AssemblyName, EntryPoint = "SHMultiFileProperties", SetLastError = true)]
        public static extern int SHMultiFileProperties(IDataObject pdtobj, int flags);

        /// <summary>
        /// Returns the ITEMIDLIST structure associated with a specified file path.
        /// </summary>
        /// <param name="path">The path to be converted.</param>
        [DllImport(AssemblyName, EntryPoint = "ILCreateFromPath", CharSet = CharSet.Auto)]
        public static extern IntPtr ILCreateFromPath(string path);

        /// <summary>
        /// Frees an ITEMIDLIST structure allocated by the Shell.
        /// </summary>
        /// <param name="pidl">The ITEMIDLIST structure to be freed.</param>
        [DllImport(AssemblyName, EntryPoint = "ILFree")]
        public static extern void ILFree(IntPtr pidl);

        /// <summary>
        /// Returns the size, in bytes, of an ITEMIDLIST structure.
        /// </summary>
        /// <param name="pidl">The ITEMIDLIST structure.</param>
        [DllImport(AssemblyName, EntryPoint = "ILGetSize")]
        public static extern int ILGetSize(IntPtr pidl);

        #endregion
    }

    /// <summary>
    /// Laid out with the platform's natural packing, as Win32 declares it, so that its size and
    /// field offsets match on 32-bit and 64-bit code alike.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, 
        CharSet = CharSet.Auto)]
    public struct SHELLEXECUTEINFO
    {
        /// <summary>
        /// The size of this structure, in bytes.
        /// </summary>
        public int cbSize;

        /// <summary>
        /// Bits from SEE_MASK decide which of the later fields ShellExecuteEx reads. cbSize above
        /// must be set to Marshal.SizeOf of this struct before the call, because the shell checks
        /// it against the layout it expects.
        /// </summary>
        public SEE_MASK fMask;           // Contains flags that indicate the content 
                                  //   and validity of the other structure members. 

        public IntPtr hwnd;              // Window handle to any message box 
                                  //   the system might produce while executing 
                                  //   this function. 

        public string lpVerb;            // A string, referred to as a verb, 
                                  //   that specifies the action to be performed. 
                                  //   The set of available verbs depends on 
                                  //   the particular file or folder. Generally, 
                                  //   the actions available from a files shortcut 
                                  //   menu are available verbs. For more 
                                  //   information, see the Remarks section. Right-click the
                                  //   file or folder and browse through the available shortcut menu commands
                                  //   to find the verbs.
                                  //
                                  // The following verbs are commonly used.
                                  //
                                  // edit
                                  //    Launches an editor and opens the document 
                                  //    for editing. If lpFile is not a document 
                                  //    file, the function will fail. 
                                  // explore
                                  //    Explores a folder specified by lpFile. 
                                  // find
                                  //    Initiates a search beginning in the directory 
                                  //    specified by lpDirectory. 
                                  // open
                                  //    Opens the file specified by the lpFile parameter. 
                                  //    The file can be an executable file, a document 
                                  //    file, or a folder. 
                                  // print
                                  //    Prints the document file specified by lpFile. 
                                  //    If lpFile is not a document file, the function 
                                  //    fails. 
                                  // properties
                                  //    Displays the file or folder's properties.
                                  // 
                                  // If lpVerb is NULL or omitted, the default verb is used if available. 
                                  //   If the default verb is not available, then the "open" verb is used. 
                                  //   If neither verb is available, the system uses the first verb listed 
                                  //   in the registry.

        public string lpFile;            // The address of a null-terminated string 
                                  //   that specifies the name of the file or 
                                  //   object on which ShellExecuteEx will perform 
                                  //   the action specified by the lpVerb parameter. 
                                  //   To specify a Shell namespace object, pass 
                                  //   the fully qualified parse name and set the 
                                  //   SEE_MASK_INVOKEIDLIST flag in the fMask parameter.


        // PROGRAM PARAMETERS IF THIS IS A PROGRAM
        public string lpParameters;      // If the lpFile parameter specifies an 
                                  //   executable file, lpParameters is a pointer 
                                  //   to a null-terminated string that specifies 
                                  //   the parameters to be passed to the application.
                                  //   The format of this string is determined by the verb that is to be invoked.
                                  //   If lpFile specifies a document file, set lpParameters to NULL.
        public string lpDirectory;       // The address of a null-terminated string
                                  //   that specifies the name of the working directory. 
                                  //   If this member is NULL, the current directory is used as the working directory.
        public int nShow;                // How the application is shown when it is opened (a SW_ value).
        public IntPtr hInstApp;          // Receives a value greater than 32 on success, or an error code.
        public IntPtr lpIDList;          // An item ID list; used only when fMask includes SEE_MASK_IDLIST.
       public string lpClass;           // If SEE_MASK_CLASSNAME is set, lpClass is the address of a null-terminated string
                                  //   that specifies the name of the file type class.I
                                  //   f SEE_MASK_CLASSKEY is set, lpClass is the address of the key, and hkeyClass is ignored.
                                  //  This member is ignored if fMask does not include SEE_MASK_CLASSNAME or SEE_MASK_CLASSKEY.
                       
        public IntPtr hkeyClass;         // A handle to the registry key for the file type.
                                  //   If SEE_MASK_CLASSKEY is set, this parameter is ignored and lpClass is used instead. 
                                  //   This parameter is ignored if fMask does not include SEE_MASK_CLASSKEY.
       
        public int dwHotKey;             // A keyboard shortcut to associate with the application. 
                                  //   The virtual-key code is in the low-order word, and the 
                                  //   modifier flags (HOTKEYF_ flags, defined in Winuser.h) are in the high-order word. 
                                  //   This member is ignored if fMask does not include SEE_MASK_HOTKEY.
       
        public IntPtr hIcon;             // The handle to the icon for the file type. 
                                  //   If SEE_MASK_ICON is set, this parameter is the icon of the 
                                  //   document file associated with the application that is being 
                                  //   executed and hIcon can receive the icon.
                                  //   To use this parameter, the calling application must
                                  //   set the SEE_MASK_ICON flag in fMask; otherwise, hIcon is ignored.
       
        public IntPtr hProcess;          // When the function returns, this parameter is a handle to the process.
                                  //   This handle is typically used to allow the application to wait for the process to complete.
                                  //   If no process was created (for example, if a DDE conversation was 
                                  //   started), the value will be NULL even when SEE_MASK_NOCLOSEPROCESS 
                                  //   is specified. 
    }

    /// <summary>
    /// SEE_MASK flags.
    /// </summary>
    public enum SEE_MASK : uint
    {
        /// <summary>
        /// Tells the shell that the item is given as an item ID list rather than as a file path.
        /// </summary>
        IDLIST = 0x4,
        /// <summary>
        /// Includes the IDLIST bit (0x4) plus a further bit, giving 0x4 | 0x8 = 0xC; the verb is
        /// then run through the item's shortcut menu handler, which is how verbs such as properties
        /// reach shell namespace objects.
        /// </summary>
        INVOKEIDLIST = 0xC
    }
}
