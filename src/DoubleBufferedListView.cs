/*
 * A ListView whose double buffering is always on and ignores set attempts, and which treats Enter
 * as an input key it handles itself.
 */
using System.ComponentModel;
using System.Windows.Forms;

[DesignerCategory("Code")]
public class DoubleBufferedListView : ListView {
  protected override bool DoubleBuffered {
    get { return true; }
    set { }
  }

  protected override bool IsInputKey(Keys keyData) {
    return keyData == Keys.Return || base.IsInputKey(keyData);
  }
}
