using System;
using System.Runtime.InteropServices;

namespace brarora
{
	public static class FlashWindow
	{
		public static void Flash(IntPtr handle, UInt32 count, UInt32 timeout)
		{
            Win32Api.FLASHWINFO fInfo = default(Win32Api.FLASHWINFO);
			// FlashWindowEx checks cbSize against the struct size, so it must be set before the
			// call or the request is rejected.
			fInfo.cbSize = Convert.ToUInt32(Marshal.SizeOf(fInfo));
			fInfo.hwnd = handle;
			// TIMERNOFG keeps flashing until the window reaches the foreground.
			fInfo.dwFlags = Win32Api.FLASHW.TRAY | Win32Api.FLASHW.TIMERNOFG | Win32Api.FLASHW.CAPTION | Win32Api.FLASHW.ALL;
			fInfo.uCount = count;
			fInfo.dwTimeout = timeout;
			Win32Api.User32.FlashWindowEx(ref fInfo);
		}
	}
}
