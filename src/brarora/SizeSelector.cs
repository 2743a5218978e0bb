/*
 * A fixed-size control combines a limitation choice (all, minimum, maximum), a numeric value and a
 * unit, and turns them into a byte range through GetRange. Changing the unit resets the decimal
 * places (0 for bytes, 2 otherwise) and snaps the shown value with SizeExpression.Floor. Every
 * value change snaps again unless skipValueChangeEvent suppresses it. Choosing the first
 * limitation disables the value and unit, because GetRange then ignores them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
namespace brarora {
	public class SizeSelector : UserControl {
		/// <summary>
		/// Raised only inside SetDisplayValue around one Value assignment, so that the ValueChanged
		/// handler skips re-snapping; it is cleared right after.
		/// </summary>
		private bool skipValueChangeEvent = false;
		private IContainer components;
		private ComboBox comboBoxLimitation;
		private NumericUpDown numericUpDownValue;
		private ComboBox comboBoxUnits;
		public decimal DisplayValue {
			get {
				return numericUpDownValue.Value;
			}
			set {
				SetDisplayValue(value, false);
			}
		}

		public SearchSetting.Limitation Limitation {
			get {
				try {
					return (SearchSetting.Limitation)comboBoxLimitation.SelectedIndex;
				} catch {
					return SearchSetting.Limitation.All;
				}
			}
			// Indexes outside the item count are ignored, so the current selection stays
			// unchanged.
			set {
				int index = (int)value;
				if (0 <= index && index < comboBoxLimitation.Items.Count) {
					comboBoxLimitation.SelectedIndex = index;
				}
			}
		}
		public SizeUnits Unit {
			get {
				try {
					return (SizeUnits)comboBoxUnits.SelectedIndex;
				} catch {
					return SizeUnits.Byte;
				}
			}
			set {
				int index = (int)value;
				if (0 <= index && index < comboBoxUnits.Items.Count) {
					comboBoxUnits.SelectedIndex = index;
				}
			}
		}
		public SizeSelector() : base() {
			InitializeComponent();
			// Minimum and maximum are pinned to the designer size of 180×20, so the control cannot
			// be resized.
			this.MaximumSize = this.Size;
			this.MinimumSize = this.Size;
			// Moving from no selection to index 0 raises both SelectedIndexChanged handlers: the
			// limitation handler keeps value and unit disabled, and the unit handler sets 0
			// decimal places.
			comboBoxLimitation.SelectedIndex = 0;
			comboBoxUnits.SelectedIndex = 0;
			Debugger.Attach(this, components);

		}
		/// <summary>
		/// Index 0 gives the full long range. Index 1 uses GetValue as the lower bound and index 2
		/// as the upper bound. The bound not in use stays at the long extreme, so any size passes
		/// that side.
		/// </summary>
		public void GetRange(out long minimum, out long maximum) {
			switch(comboBoxLimitation.SelectedIndex) {
				case 0:
					minimum = long.MinValue;
					maximum = long.MaxValue;
					break;
				case 1:
					minimum = GetValue();
					maximum = long.MaxValue;
					break;
				case 2:
					minimum = long.MinValue;
					maximum = GetValue();
					break;
				default:
					minimum = long.MinValue;
					maximum = long.MaxValue;
					break;
			}
		}
		public long GetValue() {
			// Reads the unit from the combo index directly rather than through the Unit property,
			// and truncates the converted decimal to long.
			return (long)SizeExpression.GetValue(DisplayValue, (SizeUnits)comboBoxUnits.SelectedIndex);
		}
		public void Initialize() {
			this.Limitation = SearchSetting.Limitation.All;
			this.Unit = SizeUnits.Byte;
			// Passes through SetDisplayValue without skipping, so ValueChanged may snap the zero
			// as well.
			this.DisplayValue = 0;
		}
		/// <summary>
		/// 表示中の値をスナップします
		/// </summary>
		private void SetFloor() {
			// NumericUpDown raises ValueChanged only when the value actually differs, so this snap
			// re-enters SetFloor only while Floor keeps altering the value.
			this.SetDisplayValue(SizeExpression.Floor(DisplayValue, numericUpDownValue.DecimalPlaces));
		}
		/// <summary>
		/// 小数桁数を表示単位に応じて再設定します。
		/// </summary>
		private void SetDecimalPlaces() {
			/* 0バイト単位以外は小数点以下2桁まで */
			int decimalPlaces = (comboBoxUnits.SelectedIndex == 0) ? 0 : 2;
			/* 小数桁数設定 */
			numericUpDownValue.DecimalPlaces = decimalPlaces;
			// The value is snapped before the increment changes, so it already fits the new
			// precision; switching to bytes cuts 12.34 KB-style fractions to whole numbers.
			SetFloor();
			/* 入力の刻み幅再設定 */
			numericUpDownValue.Increment = (decimalPlaces == 0) ?
				1 : (decimal)(1 / Math.Pow(10, decimalPlaces));
		}

		/// <summary>
		/// The flag is always cleared after the assignment, whatever the argument was.
		/// </summary>
		private void SetDisplayValue(decimal value, bool skipChangeEvent = false) {
			if (skipChangeEvent) {
				this.skipValueChangeEvent = true;
			}
			this.numericUpDownValue.Value = value;
			this.skipValueChangeEvent = false;

		}
		private void comboBoxUnits_SelectedIndexChanged(object sender, EventArgs e) {
			SetDecimalPlaces();
		}

		private void comboBoxLimitation_SelectedIndexChanged(object sender, EventArgs e) {
			// Index 0 means no limit, so the inputs that only feed GetRange's bounds are turned
			// off.
			var enabled = comboBoxLimitation.SelectedIndex != 0;
			this.numericUpDownValue.Enabled = enabled;
			this.comboBoxUnits.Enabled = enabled;
		}

		private void numericUpDownValue_ValueChanged(object sender, EventArgs e) {
			if (this.skipValueChangeEvent) {
				return;
			}
			this.SetFloor();
		}

		/// <summary>
		/// 使用しているリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region コンポーネント デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
            this.comboBoxLimitation = new System.Windows.Forms.ComboBox();
            this.numericUpDownValue = new System.Windows.Forms.NumericUpDown();
            this.comboBoxUnits = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownValue)).BeginInit();
            this.SuspendLayout();
            // 
            // comboBoxLimitation
            // 
            this.comboBoxLimitation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLimitation.FormattingEnabled = true;
            this.comboBoxLimitation.Items.AddRange(new object[] {
            "すべて",
            "最低",
            "最高"});
            this.comboBoxLimitation.Location = new System.Drawing.Point(0, 0);
            this.comboBoxLimitation.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.comboBoxLimitation.Name = "comboBoxLimitation";
            this.comboBoxLimitation.Size = new System.Drawing.Size(54, 20);
            this.comboBoxLimitation.TabIndex = 0;
            this.comboBoxLimitation.SelectedIndexChanged += new System.EventHandler(this.comboBoxLimitation_SelectedIndexChanged);
            // 
            // numericUpDownValue
            // 
            this.numericUpDownValue.Enabled = false;
            this.numericUpDownValue.Location = new System.Drawing.Point(60, 1);
            this.numericUpDownValue.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.numericUpDownValue.Maximum = new decimal(new int[] {
            -1,
            2147483647,
            0,
            0});
            this.numericUpDownValue.Name = "numericUpDownValue";
            this.numericUpDownValue.Size = new System.Drawing.Size(60, 19);
            this.numericUpDownValue.TabIndex = 1;
            this.numericUpDownValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownValue.ValueChanged += new System.EventHandler(this.numericUpDownValue_ValueChanged);
            // 
            // comboBoxUnits
            // 
            this.comboBoxUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUnits.Enabled = false;
            this.comboBoxUnits.FormattingEnabled = true;
            this.comboBoxUnits.Items.AddRange(new object[] {
            "バイト",
            "KB",
            "MB",
            "GB",
            "TB"});
            this.comboBoxUnits.Location = new System.Drawing.Point(126, 0);
            this.comboBoxUnits.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.comboBoxUnits.Name = "comboBoxUnits";
            this.comboBoxUnits.Size = new System.Drawing.Size(54, 20);
            this.comboBoxUnits.TabIndex = 2;
            this.comboBoxUnits.SelectedIndexChanged += new System.EventHandler(this.comboBoxUnits_SelectedIndexChanged);
            // 
            // SizeSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.comboBoxUnits);
            this.Controls.Add(this.numericUpDownValue);
            this.Controls.Add(this.comboBoxLimitation);
            this.Name = "SizeSelector";
            this.Size = new System.Drawing.Size(180, 20);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownValue)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
