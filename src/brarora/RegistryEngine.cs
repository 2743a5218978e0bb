/*
 * Writes or removes the registry entries that add this program to the Explorer context menu and
 * open .brarora files with it. SetShellContextMenu works under HKEY_CLASSES_ROOT on each key path
 * in Constants.ContextMenuRegistries. Registering deletes each existing tree before writing it
 * again, so stale values do not survive. Removing deletes those trees and the two file-association
 * keys. Writing there usually needs administrator rights, so failures reach the caller as
 * SecurityException or UnauthorizedAccessException.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace brarora {
    /// <summary>
    /// 実行ファイルを、レジストリに登録・削除します。
    /// </summary>
    public static class RegistryEngine {
        /// <summary>
        /// 実行ファイルを、レジストリに登録・削除します。
        /// </summary>
        /// <param name="executablePath">実行ファイルのパス。</param>
        /// <param name="release">レジストリから削除するかどうか。</param> 
        /// <exception cref="System.Security.SecurityException">書き込み権限がない場合。</exception> 
        /// <exception cref="UnauthorizedAccessException">書き込み権限がない場合。</exception>
        public static void SetShellContextMenu(string executablePath, bool release = false) {
            string[] registries = Constants.ContextMenuRegistries;
            try {
                RegistryKey classesRoot = Registry.ClassesRoot;
                if (release == true) {
                    foreach (string registry in registries) {
                        // Removal goes through the helper below, which opens each listed key for
                        // writing and passes true, so a missing subtree raises an exception
                        // instead of being ignored.
                        DeleteSubKeyTree(classesRoot, registry, true);
                    }
                    // The .brarora association is removed quietly even when it is not there.
                    classesRoot.DeleteSubKeyTree(".brarora", false);
                    classesRoot.DeleteSubKeyTree("brarora_auto_file", false);
                }
                else {
                    // The executable path is quoted so that a path with spaces stays one argument.
                    // The same quoted string is used as the menu icon and as the start of every
                    // command line written below.
                    string icon = "\"" + executablePath + "\"";
                    foreach (string registry in registries) {
                        // The key is deleted first, with false so that an absent key is no error,
                        // which makes registering again start from an empty key.
                        classesRoot.DeleteSubKeyTree(registry, false);
                        using (RegistryKey key = classesRoot.CreateSubKey(
                           registry, RegistryKeyPermissionCheck.ReadWriteSubTree)) {
                            key.SetValue(string.Empty, "PFFSで検索");
                            key.SetValue("Icon", icon ?? "", RegistryValueKind.String);
                            using (RegistryKey subKey = key.CreateSubKey("command")) {
                                string command;
                                string lowerRegistry = registry.ToLower();
                                // The placeholder depends on the kind of key: %1 is the clicked
                                // folder, %V is the folder whose background was clicked, and a
                                // drive gets %1 unquoted. For a folder the result is, for example,
                                // "C:\Tools\brarora.exe" "%1".
                                if (lowerRegistry.StartsWith("directory\\shell") == true) {
                                    command = icon + " \"%1\"";
                                }
                                else if (lowerRegistry.StartsWith("directory\\background\\shell") == true) {
                                    command = icon + " \"%V\"";
                                }
                                else if (lowerRegistry.StartsWith("drive\\shell") == true) {
                                    command = icon + " %1";
                                }
                                else {
                                    // A path with none of these prefixes keeps its menu text and
                                    // icon, but its command subkey is left without a default
                                    // value.
                                    continue;
                                }
                                subKey.SetValue(string.Empty, command, RegistryValueKind.String);
                            }
                        }
                    }
                    // .brarora files are tied to the brarora_auto_file type, whose open command passes
                    // the file to this program.
                    classesRoot.DeleteSubKeyTree(".brarora", false);
                    // The extension key gets the type name as its default value, which ties
                    // .brarora files to the brarora_auto_file key created next.
                    using (RegistryKey braroraKey = classesRoot.CreateSubKey(
                        ".brarora", RegistryKeyPermissionCheck.ReadWriteSubTree)) {
                        braroraKey.SetValue(string.Empty, "brarora_auto_file", RegistryValueKind.String);
                    }
                    classesRoot.DeleteSubKeyTree("brarora_auto_file", false);
                    // The trailing backslash still yields the nested shell\open\command key, whose
                    // default value runs the program with the quoted file path.
                    using (RegistryKey braroraAutoFileKey = classesRoot.CreateSubKey(
                        "brarora_auto_file\\shell\\open\\command\\",
                        RegistryKeyPermissionCheck.ReadWriteSubTree)) {
                        braroraAutoFileKey.SetValue(string.Empty, icon + " \"%1\"", RegistryValueKind.String);
                    }
                }
            }
            catch {
                // Registry exceptions are rethrown unchanged, so Program.Main can turn them into
                // its exit codes.
                throw;
            }
        }

        /// <summary>
        /// Opens the named key under the parent with read-write access to its subtree and deletes
        /// that subtree; the flag decides whether a missing subtree throws.
        /// </summary>
        private static void DeleteSubKeyTree(
            RegistryKey parentKey,
            string keyName,
            bool throwOnMissingValue) {
            using (RegistryKey key = parentKey.OpenSubKey(
                keyName,
                RegistryKeyPermissionCheck.ReadWriteSubTree)) {
                key.DeleteSubKeyTree(string.Empty, throwOnMissingValue);
            }
        }
    }
}
