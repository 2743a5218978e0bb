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
}
