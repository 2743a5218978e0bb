/*
 * Declares kernel32.dll entry points for reading and writing INI-style profile strings through the
 * ANSI functions, and for loading and freeing modules; a handle returned by LoadLibraryEx is
 * released with FreeLibrary.
 */
namespace Win32Api
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    public static class Kernel32
    {
        // Methods
        [DllImport("kernel32.dll", CharSet=CharSet.Ansi, SetLastError=true)]
        public static extern uint GetPrivateProfileStringA(string lpAppName, string lpKeyName, string lpDefault, byte[] lpReturnedString, uint nSize, string lpFileName);
        [DllImport("kernel32.dll", SetLastError=true)]
        public static extern bool FreeLibrary(IntPtr hModule);
        /// <summary>
        /// No CharSet is given, so marshaling defaults to ANSI and the runtime resolves this name
        /// to LoadLibraryExA.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint="LoadLibraryEx")]
        public static extern IntPtr LoadLibraryEx(string lpLibFileName, IntPtr hFile, LoadLibraryExFlags dwFlags);
        [DllImport("kernel32.dll", CharSet=CharSet.Ansi, SetLastError=true)]
        public static extern bool WritePrivateProfileStringA(string lpAppName, string lpKeyName, string lpString, string lpFileName);

        // Fields
        public const string AssemblyName = "kernel32.dll";
    }
}
