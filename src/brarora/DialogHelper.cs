/*
 * An extension opens a file dialog in the folder of its current FileName, leaving only the name
 * part filled in.
 */
using System.Windows.Forms;
using System.IO;

namespace brarora {
    public static class DialogHelper {
        public static DialogResult ShowDialogWithHelper(this FileDialog dialog) {
            // If FileName is not a usable path, the Path calls throw and the dialog is still
            // shown, with whatever settings were already applied.
            try {
                dialog.InitialDirectory = Path.GetDirectoryName(dialog.FileName);
                dialog.FileName = Path.GetFileName(dialog.FileName);
            } catch {
                ;
            }
            return dialog.ShowDialog();
        }
    }
}
