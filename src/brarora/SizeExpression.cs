/*
 * Converts between byte counts and the size units of SizeUnits (1 KB = 1024 bytes, up to TB), and
 * formats a length for the Size column: the number alone in a fixed unit, or with Auto the largest
 * unit that keeps the number at 1 or more, followed by the unit's name.
 */
namespace brarora {
	public static class SizeExpression {
		private static readonly string[] unitNames = { "バイト", "KB", "MB", "GB", "TB" };

		/// <summary>
		/// 指定した単位の値をバイト数に変換します。
		/// </summary>
		public static decimal GetValue(decimal value, SizeUnits unit) {
			for (int i = 0; i < (int)unit; i++) {
				value *= 1024;
			}
			return value;
		}

		/// <summary>
		/// 値を指定した小数桁数に切り捨てます。
		/// </summary>
		public static decimal Floor(decimal value, int decimalPlaces) {
			decimal scale = 1;
			for (int i = 0; i < decimalPlaces; i++) {
				scale *= 10;
			}
			return decimal.Floor(value * scale) / scale;
		}

		/// <summary>
		/// ファイルサイズを表示用の文字列に変換します。
		/// </summary>
		public static string ToString(long length, SizeUnits unit, bool auto) {
			if (auto) {
				unit = SizeUnits.Byte;
				while (unit < SizeUnits.TeraByte && length >= GetValue(1, unit + 1)) {
					unit++;
				}
			}
			bool bytes = unit <= SizeUnits.Byte;
			string text = Floor(length / GetValue(1, unit), bytes ? 0 : 2).ToString(bytes ? "#,0" : "#,0.00");
			return auto ? text + " " + unitNames[(int)unit] : text;
		}
	}
}
