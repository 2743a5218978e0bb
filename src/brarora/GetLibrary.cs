using System;
using System.Text;

namespace brarora {
    /// <summary>
    /// DLLからリソースを取得します。
    /// </summary>
    public static class GetLibrary {
        /// <summary>
        /// DLLのリソーステーブルに存在する文字列を取得します。
        /// </summary>
        /// <param name="fileName">DLLのパス名。</param>
        /// <param name="id">リソースのID。</param>
        /// <returns>指定されたIDの文字列リソース。取得できない場合は空文字列。</returns>
        public static string LoadString(string fileName, uint id) {
            // The DLL is mapped as a data file only, so no code in it runs; the handle is freed
            // once the string is read.
            IntPtr resource = Win32Api.Kernel32.LoadLibraryEx(
                fileName,
                IntPtr.Zero,
                Win32Api.LoadLibraryExFlags.LOAD_LIBRARY_AS_DATAFILE);
            if (resource == IntPtr.Zero) {
                return string.Empty;
            }
            StringBuilder buffer = new StringBuilder(1024);
            // A return of 0 means the ID is missing or the call failed; strings longer than the
            // 1024-character buffer come back cut short.
            int length = Win32Api.User32.LoadString(resource, id, buffer, buffer.Capacity);
            Win32Api.Kernel32.FreeLibrary(resource);
            if (length == 0) {
                return string.Empty;
            }
            return buffer.ToString();
        }
    }
}
