using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace brarora.Tests {
	/// <summary>
	/// brarora.exe started as its users start it, with a command line, and driven through the
	/// keyboard of the X display (xdotool).
	/// </summary>
	public class ProgramTests {
		private static readonly string folder = Application.StartupPath;

		private static string Run(string file, string arguments, string directory = null) {
			var start = new ProcessStartInfo(file, arguments) {
				UseShellExecute = false, RedirectStandardOutput = true, WorkingDirectory = directory ?? folder
			};
			using (Process process = Process.Start(start)) {
				string output = process.StandardOutput.ReadToEnd();
				process.WaitForExit();
				return output.Trim();
			}
		}

		private static Process Start(string arguments, string directory = null) {
			File.Delete(Path.Combine(folder, "brarora.log"));
			return Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(folder, "brarora.exe") + "\" " + arguments) {
				UseShellExecute = false, WorkingDirectory = directory ?? folder
			});
		}

		/// <summary>
		/// Waits for the main window, then runs the xdotool commands on it ({0} is the window).
		/// </summary>
		private static string Drive(string window, params string[] commands) {
			if (window == null) {
				window = Run("timeout", "30 xdotool search --sync --onlyvisible --name \"PF File Search\"").Split('\n')[0];
				System.Threading.Thread.Sleep(1500);
				Run("xdotool", "windowfocus " + window);
			}
			foreach (string command in commands) {
				System.Threading.Thread.Sleep(400);
				Run("xdotool", string.Format(command, window));
			}
			return window;
		}

		/// <summary>
		/// Opens the File menu with the mouse; Up from its first item reaches 閉じる, the last.
		/// </summary>
		private const string FileMenu = "mousemove --window {0} 50 15 click 1";

		private static string Title(string window) {
			for (int i = 0; i < 50 && !Run("xdotool", "getwindowname " + window).Contains(" : "); i++) {
				System.Threading.Thread.Sleep(200);
			}
			return Run("xdotool", "getwindowname " + window);
		}

		/// <summary>
		/// Whether the key is in Mono's registry on disk; this process's registry keeps what it
		/// read before, so it would not see what brarora.exe changed.
		/// </summary>
		private static bool KeyExists(string key) {
			return Directory.Exists(Path.Combine("/etc/mono/registry/ClassesRoot", key.Replace('\\', '/').ToLowerInvariant()));
		}

		private static string DefaultValue(string key) {
			return File.ReadAllText(Path.Combine("/etc/mono/registry/ClassesRoot", key.Replace('\\', '/').ToLowerInvariant(), "values.xml"));
		}

		private static int Exit(Process process) {
			bool exited = process.WaitForExit(20000);
			if (!exited) {
				process.Kill();
			}
			Assert.True(exited);
			return process.ExitCode;
		}

		[Fact]
		public void FolderArgumentBecomesTheLocationAndSwitchesTakeEffect() {
			string ini = Path.Combine(folder, "brarora.ini");
			File.Delete(ini);
			string parent = Ui.TempFolder();
			Directory.CreateDirectory(Path.Combine(parent, "photos"));
			try {
				Process program = Start("photos /oncenter /subfolders /sensitive /useregex /hpmode /includespace /parallel /noblinking /noprogress /savesetting /attribute /skipreparsepoint", parent);
				string window = Drive(null, "key F3");
				string title = Title(window);
				Drive(window, "key Escape");
				Assert.Equal(0, Exit(program));
				Assert.Equal(": photos - PF File Search", title);
				string[] settings = File.ReadAllLines(ini);
				foreach (string key in new[] { "oncenter", "subfolders", "sensitive", "useregex", "hpmode", "includespace", "parallel", "noblinking", "noprogress", "savesetting", "attribute" }) {
					Assert.Contains(key + "=True", settings);
				}
			} finally {
				File.Delete(ini);
			}
		}

		[Fact]
		public void ConditionsFileAsFirstArgumentIsLoaded() {
			string searched = Searcher.Folder("a.txt");
			string conditions = Path.Combine(Ui.TempFolder(), "saved.brarora");
			// A name not yet in the history, which the name box would match ignoring case.
			string name = Guid.NewGuid().ToString("N") + "*";
			using (var form = new Searcher()) {
				form.Set(name, searched);
				new XmlFileManager<SearchSetting>().Save(conditions, (SearchSetting)Ui.Call(form.Form, "GetCurrentSetting"));
			}
			Process program = Start("\"" + conditions + "\"");
			string window = Drive(null, "key F3");
			string title = Title(window);
			Drive(window, "key Escape");
			Exit(program);
			Assert.Equal(name + " : " + searched + " - PF File Search", title);
		}

		[Fact]
		public void RegisterAndUnregisterWriteAndRemoveTheKeys() {
			Assert.Equal(0, Exit(Start("/register")));
			foreach (string key in Constants.ContextMenuRegistries) {
				Assert.Contains("&quot;" + Path.Combine(folder, "brarora.exe") + "&quot; ", DefaultValue(key + "\\command"));
			}
			Assert.Contains(">brarora_auto_file<", DefaultValue(".brarora"));
			Assert.Equal(0, Exit(Start("/unregister")));
			Assert.All(Constants.ContextMenuRegistries, key => Assert.False(KeyExists(key)));
			Assert.False(KeyExists(".brarora"));
			// A second removal fails on the first missing key: "any other error", -1 (255 on Linux).
			Assert.Equal(255, Exit(Start("/unregister")));
		}

		[Fact]
		public void RightClickMenuItemAsksAndRunsTheProgramItself() {
			Process program = Start("");
			// 右クリックメニューに追加 is third from the end: Up three times, Yes, and OK once the
			// program started with /register or /unregister has ended.
			string window = Drive(null, FileMenu, "key Up", "key Up", "key Up", "key Return", "key Return", "sleep 4", "key Return");
			Assert.True(KeyExists(Constants.ContextMenuRegistries[0]));
			Drive(window, FileMenu, "key Up", "key Up", "key Up", "key Return", "key Return", "sleep 4", "key Return");
			Assert.False(KeyExists(Constants.ContextMenuRegistries[0]));
			// File > 閉じる ends the program.
			Drive(window, FileMenu, "key Up", "key Return");
			Assert.Equal(0, Exit(program));
		}

	}
}
