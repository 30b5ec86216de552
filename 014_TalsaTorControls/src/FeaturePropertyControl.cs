/*
 * Shows one feature's icon and name above a scrolling stack of aspect editors, each wrapped in a
 * collapsible group box. SetFeature stores the feature and calls AddControls, which unregisters
 * and disposes the previous editors before asking each aspect to create a new one through
 * Controller.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using TalsaTor.Controllers;
using Extensions = TalsaTor.Controllers.Extensions;
using TalsaTor.Interfaces;

namespace TalsaTor.Controls
{
    public partial class FeaturePropertyControl : InternalUserControl
    {
        private IFeature m_feature;

        public FeaturePropertyControl()
        {
            InitializeComponent();
        }

        public void SetFeature(IFeature feature)
        {
            if (IsDisposed)
                return;

            // Passing the current feature again keeps the existing editors; passing null clears
            // the icon and label but still rebuilds the panel.
            if (m_feature == feature)
                return;

            m_feature = feature;

            myIconPictureBox.Image = feature != null ? Data.FeatureModel.FeatureHelper.GetImage(feature, 64) : null;
            myFeatureLabel.Text = feature?.Name;

            AddControls();
        }

        private void AddControls()
        {
            // Each group box docks Top, and the control added last appears at the top, so
            // descending order puts the lowest Index first.
            var aspects = Extensions.GetAspects(Controller, m_feature, "").OrderByDescending(x => x.Index);

            SuspendLayout();
            myAspectsPanel.SuspendLayout();
            var oldControls = myAspectsPanel.Controls.Cast<Control>().ToArray();
            myAspectsPanel.Controls.Clear();
            foreach (var oldControl in oldControls)
            {
                // Children are unregistered from Controller before disposal, so Controller does
                // not keep disposed controls.
                foreach (var aspect in oldControl.Controls.OfType<IControllable>())
                    Controller.Unregister(aspect);
                oldControl.Dispose();
            }

            foreach (var aspect in aspects)
            {
                var control = aspect.Create(Controller, m_feature) as Control;
                // An aspect whose result is not a Control is skipped with a warning rather than
                // stopping the rebuild.
                if (control == null)
                {
                    Trace.TraceWarning("EditFeatureProperties: Aspect control from plugin {0} not of the correct type", aspect.Name);
                    continue;
                }

                AddControl(control);
            }

            myAspectsPanel.ResumeLayout();
            ResumeLayout();
        }

        private void AddControl(Control control)
        {
            if (control == null)
                return;

            var groupBox = new CollapsibleGroupBox
            {
                Dock = DockStyle.Top,
                AutoSize = true,
                Location = new System.Drawing.Point(0, 0),
                Size = new System.Drawing.Size(275, control.Height + 23),
                TabStop = false,
                Text = control.Text,
                Icon = (control as IFeatureControl)?.Icon
            };

            // A zero width removes the width limits, so the docked control can stretch to the
            // group box width while its height limits stay.
            control.MaximumSize = new Size(0, control.MaximumSize.Height);
            control.MinimumSize = new Size(0, control.MinimumSize.Height);
            control.Dock = DockStyle.Top;

            groupBox.Controls.Add(control);
            myAspectsPanel.Controls.Add(groupBox);
        }
    }
}
