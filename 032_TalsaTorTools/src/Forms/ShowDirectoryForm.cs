/*
 * A dialog listing every file in a folder and its subfolders as paths relative to that folder. The
 * Open and Cancel buttons only set the DialogResult, and the caller reads the Files list
 * afterwards.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace TalsaTor.Tools.Forms
{
    /// <summary>
    /// Lists the files of a folder (e.g. an unpacked archive) for the user to accept before they
    /// are opened.
    /// </summary>
    public class ShowDirectoryForm : Form
    {
        internal readonly ListBox Files = new ListBox { Dock = DockStyle.Fill };

        public ShowDirectoryForm(string folder)
        {
            Text = "Open files from " + Path.GetFileName(folder);
            ClientSize = new System.Drawing.Size(400, 300);
            // Cutting the folder prefix and trimming the separator makes each path relative. For
            // example, folder "C:\x" and file "C:\x\sub\a.shp" give "\sub\a.shp" and then
            // "sub\a.shp". A folder given with a trailing separator yields the same result.
            Files.Items.AddRange(Directory.GetFiles(folder, "*", SearchOption.AllDirectories)
                .Select(x => x.Substring(folder.Length).TrimStart(Path.DirectorySeparatorChar)).ToArray());

            var ok = new Button { Text = "Open", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 28 };
            buttons.Controls.AddRange(new Control[] { ok, cancel });
            Controls.AddRange(new Control[] { Files, buttons });
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
