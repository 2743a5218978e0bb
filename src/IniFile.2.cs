using System;
using brarora;
using System.Collections.Generic;

/// <summary>
/// iniファイルアクセストップメソッド
/// </summary>
public class IniFile
{
    /// <summary>
    /// 存在しない場合に返される値
    /// </summary>
    private const string lpDefault = "default";

    /// <summary>
    /// Keys use the default case-sensitive comparer, so callers that need case-insensitive section
    /// names must compare names themselves.
    /// </summary>
    public readonly Dictionary<string, Section> Sections;

    public class Section
    {
        public readonly Dictionary<string, string> Keys;
        public Section()
        {
            Keys = new Dictionary<string, string>();
        }
    }

    public IniFile()
    {
        Sections = new Dictionary<string, Section>();
    }

    /// <summary>
    /// Loads right away; any failure from Load is passed on to the caller.
    /// </summary>
    public IniFile(string fileName)
        : this()
    {
        try
        {
            Load(fileName);
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// ファイルを読み込む
    /// </summary>
    /// <param name="fileName">ファイル名</param>
    public void Load(string fileName)
    {
        var buffer = new byte[1024];

        // With a null section and key, the call fills the 1024-byte buffer with all section names,
        // each ending in a null character; names beyond the buffer are cut off.
        uint length = Win32Api.Kernel32.GetPrivateProfileStringA(null, null, lpDefault, buffer, (uint)buffer.Length, fileName);
        // A result shorter than two characters is treated as an unreadable file.
        if (length < 2) throw new Exception("ファイルが開けません。");

        string[] sectionNames;
        try
        {
            sectionNames = SplitToStrings(buffer, length);
        }
        catch
        {
            throw;
        }

        Sections.Clear();
        foreach (var sectionName in sectionNames)
        {
            Array.Clear(buffer, 0, buffer.Length);
            // A null key name returns the key names of this section in the same null-separated
            // form.
            length = Win32Api.Kernel32.GetPrivateProfileStringA(sectionName, null, lpDefault, buffer, (uint)buffer.Length, fileName);

            string[] keyNames;
            try
            {
                keyNames = SplitToStrings(buffer, length);
            }
            catch
            {
                throw;
            }
            
            var section = new Section();
            foreach (var keyName in keyNames)
            {
                Array.Clear(buffer, 0, buffer.Length);
                length = Win32Api.Kernel32.GetPrivateProfileStringA(sectionName, keyName, lpDefault, buffer, (uint)buffer.Length, fileName);
                try
                {
                    var v = SplitToStrings(buffer, length);
                    // Only the text before the first null character is kept as the value.
                    section.Keys[keyName] = (v.Length == 0) ? string.Empty : v[0];
                }
                catch
                {
                    throw;
                }
            }
            // A repeated section name replaces the earlier entry.
            Sections[sectionName] = section;
        }
    }

    /// <summary>
    /// ファイルを書き込む
    /// </summary>
    public void Save(string fileName)
    {
        foreach(var sectionName in Sections.Keys)
        {
            var section = Sections[sectionName];
            foreach (var keyName in section.Keys.Keys)
            {
                // Only keys held in Sections are written; other keys already in the file stay as
                // they are.
                if (!Win32Api.Kernel32.WritePrivateProfileStringA(sectionName, keyName, section.Keys[keyName], fileName))
                    throw new Exception("ファイルが保存できません。");
            }
        }
        // Passing null for section, key and value flushes the cached profile data to the file.
        Win32Api.Kernel32.WritePrivateProfileStringA(null, null, null, fileName);
    }


    /// <summary>
    /// 文字列を区切り文字(NULL文字)で分割する
    /// </summary>
    /// <param name="bytes">バイト配列</param>
    /// <param name="length">バイト配列の長さ</param>
    /// <returns>分割された文字列</returns>
    private string[] SplitToStrings(byte[] bytes, uint length)
    {
        string str;
        try
        {
            // Encoding.Default is the system ANSI code page, which matches the ANSI API calls
            // above.
            str = System.Text.Encoding.Default.GetString(bytes, 0, (int)length);
        }
        catch
        {
            throw;
        }

        return str.Split('\0');
    }
}
