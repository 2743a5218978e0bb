using System;
using System.Runtime.InteropServices;

using Microsoft.Win32.SafeHandles;

namespace Win32API
{
    /// <summary>
    /// P/Invoke declarations for kernel32.dll; each method maps directly to the native export named
    /// in its attribute.
    /// </summary>
    public static class Kernel32
    {
        /// <summary>
        /// Define the AssemblyName for various external API calls.
        /// </summary>
        private const string AssemblyName = "kernel32.dll";
        #region Kernel32.dll

        /// <summary>
        /// Loads the specified module into the address space of the calling process. The specified module may cause other modules to be loaded.
        /// https://msdn.microsoft.com/en-us/library/windows/desktop/ms684179.aspx
        /// </summary>
        /// <param name="lpLibFileName">Type: LPCTSTR. The name of the module. This can be either a library module (a .dll file) or an executable module (an .exe file). The name specified is the file name of the module and is not related to the name stored in the library module itself, as specified by the LIBRARY keyword in the module-definition (.def) file.
        /// If the string specifies a full path, the function searches only that path for the module.
        /// If the string specifies a relative path or a module name without a path, the function uses a standard search strategy to find the module; for more information, see the Remarks.
        /// If the function cannot find the module, the function fails.When specifying a path, be sure to use backslashes(\), not forward slashes(/).</param>
        /// <param name="hFile">Reserved; must be NULL.</param>
        /// <param name="dwFlags">Type: DWORD. The action to be taken when loading the module. If no flags are specified, the behavior of this function is identical to that of the LoadLibrary function.</param>
        /// <returns>
        /// Type: HMODULE. 
        /// If the function succeeds, the return value is a handle to the module.
        /// If the function fails, the return value is NULL.
        /// To get extended error information, call GetLastError.
        /// </returns>
        [DllImport(
            AssemblyName,
            EntryPoint="LoadLibraryEx",
            CharSet = CharSet.Auto,
            SetLastError = true,
            ExactSpelling=false)]
        public static extern IntPtr LoadLibraryEx(
            string lpLibFileName,

            IntPtr hFile, // Reserved; must be NULL.

            LoadLibraryExFlags dwFlags);

        /// <summary>
        /// Retrieves a string from the specified section in an initialization file.
        /// This function is provided for compatibility with 16-bit Windows-based applications.
        /// Windows-based applications should store initialization information in the registry.
        /// <para>
        /// Return value
        /// Type: DWORD
        /// The return value is the number of characters copied to the buffer, not including the terminating null character.
        /// </para>
        /// <para>NOTE: If the settings targeted by the parameters do not exist the return value can still be non-zero,
        /// in which case the return value is the number of characters in the lpDefault string.</para>
        /// </summary>
        /// <param name="lpAppName">Type: LPCTSTR
        /// The name of the section containing the key name. If this parameter is NULL, 
        /// the GetPrivateProfileString function copies all section names in the file to the supplied buffer.</param>
        [DllImport(AssemblyName, EntryPoint = "GetPrivateProfileStringW", CharSet = CharSet.Unicode)]
        public static extern uint GetPrivateProfileStringW(
            string lpAppName,               //   section name
            string lpKeyName,               //   key name
            string lpDefault,               //   default string
             [In] [Out] char[] lpReturnedString,   //   destination buffer
            uint nSize,                     //   size of destination buffer
            string lpFileName               //   initialization file name
        );
        #endregion
    }
}
