/*
 * A menu item that takes its text at construction and copies itself with a shallow member-wise
 * clone, so a copy shares every object its fields refer to.
 */
using System.ComponentModel;
using System.Windows.Forms.VisualStyles;
using System.Windows.Forms;

namespace System.Windows.Forms
{
    [DesignerCategory("Code")]
    public class ClonableToolStripMenuItem : ToolStripMenuItem , ICloneable
    {
        public ClonableToolStripMenuItem(string text) {
            Text = text;
        }

        public object Clone() {
           return base.MemberwiseClone();
        }

    }
}
