using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace brarora
{
	/// <summary>
	/// SHFileOperationのラッパー
	/// </summary>
    [DesignerCategory("Code")]
	public class FileOperation : Component
	{
		public bool Copy(string[] fileNames, string receivePath, IntPtr handle)
		{
		    string newFileName;
		    return this.Operate(Win32Api.FO.COPY, fileNames, receivePath
                , Win32Api.FILEOP_FLAGS.FOF_ALLOWUNDO, handle, out newFileName);
		}

		public bool Delete(string[] fileNames, bool allowUndo, IntPtr handle)
		{
            string newFileName;
			// With FOF_ALLOWUNDO, deleted items go to the Recycle Bin.
			return this.Operate(Win32Api.FO.DELETE, fileNames, null
                , allowUndo ? Win32Api.FILEOP_FLAGS.FOF_ALLOWUNDO : 0, handle, out newFileName);
		}

        public bool Move(string fileName, string receivePath, bool silent, bool renameOnCollision, IntPtr handle, out string newFileName)
        {
            // FOF_WANTMAPPINGHANDLE makes the shell return name mappings when a file is renamed on
            // collision; they supply the new name.
            var flags = Win32Api.FILEOP_FLAGS.FOF_WANTMAPPINGHANDLE | Win32Api.FILEOP_FLAGS.FOF_ALLOWUNDO;
            if(silent)
            {
                flags |= Win32Api.FILEOP_FLAGS.FOF_SILENT;
            }
            if (renameOnCollision)
            {
                flags |= Win32Api.FILEOP_FLAGS.FOF_RENAMEONCOLLISION;
            }
            return this.Operate(Win32Api.FO.MOVE, new string[] { fileName }, receivePath, flags, handle, out newFileName);
        }

		private bool Operate(Win32Api.FO func, string[] fileNames, string pTo, Win32Api.FILEOP_FLAGS flags, IntPtr handle, out string newFileName)
		{
			var info = new Win32Api.SHFILEOPSTRUCT
			{
				hwnd = handle,
				pFrom = string.Empty,
				wFunc = func
			};
			
			foreach (var fileName in fileNames)
			{
                // pFrom is a list of null-terminated names closed by an extra null: {"a","b"}
                // gives "a\0b\0\0".
                info.pFrom += fileName + "\0";
			}
			info.pFrom += "\0";
			info.pTo = pTo;
			info.fFlags = flags;
			info.fAnyOperationsAborted = false;
			info.hNameMappings = System.IntPtr.Zero;															// HANDLETOMAPPINGS
			info.lpszProgressTitle = string.Empty;

		    var result = (Win32Api.Shell32.SHFileOperation(ref info) == 0);

            newFileName = null;
            // Without mappings, the reported name is the target path pTo, not a full file path.
            if(info.hNameMappings == System.IntPtr.Zero)
		    {
                newFileName = pTo;
                return result;
            }

            var map = (HANDLETOMAPPINGS)System.Runtime.InteropServices.Marshal.PtrToStructure(info.hNameMappings, typeof(HANDLETOMAPPINGS));
            try
            {
                if (map.uNumberOfMappings < 1)
                {
                    return result;
                }
                // Only the first mapping is read; Move always passes a single file.
                Win32Api.SHNAMEMAPPING nameMap = (Win32Api.SHNAMEMAPPING)System.Runtime.InteropServices.Marshal.PtrToStructure(map.lpSHNameMapping, typeof(Win32Api.SHNAMEMAPPING));
                newFileName = nameMap.pszNewPath;
            }
            finally
            {
                // The mapping handle is freed even if reading it throws.
                Win32Api.Shell32.SHFreeNameMappings(info.hNameMappings);
            }

            return result;
		}

        /// <summary>
        /// Header of the returned mapping handle: a count, then a pointer to the first
        /// SHNAMEMAPPING.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private struct HANDLETOMAPPINGS
        {
            public uint uNumberOfMappings;
            public System.IntPtr lpSHNameMapping;
        }
	}
}
