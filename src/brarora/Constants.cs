/*
 * Holds the command-line switch strings and splits a resource text into ContextMenuRegistries
 * lines once, when the class is first used.
 */
using System;
using System.Windows.Forms;
namespace brarora {
	public static partial class Constants {
		static Constants() {
			// Carriage returns are removed first so that CRLF and LF text both split on newline; a
			// trailing newline yields a final empty entry.
			ContextMenuRegistries =
			brarora.Properties.Resources.ContextMenuRegistries.Replace("\r", string.Empty).Split('\n');

		}
		public static class CommandlineOptions {
			public const string Register = "/register";
			public const string Unregister = "/unregister";
		}
		public static readonly string[] ContextMenuRegistries;
	}
}
