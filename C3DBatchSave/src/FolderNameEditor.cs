/*
 * Property-grid editor that opens a modal folder picker preset to the current value as text. It
 * returns the chosen path on OK and otherwise gives back the original value unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace C3D_BatchSave
{
    public class FolderNameEditor : UITypeEditor
    {
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            MyFolderBrowserDialog dialog = new MyFolderBrowserDialog();
            if (value != null)
            {
                // string.Format turns any value, not only a string, into the start path.
                dialog.DirectoryPath = string.Format("{0}", value);
            }

            if (dialog.ShowDialog(null) == DialogResult.OK)
            {
                return dialog.DirectoryPath;
            }

            return value;
        }
    }
}
