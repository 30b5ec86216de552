/*
 * Shows a right-click menu for one feature and turns each fixed item's click into a command object
 * passed to the controller. A caller first sets the controller through SetController, then calls
 * Show with a feature, which stores it, writes the header text and opens the menu. On opening, the
 * menu is cancelled when no feature is set. Otherwise the active map view's input handler, if it
 * has one, sees the opening, and the Tools submenu is rebuilt from the controller's plugins that
 * support the feature.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using TalsaTor.Common;
using TalsaTor.Core;
using TalsaTor.Interfaces;
using TalsaTor.Interfaces.UI;

namespace TalsaTor.Controls
{
    public class FeatureContextMenuControl : ContextMenuStrip, IControllable
    {
        #region Fields

        private ToolStripMenuItem cutMenuItem;
        private ToolStripMenuItem copyMenuItem;
        private ToolStripMenuItem deleteMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem propertiesMenuItem;
        private ToolStripMenuItem toolsMenuItem;
        private ToolStripMenuItem showFeatureMenuItem;
        private ToolStripMenuItem editFeatureMenuItem;
        private ToolStripMenuItem LabelMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private IContainer components = null;

        #endregion

        #region Constructors

        public FeatureContextMenuControl()
        {
            InitializeComponent();

            // The lambdas read Feature and Controller when the click happens, not when they are
            // attached, so each click acts on the feature last passed to Show. SetController must
            // have run before any item is clicked.
            cutMenuItem.Click += (s, e) => Controller.Execute(new CutFeature(Feature));
            copyMenuItem.Click += (s, e) => Controller.Execute(new CopyFeature(Feature));
            deleteMenuItem.Click += (s, e) => Controller.Execute(new RemoveFeature(Feature));
            showFeatureMenuItem.Click += (s, e) => Controller.Execute(new ZoomToFeatureExtents(Feature));
            propertiesMenuItem.Click += (s, e) => Controller.Execute(new ShowFeatureProperties(Feature));
            editFeatureMenuItem.Click += (s, e) => Controller.Execute(new EditFeature(Feature));
        }

        #endregion

        #region Properties

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IFeature Feature { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IController Controller { get; internal set; }

        #endregion

        #region Methods

        /// <summary>
        /// Stores the controller as given and returns true in every case.
        /// </summary>
        public bool SetController(IController controller)
        {
            this.Controller = controller;
            return true;
        }
        
        /// <summary>
        /// Feature is assigned before the null check, so a null feature clears the previous one and
        /// returns without opening the menu.
        /// </summary>
        public void Show(IFeature feature, Control control, Point point)
        {
            Feature = feature;
            if (feature == null) return;
            LabelMenuItem.Text = "Feature: " + Feature.Name;
            base.Show(control, point);
        }

        /// <summary>
        /// Base handlers run first and may already have cancelled. The steps below run only for an
        /// opening that is still allowed.
        /// </summary>
        protected override void OnOpening(CancelEventArgs e)
        {
            base.OnOpening(e);
            if (e.Cancel) return;

            // if no feature is set then don't show the context menu
            e.Cancel = Feature == null;
            if (e.Cancel) return;

            // Controller must be set by now. The pattern match skips both a null view and a view
            // without input.
            IMapView mapView = Controller.GetActiveMapView();
            if (mapView is IHaveInput input)
                input.InputHandler.OnMenuOpening(this, e);

            // Runs whether or not the input handler set Cancel on the shared event args.
            HandleToolsMenu();
        }

        /// <summary>
        /// Clearing the drop-down first keeps items from an earlier opening from piling up. Any
        /// exception is traced and swallowed, so the menu still opens.
        /// </summary>
        private void HandleToolsMenu()
        {
            try
            {
                toolsMenuItem.Visible = Feature != null;
                toolsMenuItem.DropDownItems.Clear();

                // Plugins that support the feature are sorted by Index, so tools with Index 2 and
                // 1 appear as 1 then 2. The query is lazy and is evaluated again by Count and by
                // foreach.
                var tools = Controller.Plugins
                    .OfType<IFeatureToolEdit>()
                    .Where(x => x.IsSupported(Feature))
                    .OrderBy(x => x.Index);

                if (tools.Count() == 0)
                {
                    toolsMenuItem.Visible = false;
                    return;
                }

                toolsMenuItem.Visible = true;
                foreach (IFeatureToolEdit tool in tools)
                {
                    // Name and Text both use the tool name, and Tag keeps the tool itself for the
                    // click handler.
                    var item = new ToolStripMenuItem()
                    {
                        Name = tool.Name,
                        Text = tool.Name,
                        Image = tool.Icon.ToImage(32),
                        Tag = tool
                    };
                    // At click time the handler takes the tool back from Tag and looks up the
                    // feature's layer in the controller's maps.
                    item.Click += (s, e) => { (item.Tag as IFeatureToolEdit)?.Execute(Controller, Controller.Maps.FindLayer(Feature), Feature); };
                    toolsMenuItem.DropDownItems.Add(item);
                }
                
            }
            catch (Exception e)
            {
                Trace.TraceError("LayerContextMenuControl.HandleToolsMenu: Error:\r\n{0}", e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The AddRange order sets the display order: a bold header label, a separator, cut, copy
        /// and delete, a separator, then edit, tools, zoom and properties.
        /// </summary>
        private void InitializeComponent()
        {
            cutMenuItem = new ToolStripMenuItem();
            copyMenuItem = new ToolStripMenuItem();
            deleteMenuItem = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            propertiesMenuItem = new ToolStripMenuItem();
            toolsMenuItem = new ToolStripMenuItem();
            showFeatureMenuItem = new ToolStripMenuItem();
            editFeatureMenuItem = new ToolStripMenuItem();
            LabelMenuItem = new ToolStripMenuItem();
            toolStripSeparator2 = new ToolStripSeparator();
            SuspendLayout();

            cutMenuItem.Image = Properties.Resources.Cut_16x;
            cutMenuItem.Name = "cutMenuItem";
            cutMenuItem.Size = new Size(189, 24);
            cutMenuItem.Text = "Cut";
            cutMenuItem.ToolTipText = "Cut a feature to the clipboard";

            copyMenuItem.Image = Properties.Resources.Copy_16x;
            copyMenuItem.Name = "copyMenuItem";
            copyMenuItem.Size = new Size(189, 24);
            copyMenuItem.Text = "Copy";
            copyMenuItem.ToolTipText = "Copy a feature to the clipboard";

            deleteMenuItem.Image = Properties.Resources.Delete_16x;
            deleteMenuItem.Name = "deleteMenuItem";
            deleteMenuItem.Size = new Size(189, 24);
            deleteMenuItem.Text = "Delete";
            deleteMenuItem.ToolTipText = "Delete a feature";

            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(186, 6);

            propertiesMenuItem.Image = Properties.Resources.Settings_16x;
            propertiesMenuItem.Name = "propertiesMenuItem";
            propertiesMenuItem.Size = new Size(189, 24);
            propertiesMenuItem.Text = "Properties";
            propertiesMenuItem.ToolTipText = "Feature Properties";

            toolsMenuItem.Image = Properties.Resources.Repair_16x;
            toolsMenuItem.Name = "toolsMenuItem";
            toolsMenuItem.Size = new Size(189, 24);
            toolsMenuItem.Text = "Tools";
            toolsMenuItem.ToolTipText = "Feature Tools";

            showFeatureMenuItem.Image = Properties.Resources.FeatureExtents_16x;
            showFeatureMenuItem.Name = "showFeatureMenuItem";
            showFeatureMenuItem.Size = new Size(189, 24);
            showFeatureMenuItem.Text = "Zoom to Feature";
            showFeatureMenuItem.ToolTipText = "Show the item";

            editFeatureMenuItem.Image = Properties.Resources.Edit_16x;
            editFeatureMenuItem.Name = "editFeatureMenuItem";
            editFeatureMenuItem.Size = new Size(189, 24);
            editFeatureMenuItem.Text = "Edit Feature";

            LabelMenuItem.Font = new Font("Segoe UI", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            LabelMenuItem.Name = "LabelMenuItem";
            LabelMenuItem.Size = new Size(189, 24);
            LabelMenuItem.Text = "Label";

            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new Size(186, 6);

            Font = new Font("Segoe UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Items.AddRange(new ToolStripItem[]
            {
                LabelMenuItem,
                toolStripSeparator2,
                cutMenuItem,
                copyMenuItem,
                deleteMenuItem,
                toolStripSeparator1,
                editFeatureMenuItem,
                toolsMenuItem,
                showFeatureMenuItem,
                propertiesMenuItem
            });
            Size = new Size(190, 208);
            ResumeLayout(false);
        }
        #endregion
    }
}
