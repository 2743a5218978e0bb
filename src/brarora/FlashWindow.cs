/*
 * Flashes a window's caption and taskbar button through FlashWindowEx, count times at the given
 * interval, and keeps flashing until the window comes to the foreground.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
namespace brarora {
	public static class FlashWindow {

		public static void Flash(IntPtr handle, uint count = uint.MaxValue, uint timeout = 0) {
			Win32Api.FLASHWINFO winfo = new Win32Api.FLASHWINFO();
			// FlashWindowEx checks cbSize against the structure's size, so it must hold the
			// marshalled size.
			winfo.cbSize = Convert.ToUInt32(Marshal.SizeOf(winfo));
			winfo.hwnd = handle;
			winfo.dwFlags = Win32Api.FLASHW.ALL |
							Win32Api.FLASHW.TIMERNOFG;
			winfo.uCount = count;
			// A timeout of 0 makes the system use the cursor blink rate.
			winfo.dwTimeout = timeout;

			Win32Api.User32.FlashWindowEx(ref winfo);
		}

	}
}
