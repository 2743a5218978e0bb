namespace brarora
{
    partial class AttributeFilterSelector
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.checkBoxLimit = new System.Windows.Forms.CheckBox();
            this.checkBoxExclude = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // checkBoxLimit
            // 
            this.checkBoxLimit.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxLimit.AutoSize = true;
            this.checkBoxLimit.Location = new System.Drawing.Point(0, 0);
            this.checkBoxLimit.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxLimit.Name = "checkBoxLimit";
            this.checkBoxLimit.Size = new System.Drawing.Size(48, 16);
            this.checkBoxLimit.TabIndex = 0;
            this.checkBoxLimit.Text = "限定";
            this.checkBoxLimit.UseVisualStyleBackColor = true;
            this.checkBoxLimit.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // checkBoxExclude
            // 
            this.checkBoxExclude.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxExclude.AutoSize = true;
            this.checkBoxExclude.Location = new System.Drawing.Point(48, 0);
            this.checkBoxExclude.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxExclude.Name = "checkBoxExclude";
            this.checkBoxExclude.Size = new System.Drawing.Size(48, 16);
            this.checkBoxExclude.TabIndex = 1;
            this.checkBoxExclude.Text = "除外";
            this.checkBoxExclude.UseVisualStyleBackColor = true;
            this.checkBoxExclude.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // AttributeFilterSelector
            // 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.checkBoxExclude);
            this.Controls.Add(this.checkBoxLimit);
            this.Name = "AttributeFilterSelector";
            this.Size = new System.Drawing.Size(96, 16);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox checkBoxLimit;
        private System.Windows.Forms.CheckBox checkBoxExclude;

    }
}
