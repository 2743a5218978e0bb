/*
 * Reads and writes INI files through the Win32 profile-string functions, holding them in memory as
 * a dictionary of sections that each map key names to values. Load first asks for all section
 * names, then each section's key names, then each key's value, reusing one buffer for every call.
 * Each byte result is decoded with the system default code page and split on null characters. Save
 * writes every key back one at a time and finally calls the write function with all nulls, which
 * flushes the system's cached copy of the file.
 */
using System;
using System.Collections.Generic;
using System.Text;

public class IniFile {
  public readonly Dictionary<string, Section> Sections;
  private const string lpDefault = "default";

  public IniFile() {
    Sections= new Dictionary<string, Section>();
  }

  public IniFile(string fileName) : this() {
    try {
      Load(fileName);
    } catch {
      throw;
    }
  }

  // iniファイルを読み込む
  public void Load(string fileName) {
    byte[] buffer= new byte[1024];
    uint result= Win32Api.Kernel32.GetPrivateProfileStringA(null, null, lpDefault,
                buffer, (uint)buffer.Length, fileName);

    // 失敗、または内容が何もない場合は例外とする
    if (result < 2) throw new Exception("ファイルが開けません。");
		
		string[] sectionNames;
		
    try {
      sectionNames= SplitToStrings(buffer, result);
    } catch {
			throw;
		}

    // Sections is emptied only after the section names have been read, so a Load that fails to
    // open the file leaves the previous contents in place.
    Sections.Clear();

    foreach (string sectionName in sectionNames) {
      Array.Clear(buffer, 0, buffer.Length);
      result= Win32Api.Kernel32.GetPrivateProfileStringA(sectionName, null, lpDefault,
                buffer, (uint)buffer.Length, fileName);
      string[] keyNames;
      
      try {
        keyNames= SplitToStrings(buffer, result);
      } catch {
				throw;
			}

      Section section= new Section();
      foreach (string keyName in keyNames) {
        Array.Clear(buffer, 0, buffer.Length);
        result= 
          Win32Api.Kernel32.GetPrivateProfileStringA(sectionName, keyName, lpDefault,
            buffer, (uint)buffer.Length, fileName);
        
        try {
          string[] keyValues= SplitToStrings(buffer, result);
          // Only the text before the first null is kept as the value, and an empty split gives an
          // empty string.
          section.Keys[keyName]= (keyValues.Length > 0)? keyValues[0]: String.Empty;
        } catch {
					throw;
				}
      }
      Sections[sectionName]= section;
    }
  }

  // iniファイルに書込む
  public void Save(string fileName) {
    // Keys are only added or overwritten; entries in the file that have no counterpart in Sections
    // stay untouched.
    foreach (string sectionName in Sections.Keys) {
      Section section= Sections[sectionName];
      foreach (string keyName in section.Keys.Keys) {
        if (! Win32Api.Kernel32.WritePrivateProfileStringA(sectionName, keyName,
                                  section.Keys[keyName], fileName)) {
          throw new Exception("ファイルが保存できません。");
        }
      }
    }
    Win32Api.Kernel32.WritePrivateProfileStringA(null, null, null, fileName);
  }

  /// <summary>
  /// \0区切りのbyte配列を文字列配列に変換する。
  /// </summary>
  /// <param name="bytes">変換対象のbytes</param>
  /// <param name="length">有効なbyteの長さ</param>
  /// <returns>文字配列</returns>
  private string[] SplitToStrings(byte[] bytes, uint length) {
    string resultString;
    
    try {
      resultString = Encoding.Default.GetString(bytes, 0, (int)length);
    } catch {
			throw;
		}

    // A list ends in a null that the length counts, so empty entries are dropped.
    return resultString.Split(new char[] { '\0' }, StringSplitOptions.RemoveEmptyEntries);
  }

  public class Section {
    public readonly Dictionary<string, string> Keys;

    public Section() {
      Keys= new Dictionary<string, string>();
    }
  }
}
