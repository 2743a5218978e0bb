using System;
using System.IO;

namespace brarora
{
	public class FileItem
	{
        public readonly string FullName = string.Empty;
        public readonly string Name = string.Empty;
        public readonly string DirectoryName = string.Empty;

        /// <summary>
        /// MinValue means unset; the directory constructor never sets LastAccessTime, so it stays
        /// MinValue for folders.
        /// </summary>
        public readonly DateTime CreationTime = DateTime.MinValue;
        public readonly DateTime LastWriteTime = DateTime.MinValue;
        public readonly DateTime LastAccessTime = DateTime.MinValue;

        public readonly string Extension = string.Empty;
        public readonly long Length;

        public readonly IconType Icon = IconType.Blank;


        public FileItem(DirectoryInfo info)
        {
            this.FullName = info.FullName;
            this.Name = info.Name;
            // Parent is null for a root directory, so this constructor needs a path below a root.
            this.DirectoryName = info.Parent.FullName;
            this.CreationTime = info.CreationTime;
            this.LastWriteTime = info.LastWriteTime;
            this.Extension = info.Extension;
            this.Length = 0;
            this.Icon = IconType.Folder;

        }
        public FileItem(FileInfo info)
        {
            this.FullName = info.FullName;
            this.Name = info.Name;
            this.DirectoryName = info.DirectoryName;
            this.CreationTime = info.CreationTime;
            this.LastWriteTime = info.LastWriteTime;
            this.LastAccessTime = info.LastAccessTime;
            this.Extension = info.Extension;
            this.Length = info.Length;

            // The extension is compared in lowercase; unlisted extensions keep the Blank icon.
            switch (this.Extension.ToLower())
            {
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
        /// <summary>
        /// An existing directory is checked first. Any other path is treated as a file, and reading
        /// Length throws FileNotFoundException when no such file exists.
        /// </summary>
        public static FileItem FromPath(string path)
        {
            try
            {
                var dir = new System.IO.DirectoryInfo(path);
                if (dir.Exists) return new FileItem(dir);
                return new FileItem(new System.IO.FileInfo(path));
            }
            catch
            {
                throw;
            }
        }
    }
}
