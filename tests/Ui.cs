using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace brarora.Tests {
	/// <summary>
	/// Drives the program's forms as a user would: private controls are reached by name, messages
	/// are pumped until a condition holds, and message boxes are read and answered.
	/// </summary>
	internal static class Ui {
		public static T Get<T>(object target, string name) {
			for (Type type = target.GetType(); type != null; type = type.BaseType) {
				FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
				if (field != null) {
					return (T)field.GetValue(target);
				}
			}
			throw new MissingFieldException(target.GetType().Name, name);
		}

		public static object Call(object target, string name, params object[] args) {
			return target.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)
				.Invoke(target, args);
		}

		public static void Click(object form, string name) {
			object control = Get<object>(form, name);
			if (control is ToolStripItem item) {
				// As a user does: the menu opens first (its DropDownOpening enables the items).
				var menu = item.OwnerItem as ToolStripDropDownItem;
				menu?.ShowDropDown();
				item.PerformClick();
				menu?.HideDropDown();
			} else {
				((Button)control).PerformClick();
			}
		}

		/// <summary>
		/// Raises a control's event as its own input handling does, through its On... method.
		/// </summary>
		public static void Raise(Control control, string method, EventArgs e) {
			control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
		}

		public static bool Pump(Func<bool> until, int milliseconds = 15000) {
			Stopwatch watch = Stopwatch.StartNew();
			while (!until()) {
				if (watch.ElapsedMilliseconds > milliseconds) {
					return false;
				}
				Application.DoEvents();
				Thread.Sleep(5);
			}
			Application.DoEvents();
			return true;
		}

		public static void Wait(int milliseconds) {
			Pump(() => false, milliseconds);
		}

		/// <summary>
		/// Answers every message box shown while action runs and returns their texts.
		/// </summary>
		public static List<string> Messages(Action action, DialogResult answer = DialogResult.OK) {
			var texts = new List<string>();
			var timer = new System.Windows.Forms.Timer { Interval = 50 };
			timer.Tick += (sender, e) => {
				foreach (Form form in Application.OpenForms) {
					if (form.GetType().Name == "MessageBoxForm" && form.Visible) {
						texts.Add(Get<string>(form, "msgbox_text"));
						form.DialogResult = answer;
						break;
					}
				}
			};
			timer.Start();
			try {
				action();
				Wait(150);
			} finally {
				timer.Dispose();
			}
			return texts;
		}

		/// <summary>
		/// Puts the files in the list as a search would and selects them all.
		/// </summary>
		public static ListView ShowSelected(FileView view, params string[] paths) {
			view.AddItems(paths.Select(FileItem.FromPath).ToList());
			ListView list = Get<ListView>(view, "listView");
			list.SelectedIndices.Clear();
			for (int i = list.VirtualListSize - paths.Length; i < list.VirtualListSize; i++) {
				list.SelectedIndices.Add(i);
			}
			return list;
		}

		/// <summary>
		/// Lines the stand-ins recorded while action ran (BRARORA_STUB_LOG).
		/// </summary>
		public static string[] Recorded(Action action) {
			string log = Path.Combine(TempFolder(), "stubs.log");
			Environment.SetEnvironmentVariable("BRARORA_STUB_LOG", log);
			try {
				action();
				Pump(() => File.Exists(log), 3000);
			} finally {
				Environment.SetEnvironmentVariable("BRARORA_STUB_LOG", null);
			}
			return File.Exists(log) ? File.ReadAllLines(log) : new string[0];
		}

		public static string TempFolder() {
			string path = Path.Combine(Path.GetTempPath(), "brarora-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(path);
			return path;
		}
	}
}
