/*
 * Declares user32.dll calls for flashing a window, getting the active window and loading string
 * resources from a module.
 */
namespace Win32Api
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Text;

    public static class User32
    {
        [DllImport("user32.dll", EntryPoint="FlashWindow")]
        public static extern bool FlashWindow(IntPtr hWnd, bool bInvert);
        [DllImport("user32.dll", EntryPoint="FlashWindowEx")]
        public static extern bool FlashWindowEx(ref FLASHWINFO pfwi);
        [DllImport("user32.dll", EntryPoint="GetActiveWindow")]
        public static extern IntPtr GetActiveWindow();
        /// <summary>
        /// nBufferMax should match the StringBuilder's capacity in characters; the call returns the
        /// number of characters copied.
        /// </summary>
        [DllImport("user32.dll", EntryPoint="LoadString", CharSet=CharSet.Auto)]
        public static extern int LoadString(IntPtr hInstance, uint uID, StringBuilder lpBuffer, int nBufferMax);

        public const string AssemblyName = "user32.dll";
    }
}
