/*
 * A user control with two check boxes that together choose one file attribute filter mode: limit,
 * exclude or none. Checking a box makes the handler set Filter to that mode. The Filter setter
 * then checks that box and clears the other, so at most one box stays checked. Clearing a box sets
 * None. A re-entry flag stops the box changes made inside the setter from running the handler
 * again.
 */
using System;
using System.Windows.Forms;

namespace brarora
{
    /// <summary>
    /// ファイル属性のフィルタ条件を決めるコントロール
    /// </summary>
    public partial class AttributeFilterSelector : UserControl
    {
        private SearchSetting.AttributeFilter filter;
        /// <summary>
        /// This flag is set while the handler updates Filter. The CheckedChanged events raised by
        /// the setter's own box changes therefore return at once instead of recursing.
        /// </summary>
        private bool clickEventDisabled;

        /// <summary>
        /// AttributeFilterSelectorの新しいインスタンスを初期化する
        /// </summary>
        public AttributeFilterSelector()
        {
            // コンポーネントの初期化
            this.InitializeComponent();

            Debugger.Attach(this, this.components);
        }

        /// <summary>
        /// ファイル属性のフィルタ条件取得・設定
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public SearchSetting.AttributeFilter Filter
        {
            get
            {
                return this.filter;
            }
            set
            {
                this.filter = value;
                switch (this.filter)
                {
                    // Any value other than the three listed is stored in the field but leaves both
                    // boxes as they are.
                    default:
                        return;
                    case SearchSetting.AttributeFilter.Exclude:
                        this.checkBoxExclude.Checked = true;
                        this.checkBoxLimit.Checked = false;
                        return;
                    case SearchSetting.AttributeFilter.Limit:
                        this.checkBoxExclude.Checked = false;
                        this.checkBoxLimit.Checked = true;
                        return;
                    case SearchSetting.AttributeFilter.None:
                        this.checkBoxExclude.Checked = false;
                        this.checkBoxLimit.Checked = false;
                        return;
                }
            }
        }

        /// <summary>
        /// チェックボックスのチェック状態が変更されたときのイベント処理
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベントデータ。</param>
        private void checkBox_CheckedChanged(object sender, EventArgs e)
        {
            if (this.clickEventDisabled) return;

            var checkBox = sender as CheckBox;
            bool isLimit = (checkBox == this.checkBoxLimit);
            bool isExclude = (checkBox == this.checkBoxExclude);
            // Only the two owned boxes are handled. A sender that is not a CheckBox, or is another
            // box, is ignored.
            if (!(isLimit || isExclude)) return;

            this.clickEventDisabled = true;
            if (checkBox.Checked)
            {
                // Checking Exclude while Limit is on sets Exclude. The setter then clears Limit
                // without the handler running again.
                if (isLimit)
                {
                    this.Filter = SearchSetting.AttributeFilter.Limit;
                }
                else
                if (isExclude)
                {
                    this.Filter = SearchSetting.AttributeFilter.Exclude;
                }
            }
            else
            {
                // Unchecking either box means no filter. For example, unchecking Limit sets None
                // and both boxes end up cleared.
                this.Filter = SearchSetting.AttributeFilter.None;
            }
            this.clickEventDisabled = false;
        }
    }
}
