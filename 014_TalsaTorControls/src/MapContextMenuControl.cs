/*
 * Shows a right-click menu for one map and turns each item's click into a command object passed to
 * the controller. A caller sets the controller through SetController, then calls Show with a map,
 * which stores it, writes the read-only header and opens the menu. On opening, the menu is
 * cancelled when no map is set. Otherwise Paste Layer is enabled or disabled according to what the
 * clipboard holds.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TalsaTor.Core;
using TalsaTor.Interfaces;

namespace TalsaTor.Controls
{
    public class MapContextMenuControl : ContextMenuStrip, IControllable
    {
        #region Fields

        private ToolStripMenuItem CloseMapMenuItem;
        private ToolStripMenuItem SaveMapMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem PasteLayerMenuItem;
        private ToolStripMenuItem AddLayerMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem PropertiesMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripTextBox LabelTextBox;
        private IContainer components = null;

        #endregion

        #region Constructors

        public MapContextMenuControl()
        {
            InitializeComponent();

            // The handlers read Map and Controller when the click happens, so they act on the map
            // last passed to Show.
            CloseMapMenuItem.Click += (s, e) => Controller.Execute(new CloseMap(Map));
            SaveMapMenuItem.Click += (s, e) => Controller.Execute(new SaveMap(Map));
            PasteLayerMenuItem.Click += (s, e) => Controller.Execute(new PasteLayer(Map));
            AddLayerMenuItem.Click += (s, e) => Controller.Execute(new PromptForLayer(Map));
            PropertiesMenuItem.Click += (s, e) => Controller.Execute(new ShowMapProperties(Map));
        }

        #endregion

        #region Properties

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IMap Map { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IController Controller { get; internal set; }

        #endregion

        #region Methods

        public bool SetController(IController controller)
        {
            this.Controller = controller;
            return true;
        }
        
        /// <summary>
        /// Map is assigned before the null check, so a null map clears the previous one and returns
        /// without opening the menu.
        /// </summary>
        public void Show(IMap map, Control control, Point point)
        {
            Map = map;
            if (map == null) return;
            LabelTextBox.Text = "Map: " + Map.Name;
            base.Show(control, point);
        }

        protected override void OnOpening(CancelEventArgs e)
        {
            base.OnOpening(e);
            if (e.Cancel) return;

            // if no map is set then don't show the context menu
            e.Cancel = Map == null;
            if (e.Cancel) return;

            // This is checked on every opening, so Paste Layer reflects the clipboard's contents
            // at that moment rather than when the menu was built.
            PasteLayerMenuItem.Enabled = Clipboard.ContainsData(ClipboardDataTypes.Layer);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The AddRange order sets the display order: a borderless read-only text box as header, a
        /// separator, close and save, a separator, paste and add layer, a separator, then
        /// properties.
        /// </summary>
        private void InitializeComponent()
        {
            CloseMapMenuItem = new ToolStripMenuItem();
            SaveMapMenuItem = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            PasteLayerMenuItem = new ToolStripMenuItem();
            AddLayerMenuItem = new ToolStripMenuItem();
            toolStripSeparator2 = new ToolStripSeparator();
            PropertiesMenuItem = new ToolStripMenuItem();
            toolStripSeparator3 = new ToolStripSeparator();
            LabelTextBox = new ToolStripTextBox();
            SuspendLayout();

            CloseMapMenuItem.Image = Properties.Resources.Delete_16x;
            CloseMapMenuItem.Name = "CloseMapMenuItem";
            CloseMapMenuItem.Size = new Size(179, 24);
            CloseMapMenuItem.Text = "Close Map";

            SaveMapMenuItem.Image = Properties.Resources.SaveAs_32x;
            SaveMapMenuItem.Name = "SaveMapMenuItem";
            SaveMapMenuItem.Size = new Size(179, 24);
            SaveMapMenuItem.Text = "Save Map";

            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(176, 6);

            PasteLayerMenuItem.Image = Properties.Resources.Paste_16x;
            PasteLayerMenuItem.Name = "PasteLayerMenuItem";
            PasteLayerMenuItem.Size = new Size(179, 24);
            PasteLayerMenuItem.Text = "Paste Layer";

            AddLayerMenuItem.Image = Properties.Resources.LayerAdd_16x;
            AddLayerMenuItem.Name = "AddLayerMenuItem";
            AddLayerMenuItem.Size = new Size(179, 24);
            AddLayerMenuItem.Text = "Add Layer";

            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new Size(176, 6);

            PropertiesMenuItem.Image = Properties.Resources.MapProperties_16x;
            PropertiesMenuItem.Name = "PropertiesMenuItem";
            PropertiesMenuItem.Size = new Size(179, 24);
            PropertiesMenuItem.Text = "Map Properties";

            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new Size(176, 6);

            LabelTextBox.BorderStyle = BorderStyle.None;
            LabelTextBox.Font = new Font("Segoe UI", 9F);
            LabelTextBox.Name = "LabelTextBox";
            LabelTextBox.ReadOnly = true;
            LabelTextBox.Size = new Size(100, 16);
            LabelTextBox.Text = "Label";

            Font = new Font("Segoe UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Items.AddRange(new ToolStripItem[]
            {
                LabelTextBox,
                toolStripSeparator3,
                CloseMapMenuItem,
                SaveMapMenuItem,
                toolStripSeparator1,
                PasteLayerMenuItem,
                AddLayerMenuItem,
                toolStripSeparator2,
                PropertiesMenuItem
            });
            Size = new Size(180, 160);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
