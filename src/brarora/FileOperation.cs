/*
 * Runs copy, delete and move through the shell's SHFileOperation and reports success when the
 * return code is zero. Operate builds a double-null-terminated source list, passes the destination
 * and flags, and, when the shell returns a name-mapping handle, reads the first mapping's new path
 * and then frees the mappings. Copy and Delete discard that name, while Move requests it with
 * FOF_WANTMAPPINGHANDLE so that a renamed target can be reported.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.ComponentModel;
namespace brarora {
	/// <summary>
	/// Shell APIを使ったファイル操作
	/// </summary>
	[DesignerCategory("Code")]
	public class FileOperation : Component {
		public bool Copy(string[] fileNames, string receivePath, IntPtr handle) {
			string _;
			return Operate(Win32Api.FO.COPY, fileNames, receivePath,
				Win32Api.FILEOP_FLAGS.FOF_ALLOWUNDO, handle, out _);
		}
		/// <summary>
		/// With FOF_ALLOWUNDO a shell delete goes to the Recycle Bin; without it, no flags are
		/// passed and the shell's default prompts apply.
		/// </summary>
		public bool Delete(string[] fileNames, bool allowUndo, IntPtr handle) {
			string newFileName;
			return Operate(Win32Api.FO.DELETE, fileNames, null,
				allowUndo ? Win32Api.FILEOP_FLAGS.FOF_ALLOWUNDO : 0, handle, out newFileName);
		}
		/// <summary>
		/// Handles one file only. With renameOnCollision the shell renames the moved file instead
		/// of colliding, and the mapping handle then yields that new name.
		/// </summary>
		public bool Move(string fileName, string receivePath, bool silent, bool renameOnCollision, IntPtr handle, out string newFileName) {
			var flags = Win32Api.FILEOP_FLAGS.FOF_WANTMAPPINGHANDLE | Win32Api.FILEOP_FLAGS.FOF_ALLOWUNDO;
			if (silent) {
				flags |= Win32Api.FILEOP_FLAGS.FOF_SILENT;
			}
			if (renameOnCollision) {
				flags |= Win32Api.FILEOP_FLAGS.FOF_RENAMEONCOLLISION;
			}
			return Operate(Win32Api.FO.MOVE, new string[] { fileName }, receivePath,
				flags, handle, out newFileName);
		}
		private bool Operate(Win32Api.FO func, string[] fileNames, string pTo, Win32Api.FILEOP_FLAGS flags,
			IntPtr handle, out string newFileName) {
			Win32Api.SHFILEOPSTRUCT shFileOpStruct = new Win32Api.SHFILEOPSTRUCT() {
				hwnd = handle,
				pFrom = string.Empty,
				wFunc = func
			};
			foreach (string fileName in fileNames) {
				// Each path is terminated by its own null character; for {"a","b"} the list
				// becomes "a\0b\0\0".
				shFileOpStruct.pFrom += fileName + "\0";
			}
			shFileOpStruct.pFrom += "\0";//ending with \0\0
			//optional
			shFileOpStruct.pTo = pTo;
			shFileOpStruct.fFlags = flags;
			shFileOpStruct.fAnyOperationsAborted = false;
			shFileOpStruct.hNameMappings = IntPtr.Zero;
			shFileOpStruct.lpszProgressTitle = string.Empty;

			int result = Win32Api.Shell32.SHFileOperation(ref shFileOpStruct);
			bool success = result == 0;
			newFileName = null;
			// With no mapping handle, nothing was renamed, and newFileName falls back to the
			// destination exactly as passed.
			if (shFileOpStruct.hNameMappings == IntPtr.Zero) {
				newFileName = pTo;
				return success;
			}
			//Get new filename
			var mappings = (HANDLETOMAPPINGS)Marshal.PtrToStructure(shFileOpStruct.hNameMappings, typeof(HANDLETOMAPPINGS));
			try {
				// A zero count leaves newFileName null.
				if (mappings.uNumberOfMappings < 1) {
					return success;
				}
				var mapping = (Win32Api.SHNAMEMAPPING)Marshal.PtrToStructure(mappings.lpSHNameMapping, typeof(Win32Api.SHNAMEMAPPING));
				newFileName = mapping.pszNewPath;
			} finally {
				// Runs on every path after the handle was obtained, including the early return for
				// a zero count.
				Win32Api.Shell32.SHFreeNameMappings(shFileOpStruct.hNameMappings);
			}
			return success;
		}
		/// <summary>
		/// The layout must match the header the shell places at hNameMappings: the count first,
		/// then the array pointer.
		/// </summary>
		private struct HANDLETOMAPPINGS {
			public UInt32 uNumberOfMappings;
			public IntPtr lpSHNameMapping;
		}
	}
}
