/*
 * Adds ICloneable to a menu item; Clone returns a shallow member-wise copy, so reference-typed
 * fields are shared with the original.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

/// <summary>
/// ToolStripMenuItemにクローン機能を追加してみる試み。
/// </summary>
[DesignerCategory("Code")]
public class ClonableToolStripMenuItem : ToolStripMenuItem, ICloneable {
  public ClonableToolStripMenuItem(string text) {
    this.Text = text;
  }

  #region ICloneable メンバ

  public object Clone() {
    return base.MemberwiseClone();
  }

  #endregion
}
