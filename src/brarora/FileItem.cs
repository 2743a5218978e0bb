/*
 * Snapshots a file's or directory's path, times and size once, at construction, from FileInfo or
 * DirectoryInfo. FromPath picks the directory form when a directory exists at the path, and the
 * file form otherwise.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace brarora {
	public class FileItem {
		public readonly string FullName = string.Empty;
		public readonly string Name = string.Empty;
		public readonly string DirectoryName = string.Empty;
		public readonly DateTime CreationTime = DateTime.MinValue;
		public readonly DateTime LastWriteTime = DateTime.MinValue;
		public readonly DateTime LastAccessTime = DateTime.MinValue;
		public readonly string Extension = string.Empty;
		public readonly bool IsDirectory;
		public readonly long Length;
		public readonly IconType Icon = IconType.Blank;
		/// <summary>
		/// For directories, Length is 0, and LastAccessTime and Extension keep their defaults of
		/// MinValue and empty.
		/// </summary>
		public FileItem(DirectoryInfo info) {
			FullName = info.FullName;
			Name = info.Name;
			// Parent is null for a root directory, which keeps the empty DirectoryName.
			DirectoryName = info.Parent != null ? info.Parent.FullName : string.Empty;
			CreationTime = info.CreationTime;
			LastWriteTime = info.LastWriteTime;
			IsDirectory = true;
			Icon = IconType.Folder;
			Length = 0;
		}
		public FileItem(FileInfo info) {
			this.FullName = info.FullName;
			this.Name = info.Name;
			this.DirectoryName = info.DirectoryName;

			this.CreationTime = info.CreationTime;
			this.LastWriteTime = info.LastWriteTime;
			this.LastAccessTime = info.LastAccessTime;
			// Lowercased so that extension comparisons ignore case; ".TXT" becomes ".txt".
			this.Extension = info.Extension.ToLower();
			// FileInfo.Length throws when the file does not exist, so a path that is neither
			// directory nor file fails here.
			this.Length = info.Length;

			// The extension is compared in lowercase; unlisted extensions keep the Blank icon.
			switch (this.Extension) {
				case ".com":
				case ".exe":
					this.Icon = IconType.Application;
					break;
				case ".doc":
				case ".txt":
					this.Icon = IconType.Text;
					break;
				case ".bmp":
				case ".gif":
				case ".jpg":
				case ".png":
				case ".jpeg":
					this.Icon = IconType.Image;
					break;
			}
		}
		public static FileItem FromPath(string path) {
			try {
				DirectoryInfo dirInfo = new DirectoryInfo(path);
				if (dirInfo.Exists) {
					return new FileItem(dirInfo);
				} else {
					return new FileItem(new FileInfo(path));
				}
			} catch {
				throw;
			}
		}
	}
}
