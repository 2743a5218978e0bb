namespace Win32Api
{
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Bit flags for LoadLibraryEx, combined with |. The values mirror the Win32 constants and must
    /// not change.
    /// </summary>
    public enum LoadLibraryExFlags : uint
    {
        // Fields
        DONT_RESOLVE_DLL_REFERENCES = 1,
        LOAD_IGNORE_CODE_AUTHZ_LEVEL = 0x10,
        LOAD_LIBRARY_AS_DATAFILE = 2,
        LOAD_LIBRARY_AS_DATAFILE_EXCLUSIVE = 0x40,
        LOAD_LIBRARY_AS_IMAGE_RESOURCE = 0x20,
        LOAD_LIBRARY_REQUIRE_SIGNED_TARGET = 0x80,
        LOAD_LIBRARY_SEARCH_APPLICATION_DIR = 0x200,
        LOAD_LIBRARY_SEARCH_DEFAULT_DIRS = 0x1000,
        LOAD_LIBRARY_SEARCH_DLL_LOAD_DIR = 0x100,
        LOAD_LIBRARY_SEARCH_SYSTEM32 = 0x800,
        LOAD_LIBRARY_SEARCH_USER_DIRS = 0x400,
        LOAD_WITH_ALTERED_SEARCH_PATH = 8
    }

    /// <summary>
    /// 12 contains the IDLIST bit 4, so INVOKEIDLIST already implies an item ID list.
    /// </summary>
    public enum SEE_MASK : uint
    {
        // Fields
        INVOKEIDLIST = 12,
        IDLIST = 4
    }

    /// <summary>
    /// Field order must match the native rectangle layout.
    /// </summary>
    public struct RECT
    {
        private int left;
        private int top;
        private int right;
        private int bottom;
    }
    /// <summary>
    /// SHFILEOPSTRUCT の wFunc に渡す操作の種類です。
    /// </summary>
    public enum FO : uint
    {
        MOVE = 1,
        COPY = 2,
        DELETE = 3
    }

    /// <summary>
    /// SHFILEOPSTRUCT の fFlags です。Windows では WORD なので ushort にしています。
    /// </summary>
    [System.Flags]
    public enum FILEOP_FLAGS : ushort
    {
        FOF_SILENT = 0x4,
        FOF_RENAMEONCOLLISION = 0x8,
        FOF_WANTMAPPINGHANDLE = 0x20,
        FOF_ALLOWUNDO = 0x40
    }

    /// <summary>
    /// FLASHWINFO の dwFlags です。ALL は CAPTION と TRAY、TIMERNOFG はウィンドウが前面に来るまで点滅させます。
    /// </summary>
    [System.Flags]
    public enum FLASHW : uint
    {
        ALL = 3,
        TIMERNOFG = 0xC
    }

    /// <summary>
    /// IFileDialog.SetOptions に渡すオプションです。
    /// </summary>
    [System.Flags]
    public enum FILEOPENDIALOGOPTIONS : uint
    {
        FOS_PICKFOLDERS = 0x20
    }

    /// <summary>
    /// THUMBBUTTON の Flags です。
    /// </summary>
    [System.Flags]
    public enum THUMBBUTTONFLAGS
    {
        THBF_ENABLED = 0,
        THBF_DISABLED = 1,
        THBF_DISMISSONCLICK = 2,
        THBF_NOBACKGROUND = 4,
        THBF_HIDDEN = 8,
        THBF_NONINTERACTIVE = 0x10
    }
}
