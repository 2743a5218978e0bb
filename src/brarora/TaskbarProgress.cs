/*
 * Shows the search progress on the window's taskbar button through the shell's ITaskbarList3,
 * which exists from Windows 7 on. Elsewhere (older Windows, or Mono on Linux, where the platform
 * is Unix) there is no such taskbar and every call does nothing.
 */
using System;
using Win32Api;

namespace brarora {
	public class TaskbarProgress {
		public enum TaskbarProgressFlags {
			NoProgress = TBPFLAG.TBPF_NOPROGRESS,
			Indeterminate = TBPFLAG.TBPF_INDETERMINATE,
			Normal = TBPFLAG.TBPF_NORMAL,
			Error = TBPFLAG.TBPF_ERROR,
			Paused = TBPFLAG.TBPF_PAUSED
		}

		private readonly IntPtr handle;
		private readonly ITaskbarList3 taskbarList;

		public TaskbarProgress(IntPtr handle) {
			this.handle = handle;
			OperatingSystem os = Environment.OSVersion;
			if (os.Platform != PlatformID.Win32NT || os.Version < new Version(6, 1)) {
				return;
			}
			try {
				taskbarList = (ITaskbarList3)new TaskbarList();
				taskbarList.HrInit();
			} catch {
				taskbarList = null;
			}
		}

		public void SetValue(uint value, uint maximum) {
			if (taskbarList != null) {
				taskbarList.SetProgressValue(handle, value, maximum);
			}
		}

		public void SetState(TaskbarProgressFlags state) {
			if (taskbarList != null) {
				taskbarList.SetProgressState(handle, (TBPFLAG)state);
			}
		}
	}
}
