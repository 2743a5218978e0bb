namespace brarora
{
    /// <summary>
    /// Thin wrappers over GetPrivateProfileStringW that read one INI file by section and key, using
    /// a fixed buffer of 65536 UTF-16 chars per call.
    /// </summary>
    public static class IniManager
    {       
        /// <summary>
        /// Returns every key name in the section, or null when the call copies nothing.
        /// </summary>
        public static string[] GetKeys(string fileName, string appName)
        {
            // With a null key name the API writes all key names of the section, each ending in a
            // null char, and a second null after the last.
            char[] buffer = new char[65536];
            // Zero means nothing was copied, so an empty or missing section or an unreadable file
            // gives null rather than an empty array; the empty default keeps the API from copying
            // a default text in their place.
            if (Win32API.Kernel32.GetPrivateProfileStringW(appName, null, string.Empty, buffer, (uint) buffer.Length, fileName) == 0U)
                return null;
            // new char[1] is a single null char, so this splits on the separators;
            // RemoveEmptyEntries drops the double-null end and the unused zeroed tail of the
            // buffer.
            return new string(buffer).Split(new char[1], System.StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Returns the value of one key, or an empty string when the call copies zero chars.
        /// </summary>
        public static string GetString(string fileName, string appName, string keyName)
        {
            // Same size as in GetKeys; a longer value is cut to fit the buffer.
            char[] buffer = new char[65536];
            // A missing key copies the empty default, so it gives an empty string like an empty
            // value.
            if (Win32API.Kernel32.GetPrivateProfileStringW(appName, keyName, string.Empty, buffer, (uint) buffer.Length, fileName) == 0)
                return string.Empty;
            // The string is built from the whole buffer, so the zeroed tail after the value has to
            // be trimmed off.
            return new string(buffer).TrimEnd(new char[1]);
        }
    }
}
