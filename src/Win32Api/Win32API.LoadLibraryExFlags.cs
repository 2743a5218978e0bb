namespace Win32API
{
    /// <summary>
    /// Flags passed as dwFlags to LoadLibraryEx. Every member is a single bit, so values may be
    /// OR-ed together; the uint base type matches the native DWORD. Note that
    /// LOAD_LIBRARY_SEARCH_APPLICATION_DIR (0x200) sits between USER_DIRS (0x400) and SYSTEM32
    /// (0x800) in value even though it is listed after them, and LOAD_LIBRARY_SEARCH_DEFAULT_DIRS
    /// is its own bit, 0x1000, not the numeric OR of the three search flags it stands for. Code
    /// that tests bits must use these constants instead of rebuilding the combination by hand.
    /// </summary>
    public enum LoadLibraryExFlags : uint
    {
        /// <summary>
        /// If this value is used, and the executable module is a DLL, the system does not call DllMain for process and thread initialization and termination.
        /// Also, the system does not load additional executable modules that are referenced by the specified module.
        /// If this value is used and the executable module is a .exe file, the function fails.
        /// calling GetLastError returns ERROR_BAD_EXE_FORMAT.
        /// Do not use this value; it is provided only for backwards compatibility.
        /// If you are planning to access only data or resources in the DLL, use LOAD_LIBRARY_AS_DATAFILE or LOAD_LIBRARY_AS_IMAGE_RESOURCE or both.
        /// </summary>
        DONT_RESOLVE_DLL_REFERENCES = 0x00000001, // 0b0000 | 0b0000 | 0b0000 | 0b0001 ... DO NOT USE

        /// <summary>
        /// If this value is used, the system maps the file into the calling process's virtual address space as if it were a data file.
        /// Nothing is done to execute or prepare to execute the mapped file.Therefore, you cannot call functions like GetModuleFileName, GetModuleHandle or GetProcAddress with this DLL. 
        /// Using this value causes writes to read-only memory to raise an access violation.
        /// Use this flag when you want to load a DLL only to extract messages or resources from it.
        /// </summary>
        LOAD_LIBRARY_AS_DATAFILE = 0x00000002, // 0b0000 | 0b0000 | 0b0000 | 0b0010

        /// <summary>
        /// If this value is used and lpFileName specifies an absolute path, the system uses the alternate file search strategy discussed in the Remarks section to find associated executable modules that the specified module causes to be loaded.
        /// If this value is used and lpFileName specifies a relative path, the behavior is undefined.
        /// If this value is not used, or if lpFileName does not specify a path, the system uses the standard search strategy discussed in the Remarks section to find associated executable modules that the specified module causes to be loaded.
        /// </summary>
        LOAD_WITH_ALTERED_SEARCH_PATH = 0x00000008, // 0b0000 | 0b0000 | 0b0000 | 0b1000

        /// <summary>
        /// If this value is used, the system does not check AppLocker rules or apply Software Restriction Policies for the DLL.
        /// </summary>
        LOAD_IGNORE_CODE_AUTHZ_LEVEL = 0x00000010, // 0b0000 | 0b0000 | 0b0001 | 0b0000 ...

        /// <summary>
        /// If this value is used, the system maps the file into the process's virtual address space as an image file.
        /// However, the loader does not load the static imports or perform the other usual initialization steps.
        /// Use this flag when you want to load a DLL only to extract messages or resources from it.
        /// Unless the application depends on the file having the in-memory layout of an image,
        /// this value should be used with either LOAD_LIBRARY_AS_DATAFILE or the LOAD_LIBRARY_AS_DATAFILE_EXCLUSIVE flag.
        /// </summary>
        LOAD_LIBRARY_AS_IMAGE_RESOURCE = 0x00000020, // 0b0000 | 0b0000 | 0b0010 | 0b0000 ...

        /// <summary>
        /// Similar to LOAD_LIBRARY_AS_DATAFILE, except that the DLL file is opened with exclusive write access for the calling process.
        /// Other processes cannot open the DLL file for write access while it is in use.
        /// However, the DLL can still be opened by other processes.
        ///
        /// LOAD_LIBRARY_AS_DATAFILE and LOAD_LIBRARY_AS_DATAFILE_EXCLUSIVE are interchangeable.
        /// </summary>
        LOAD_LIBRARY_AS_DATAFILE_EXCLUSIVE = 0x00000040, // 0b0000 | 0b0000 | 0b0100 | 0b0000 ...

        /// <summary>
        /// If this value is used, the specified module can only be loaded if the image has been signed using a certificate
        /// which has a chain that leads to an authority that is trusted by the operating system.
        /// In addition, the module and all dependencies of the module should pass the chain revocation check.
        /// Certificate signing is a mechanism to detect tampering.
        /// </summary>
        LOAD_LIBRARY_REQUIRE_SIGNED_TARGET = 0x00000080, // 0b0000 | 0b0000 | 0b1000 | 0b0000 ...

        /// <summary>
        /// If this value is used, the directory that contains the DLL is temporarily added to the beginning of the list of directories that are searched for the DLL's dependencies.
        /// For complete details, see SetDllDirectory. The name specified by the lpFileName parameter must be fully qualified.
        /// </summary>
        LOAD_LIBRARY_SEARCH_DLL_LOAD_DIR = 0x00000100,

        /// <summary>
        /// If this value is used, directories added using the AddDllDirectory function and/or the SetDllDirectory function 
        /// are searched for the DLL and its dependencies.
        /// </summary>
        LOAD_LIBRARY_SEARCH_USER_DIRS = 0x00000400,

        /// <summary>
        /// If this value is used, %windows%\system32 is searched for the DLL and its dependencies.
        /// </summary>
        LOAD_LIBRARY_SEARCH_SYSTEM32 = 0x00000800,

        /// <summary>
        /// If this value is used, the application's installation directory is searched for the DLL and its dependencies.
        /// Directories in the standard search path are not searched. This value cannot be combined with LOAD_WITH_ALTERED_SEARCH_PATH.
        /// </summary>
        LOAD_LIBRARY_SEARCH_APPLICATION_DIR = 0x00000200,

        /// <summary>
        /// This value is a combination of LOAD_LIBRARY_SEARCH_APPLICATION_DIR, LOAD_LIBRARY_SEARCH_SYSTEM32 and LOAD_LIBRARY_SEARCH_USER_DIRS.
        /// Directories in the standard search path are not searched.
        /// </summary>
        LOAD_LIBRARY_SEARCH_DEFAULT_DIRS = 0x00001000,
    } // end of enum LoadLibraryExFlags
}
