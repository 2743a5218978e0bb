using System;
using System.Collections.Generic;

namespace brarora
{
    public static class Desktop
    {
        /// <summary>
        /// デスクトップから指定したファイルの表示名を取得する
        /// </summary>
        /// <param name="path">ディレクトリパス</param>
        public static Dictionary<string, string> GetLocalizedFileNames(string path)
        {
            //特記事項
            // 1) リソースIDは16進数ならば、何故か指定できなかった
            // 2) 動的リンクライブラリのロードでは、アセンブリなどと同じ、環境変数指定（%~%）は自動で認識されなかった。
            //    Environment.ExpandEnvironmentVariables()または、
            //    SHGetFolderPath()によりディレクトリパスを取得しておかなければならない。


            var rs = new Dictionary<string, string>();
            IniFile desktopini;
            try
            {
                desktopini = new IniFile(System.IO.Path.Combine(path, "desktop.ini"));
            }
            catch
            {
                // A missing or unreadable desktop.ini yields null, not an empty dictionary.
                return null;
            }

            IniFile.Section section = null;
            foreach (var s in desktopini.Sections.Keys)
            {
                // Compared in lowercase because the Sections dictionary is case-sensitive.
                if (s.ToLower() == "localizedfilenames")
                {
                    section = desktopini.Sections[s];
                    break;
                }
            }
            if (section == null)
            {
                return null;
            }

            foreach (var keyName in section.Keys.Keys)
            {
                var value = section.Keys[keyName];
                if (!string.IsNullOrEmpty(value))
                {
                    var values = value.Split(',');
                    uint resNo;
                    // Example: "@%SystemRoot%\x.dll,-123" loads string 123 from the expanded DLL
                    // path. An ID that does not parse as a decimal number is skipped.
                    if (values.Length >= 2 && uint.TryParse(values[1].Replace("-" ,""), out resNo))
                    {
                        var s = brarora.GetLibrary.LoadString(Environment.ExpandEnvironmentVariables(values[0].Replace("@", string.Empty)), resNo);
                        if (!string.IsNullOrEmpty(s))
                        {
                            rs[keyName] = s;
                        } 
                    }
                }
            }

            // Empty when no entry resolves to a non-empty string.
            return rs;
        }

    }
}
