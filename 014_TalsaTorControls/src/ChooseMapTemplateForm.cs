/*
 * Lists every file under the configured template folder and its subfolders whose extension
 * MapFactory knows, and lets the user pick one. A Browse button can also add a file from anywhere.
 * Entries are MapData items shown by Name. OK is enabled only while an item is selected, and a
 * double click accepts at once. The list fills the area above the inherited OK and Cancel panel.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PrideLix.Utility;
using TalsaTor.CommonUI;
using TalsaTor.Core;
using TalsaTor.Data;
using TalsaTor.Interfaces;

namespace TalsaTor.Controls
{
    /// <summary>
    /// Dialog listing the map templates in the configured template folder. Selected.Source is the
    /// chosen template's file.
    /// </summary>
    public class ChooseMapTemplateForm : BaseDialog
    {
        /// <summary>
        /// IntegralHeight false lets the fill-docked list take any height, not just a whole number
        /// of rows.
        /// </summary>
        private readonly ListBox myListBox = new ListBox { Dock = DockStyle.Fill, DisplayMember = "Name", IntegralHeight = false };

        /// <param name="controller">Controller</param>
        /// <param name="allowBrowse">Offer a Browse button for a map file outside the template folder</param>
        public ChooseMapTemplateForm(IController controller, bool allowBrowse)
        {
            Controller = controller;
            // If the expanded folder does not exist, the list starts empty.
            var dir = Paths.Expand(Configuration.Current.Settings.MapTemplateDirectory);
            if (Directory.Exists(dir))
            {
                // Path.GetExtension keeps the dot, so a file Town.abc is listed as Town only when
                // the collection contains ".abc".
                var exts = MapFactory.Instance.Extensions;
                foreach (var file in Directory.GetFiles(dir, "*", SearchOption.AllDirectories).Where(x => exts.Contains(Path.GetExtension(x))))
                    myListBox.Items.Add(new MapData { Name = Path.GetFileNameWithoutExtension(file), Source = file });
            }

            // OK is enabled exactly while an item is selected.
            myListBox.SelectedIndexChanged += (s, e) => myOKButton.Enabled = Selected != null;
            myListBox.DoubleClick += (s, e) =>
            {
                // With no selection the double click is ignored, so an accepted dialog always has
                // a template.
                if (Selected == null) return;
                DialogResult = DialogResult.OK;
                Close();
            };
            if (allowBrowse)
            {
                // Placed at the left of the bottom panel, clear of OK at x 116.
                var browse = new Button { Text = "Browse...", Location = new System.Drawing.Point(12, 10), Size = new System.Drawing.Size(80, 27) };
                browse.Click += (s, e) => Browse(dir);
                myBottomPanel.Controls.Add(browse);
            }

            // BringToFront makes the list dock last, so its fill takes only the space left above
            // the bottom-docked panel.
            Controls.Add(myListBox);
            myListBox.BringToFront();
            ClientSize = new System.Drawing.Size(360, 300);
            StartPosition = FormStartPosition.CenterParent;
            Text = "New Map from Template";
            // OK starts disabled. Selecting index 0 below raises SelectedIndexChanged, which
            // enables OK again when a template was found.
            myOKButton.Enabled = false;
            if (myListBox.Items.Count != 0) myListBox.SelectedIndex = 0;
        }

        public IController Controller { get; }

        /// <summary>
        /// The chosen template, or null.
        /// </summary>
        public MapData Selected => myListBox.SelectedItem as MapData;

        private void Browse(string dir)
        {
            using (var dlg = new OpenFileDialog { Title = "Choose Map Template", InitialDirectory = dir })
            {
                if (dlg.ShowDialog(this) != DialogResult.OK) return;
                // The browsed file is added and selected, which enables OK through the handler
                // above. The user still confirms with OK, and cancelling the file dialog leaves
                // the list as it was.
                myListBox.SelectedIndex = myListBox.Items.Add(new MapData { Name = Path.GetFileNameWithoutExtension(dlg.FileName), Source = dlg.FileName });
            }
        }
    }
}
