/*
 * Defines integer process exit codes: zero for none, and distinct values for two exception kinds.
 */
using System;

namespace brarora {
	public static partial class Constants {
		public class ExitCode {
			public const int None = 0;
			public const int SecurityException = 1;
			public const int UnauthorizedAccessException = 2;
		}
	}
}
