using System.Windows.Forms;

namespace TalsaTor.Common
{
    /// <summary>
    /// Asks the user for a folder.
    /// </summary>
    public class FolderSelectDialog
    {
        /// <summary>The folder selected when the dialog opens.</summary>
        public string InitialDirectory { get; set; }

        /// <summary>The prompt shown in the dialog.</summary>
        public string Title { get; set; }

        /// <summary>The chosen folder, after OK.</summary>
        public string FileName { get; private set; }

        public DialogResult ShowDialog(IWin32Window owner)
        {
            using (var dialog = new FolderBrowserDialog { Description = Title, SelectedPath = InitialDirectory ?? string.Empty })
            {
                var result = dialog.ShowDialog(owner);
                if (result == DialogResult.OK)
                    FileName = dialog.SelectedPath;
                return result;
            }
        }
    }
}
