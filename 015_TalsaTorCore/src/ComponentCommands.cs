/*
 * Commands that place plugin controls on the main form's ribbon, which is a tab control whose
 * pages are keyed by category, and that bring a category's page to the front. Both commands check
 * for a main form, then run their work on the form's UI thread through InvokeIfRequired. Any
 * exception becomes a displayed error and a false result. The first add for a category creates
 * that category's page.
 */
using PrideLix.Utility;
using PrideLix.EventBroker;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Interfaces;

namespace TalsaTor.Core
{
    /// <summary>
    /// Activate a tab page on the ribbon, by category
    /// </summary>
    public class ActivateRibbonTab : Command
    {
        private readonly string m_category;

        public ActivateRibbonTab(string category) => m_category = category;

        public override bool Execute(IController controller)
        {
            try
            {
                if (controller.MainForm == null)
                {
                    System.Diagnostics.Trace.TraceError($"{nameof(AddToRibbon)}.{nameof(Execute)}: Error getting main form");
                    return false;
                }
                // The ribbon is a Windows Forms control, so the page switch runs on the thread
                // that owns the form.
                controller.MainForm.InvokeIfRequired(x => ActivateRibbon(controller.MainForm));
                return true;
            }
            catch (System.Exception e)
            {
                controller.UIManager.DisplayError(e, $"{nameof(AddToRibbon)}: Error adding to ribbon");
                return false;
            }
        }

        private void ActivateRibbon(IMainForm mainForm)
        {
            // A category that has no page leaves the current selection unchanged.
            var ribbonPage = mainForm.Ribbon.TabPages.Find(m_category);
            if (ribbonPage == null)
                return;

            // The selection changes only when the ribbon really is a TabControl.
            if (mainForm.Ribbon is TabControl tc)
                tc.SelectedTab = ribbonPage;
        }
    }

    /// <summary>
    /// Add a plugin component to the ribbon bar
    /// </summary>
    public class AddToRibbon : Command
    {
        private readonly IComponent m_component;
        private readonly IPlugin m_plugin;
        private readonly string m_category;
        private readonly string m_name;

        public AddToRibbon(IComponent component, IPlugin plugin, string category, string name = "")
        {
            m_component = component;
            m_category = category;
            m_plugin = plugin;
            m_name = name;
        }

        public override bool Execute(IController controller)
        {
            try
            {
                if (m_component == null)
                {
                    System.Diagnostics.Trace.TraceWarning($"{nameof(AddToRibbon)}.{nameof(Execute)}: Component is null for plugin {m_plugin}");
                    return false;
                }
                if (controller.MainForm == null)
                {
                    System.Diagnostics.Trace.TraceError($"{nameof(AddToRibbon)}.{nameof(Execute)}: Error getting main form");
                    return false;
                }
                // AddRibbon's own early exits only trace an error, so they do not change this true
                // result.
                controller.MainForm.InvokeIfRequired(x => AddRibbon(controller.MainForm));
                return true;
            }
            catch (System.Exception e)
            {
                controller.UIManager.DisplayError(e, $"{nameof(AddToRibbon)}: Error adding to ribbon");
                return false;
            }
        }

        public void AddRibbon(IMainForm form)
        {
            if (m_component is not Control)
            {
                System.Diagnostics.Trace.TraceError($"{nameof(AddToRibbon)}.{nameof(AddRibbon)}: Component to add is not a control");
                return;
            }

            TabPage ribbonPage = form.Ribbon.TabPages.Find(m_category);

            if (ribbonPage == null)
            {
                // A page is created once per category. Its Name holds the category key used for
                // later lookups, and its Tag keeps the owning plugin. The caption falls back to
                // the plugin's name: with name "" and a plugin named X, the caption is X.
                ribbonPage = new TabPage
                {
                    Text = m_name.IsNullOrEmpty() ? m_plugin.Name : m_name,
                    Name = m_category,
                    Tag = m_plugin,
                    UseVisualStyleBackColor = true
                };
                form.Ribbon.TabPages.Add(ribbonPage);
            }
            Control control = m_component as Control;
            // Duplicates are found by control name, so a second, different control with the same
            // Name is not added to the page.
            if (ribbonPage.Controls.ContainsKey(control.Name))
            {
                System.Diagnostics.Trace.TraceError($"{nameof(AddToRibbon)}.{nameof(AddRibbon)}: Control is already added");
                return;
            }

            control.Dock = DockStyle.Left; // add to control with correct docking to prevent later issues
            ribbonPage.SuspendLayout(); // Sets/restores the layout state while adding a plugin button. Needed to fix very slow loading time with multiple plugins
            ribbonPage.Controls.Add(control);
            // Index 0 is the front of the z-order, which Windows Forms docks last, so each new
            // left-docked control lines up to the right of those added before it.
            ribbonPage.Controls.SetChildIndex(control, 0);
            // ResumeLayout(true) runs the single layout pass that was held back while the control
            // was added.
            ribbonPage.ResumeLayout(true);
        }
    }
}
