namespace Win32Api
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
    public struct THUMBBUTTON
    {
        internal const int Clicked = 0x1800;
        [MarshalAs(UnmanagedType.U4)]
        internal THUMBBUTTONMASK Mask;
        internal uint Id;
        internal uint Bitmap;
        internal IntPtr Icon;
        /// <summary>
        /// Inlined as a fixed 260-character buffer; longer text is cut to fit along with its
        /// terminator.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=260)]
        internal string Tip;
        [MarshalAs(UnmanagedType.U4)]
        internal THUMBBUTTONFLAGS Flags;
    }

    public enum THUMBBUTTONMASK
    {
        THB_BITMAP = 1,
        THB_ICON = 2,
        THB_TOOLTIP = 4,
        THB_FLAGS = 8
    }

    /// <summary>
    /// Taskbar progress states; NOPROGRESS is zero and clears the indicator.
    /// </summary>
    public enum TBPFLAG
    {
        TBPF_NOPROGRESS = 0,
        TBPF_INDETERMINATE = 1,
        TBPF_NORMAL = 2,
        TBPF_ERROR = 4,
        TBPF_PAUSED = 8
    }
}
