using System;
using System.Runtime.InteropServices;
using System.Text;

using Microsoft.Win32.SafeHandles;

namespace Win32API
{
    /// <summary>
    /// P/Invoke declarations for user32.dll. FlashWindow returns the window's state before the
    /// call, and that value is meant to be passed back as bInvert on the next call so the flashing
    /// keeps cycling between the two states. For LoadString, nBufferMax counts TCHARs, including
    /// the closing null, so pass the StringBuilder's Capacity rather than a byte count; a zero
    /// there makes the native call return a read-only pointer into the resource, which this
    /// declaration, using a StringBuilder, cannot take in. A return of zero means the string
    /// resource does not exist.
    /// </summary>
    public static class User32
    {
        /// <summary>
        /// Define the AssemblyName for various external API calls.
        /// </summary>
        private const string AssemblyName = "user32.dll";

        #region User32.dll

        /// <summary>
        /// Flashes the specified window.
        /// It does not change the active state of the window.
        /// </summary>
        /// <param name="hWnd">A handle to the window to be flashed.
        /// The window can be either open or minimized.</param>
        /// <param name="bInvert">
        /// Type: BOOLWhether to flash the window normally or invert it
        /// If this parameter is TRUE, the window is flashed from one state to the other.
        /// If this parameter is FALSE, the window is returned to its original state (either 
        /// active or inactive). Use the return value from FlashWindow as the
        /// bInvert parameter on subsequent calls to FlashWindow to enable
        /// proper state cycling.</param>
        /// <returns></returns>
        [DllImport(AssemblyName, EntryPoint = "FlashWindow")]
        public static extern bool FlashWindow(IntPtr hWnd, bool bInvert);

        /// <summary>
        /// Loads the specified string from the string table of an executable file (.exe file), associates it with a unique identifier,
        /// and stores it in an application-defined buffer.
        /// </summary>
        /// <param name="hInstance">Type: HINSTANCE
        /// A handle to an instance of the module whose executable file contains the string resource.
        /// To get the handle to the application itself, call the GetModuleHandle
        /// function with applications self-module path e.g.System.Diagnostics.Assembly.GetEntryAssembly().Location
        /// To get the handle to a dynamic-link library (DLL), call the
        /// LoadLibrary function.</param>
        /// <param name="uID">Type: UINT
        /// The identifier of the string to be loaded.</param>
        /// <param name="lpBuffer">Type: LPTSTR 
        /// The buffer to receive the string.</param>
        /// <param name="nBufferMax">Type: int. 
        /// The maximum number of TCHARs to copy to the buffer, including a NULL terminating character.
        /// If this parameter is 0, then lpBuffer receives a read-only pointer to the resource itself.</param>
        /// <returns>Type: int
        /// If the function succeeds, the return value is the number of characters copied into the buffer, not including the terminating null character,
        /// or zero if the string resource does not exist.
        /// </returns>
        [DllImport(AssemblyName, EntryPoint = "LoadString", CharSet = CharSet.Auto)]
        public static extern int LoadString(IntPtr hInstance,
                                            uint uID,
                                            StringBuilder lpBuffer,
                                            int nBufferMax);

        #endregion
    }
}
