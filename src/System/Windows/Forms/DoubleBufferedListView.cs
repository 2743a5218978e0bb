/*
 * A list view that always reports double buffering as on, ignoring attempts to turn it off, and
 * treats the Return key as an input key.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace System.Windows.Forms
{
    /// <summary>
    /// ダブルバッファリング可能なListView
    /// </summary>
    [DesignerCategory("Code")]
    public class DoubleBufferedListView : ListView
    {
        protected override bool DoubleBuffered
        {
            get { return true; }
            set { }
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // Counting Return as an input key lets the list view's own key handling receive it.
            return keyData == Keys.Return || base.IsInputKey(keyData);
        }
    }
}
