/*
 * Reads the LocalizedFileNames section of a folder's desktop.ini and maps each entry's file name
 * to a display string loaded from a resource library. The section name is matched ignoring case.
 * The result is null when the ini cannot be opened or lacks the section, and an empty dictionary
 * when no entry resolves.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace brarora {
	public static class Desktop {
		public static Dictionary<string, string> GetLocalizedFileNames(string path) {
			Dictionary<string, string> localizedNames = new Dictionary<string, string>();
			IniFile ini;
			try {
				ini = new IniFile(Path.Combine(path, "desktop.ini"));
			} catch {
				return null;
			}
			IniFile.Section section = null;
			foreach(string name in ini.Sections.Keys) {
				if(name.ToLower()=="localizedfilenames") {
					section = ini.Sections[name];
					break;
				}
			}
			if(section == null) {
				return null;
			}
			foreach(string name in section.Keys.Keys) {
				var value = section.Keys[name];
				if(string.IsNullOrEmpty(value)) {
					continue;
				}
				var targetNames = value.Split(',');
				uint resourceId;
				if (targetNames.Length >= 2 
					&& uint.TryParse(targetNames[1].Replace("-", ""), out resourceId)) {
					string localizedName = GetLibrary.LoadString(
						Environment.ExpandEnvironmentVariables(targetNames[0].Replace("@", string.Empty)),
						resourceId);
					// Entries whose lookup yields nothing are left out, so callers must expect
					// missing keys.
					if (!string.IsNullOrEmpty(localizedName)) {
						localizedNames[name] = localizedName;
					}
				}
			}
			return localizedNames;
		}

	}
}
