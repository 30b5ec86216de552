/*
 * Removes either a whole tab or one named control from the main form's ribbon. Execute returns
 * false without logging when there is no main form. Otherwise it runs RemoveRibbon through
 * InvokeIfRequired and reports true even when nothing matched. Exceptions are shown through the UI
 * manager.
 */
using System;
using System.Windows.Forms;
using PrideLix.Utility;
using TalsaTor.Interfaces;

namespace TalsaTor.Core
{
    public class RemoveFromRibbon : Command
    {
        #region attributes

        
        private readonly string m_category;
        private readonly string m_name;
        

        #endregion

        #region constructors

        public RemoveFromRibbon(string category, string name = "")
        {
            m_category = category;
            m_name = name;

        }

        #endregion

        public override bool Execute(IController controller)
        {
            try
            {
                Trace.TraceVerbose("RemoveFromRibbon.Execute: Removing from the ribbon");
                var form = controller.MainForm;
                if (form == null)
                {
                    return false;
                }
                form.InvokeIfRequired(x => RemoveRibbon(x), false);

                return true;
            }
            catch (Exception x)
            {
                controller.UIManager.DisplayError(x, "RemoveFromRibbon: Error removing from the ribbon");
                return false;
            }
        }

        private void RemoveRibbon(IMainForm form)
        {
            var category = form.Ribbon.TabPages.Find(m_category);
            if (category == null)
                return;

            // A null or empty name removes the whole tab found by category; otherwise only a
            // control with that key is removed. A missing tab or key does nothing.
            if (string.IsNullOrEmpty(m_name))
            {
                form.Ribbon.TabPages.Remove(category);
            }
            else if (category.Controls.ContainsKey(m_name))
                category.Controls.RemoveByKey(m_name);
        }
    }
}
