//  Microsoftの「ファイルプロパティを表示する」のダイアログを表示する

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace brarora
{
    [DesignerCategory("Code")]
    class FileProperties : Component
    {
        private readonly bool isSystemVistaOrLater;

        public FileProperties()
        {
            try
            {
                var osinfo = System.Environment.OSVersion;
                // If the version check throws, the flag stays false and the legacy path is used.
                this.isSystemVistaOrLater = (osinfo.Platform == PlatformID.Win32NT && osinfo.Version.Major >= 6);
            }
            catch
            {
            }
        }

        /// <summary>
        /// ダイアログを表示する
        /// </summary>
        /// <param name="fileNames">ファイル名</param>
        /// <returns>成功・失敗</returns>
        public bool Show(string[] fileNames)
        {
            return this.isSystemVistaOrLater ? ShowInVistaOrLater(fileNames) : ShowInLegacySystem(fileNames);
        }

        /// <summary>
        /// Builds a CIDA block. Example with ID lists of 20 and 30 bytes: count 2, parent offset
        /// 16, file offsets 20 and 40; the four zero bytes at offset 16 form the empty desktop
        /// list.
        /// </summary>
        private System.IO.MemoryStream GetIdList(System.Collections.Specialized.StringCollection fileNames)
        {
            var l = new List<byte[]>(fileNames.Count);

            foreach (var fileName in fileNames)
            {
                var pidl = Win32Api.Shell32.ILCreateFromPath(fileName);
                // Paths that cannot be resolved are skipped, so the count can be lower than
                // fileNames.Count.
                if (pidl == System.IntPtr.Zero) continue;
                
                int s = Win32Api.Shell32.ILGetSize(pidl);
                if (s <= 0) continue;
                        
                var sl = new byte[s];
                System.Runtime.InteropServices.Marshal.Copy(pidl, sl, 0, s);
                l.Add(sl);
                Win32Api.Shell32.ILFree(pidl);

                
            }

            // [CIDA][OFFSET][OFFSET][Desktop Item ID list @ OFFSET-1][File 1 IDList @ OFFSET-2]...[File N IDList @ OFFSET-N-1]
            
            var offset = 4 * (l.Count + 2);
            var s2 = new System.IO.MemoryStream();
            var w = new System.IO.BinaryWriter(s2);
            w.Write((UInt32)l.Count);
            w.Write((UInt32)offset);
            offset += 4;

            // オフセット
            foreach (var v in l)
            {
                w.Write((UInt32)offset);
                offset += v.Length;
            }
            // デスクトップフォルダは入れていないので空
            w.Write((UInt32)0); 

            // 各IDリスト本体
            foreach (var v in l)
            {
                w.Write(v);
            }

            return s2;
        }

        private bool ShowInLegacySystem(string[] fileNames)
        {
            Win32Api.SHELLEXECUTEINFO info;
            info = new Win32Api.SHELLEXECUTEINFO();
            info.cbSize = (uint)Marshal.SizeOf(info);
            info.fMask = Win32Api.SEE_MASK.INVOKEIDLIST;
            info.lpVerb = "properties";
            // Only the first file's properties are shown on this path.
            info.lpFile = fileNames[0];
            return Win32Api.Shell32.ShellExecuteEx(ref info) == 1;
        }

        private bool ShowInVistaOrLater(string[] fileNames)
        {
            try
            {
                var fileCollection = new StringCollection();
                fileCollection.AddRange(fileNames);

                var data = new DataObject();
                data.SetFileDropList(fileCollection);
                data.SetData("Preferred DropEffect", true, new System.IO.MemoryStream(new byte[] { 5, 0, 0, 0 }));
                data.SetData("Shell IDList Array", true, GetIdList(fileCollection));

                // A nonzero HRESULT is raised as an exception and caught below, so the method
                // returns false.
                if (0 != Win32Api.Shell32.SHMultiFileProperties(data, 0))
                {
                    throw new Win32Exception();
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

    }
}
