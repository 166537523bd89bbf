using System.Windows.Forms;

namespace C3D_BatchSave
{
    /// <summary>
    /// Folder picker that remembers the folder last picked: it opens at DirectoryPath and, on OK,
    /// stores the chosen folder there.
    /// </summary>
    class MyFolderBrowserDialog
    {
        public string DirectoryPath { get; set; }

        public string Title { get; set; }

        public DialogResult ShowDialog(IWin32Window owner)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.Description = this.Title;
                dialog.SelectedPath = this.DirectoryPath ?? "";
                DialogResult result = dialog.ShowDialog(owner);
                if (result == DialogResult.OK)
                {
                    this.DirectoryPath = dialog.SelectedPath;
                }
                return result;
            }
        }
    }
}
