using System;
using WinForms = System.Windows.Forms;
using Resx = TalsaTor.Search.Properties.Resources;

namespace TalsaTor.Search
{
    using System.Diagnostics;
    using PluginLib;
    using Controls;
    using Interfaces;
    using Interfaces.Plugin;

    /// <summary>
    /// Plugin that searches geocoded databases for locations.
    /// </summary>
    [DebuggerDisplay("Plugin: {Name} ({ID})")]
    public class SearchPlugin2 : PluginBase, IRibbonPlugin
    {
        /// <summary>
        /// Set only by GetRibbon; DoSearch reads its text, so searching assumes the ribbon was
        /// built first.
        /// </summary>
        private SearchControl2 m_control = null;

        /// <summary>
        /// Default instance constructor.
        /// </summary>
        public SearchPlugin2()
            : base("{A25664FB-422F-4330-AC52-95577318F902}", "Search Plugin2",
                "Searches for locations in geocoded databases")
        {
            this.Priority = 800;
            this.Icon = Resx.magnifier;
        }

        // the IPlugin.Category member
        public string Category
        {
            get { return "mapTabPage"; }
        }

        /// <summary>
        /// Get the ribbon that displays by default for this plugin.
        /// </summary>
        public System.ComponentModel.IComponent GetRibbon(IController controller)
        {
            // Ribbon control is created once and cached, so repeated calls return the same
            // instance and the event handlers are never attached twice.
            if (m_control != null)
                return m_control;

            m_control = new TalsaTor.Search.Controls.SearchControl2();

            // add event handlers to this control
            m_control.Search += new EventHandler(this.ShowWindowButton_Activated);
            m_control.SearchKeyPress += new WinForms.KeyPressEventHandler(this.InputBox_KeyPress);
            return m_control;
        }

        //////////////////
        // events

        private void InputBox_KeyPress(object sender, WinForms.KeyPressEventArgs e)
        {
            // Enter may arrive as either carriage return or line feed, so both are accepted;
            // marking it handled keeps the text box from processing the key itself.
            if (e.KeyChar == '\n' || e.KeyChar == '\r')
            {
                e.Handled = true; // handled the enter key
                DoSearch();
            }
        }

        /// <summary>
        /// Event hit when the user clicks on the button to activate the search window.
        /// </summary>
        private void ShowWindowButton_Activated(object sender, EventArgs e) => DoSearch();

        private void SearchButton_Activated(object sender, EventArgs e) => DoSearch();

        //////////////////
        // utilties

        /// <summary>
        /// Open the search results window.
        /// </summary>
        private SearchResultsControl OpenWindow()
        {
            Trace.TraceInformation("SearchPlugin.OpenWindow");

            // An existing results window is reused and brought forward, so repeated searches never
            // open a second window.
            var searchControl = Controller.UIManager.FindControl<SearchResultsControl>();
            if (searchControl != null)
            {
                searchControl.Activate();
                searchControl.BringToFront();
                // The "as" cast yields null if the found window's control is not a
                // SearchResultsControl, and DoSearch then stops without searching.
                return searchControl.Control as SearchResultsControl;
            }
            var control = new SearchResultsControl(Controller);
            // The new window starts floating but may be docked on any side.
            Controller.OpenWindow(control, DockAreas.Float | DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop | DockAreas.DockBottom, DockState.Float, Resx.magnifier);
            return control;
        }

        /// <summary>
        /// Display the search results window and search based on the text in the input text box.
        /// </summary>
        private void DoSearch()
        {
            // Any exception is only traced, not rethrown, so a failed search leaves the UI running
            // with no visible error.
            try
            {
                // get the control
                var control = OpenWindow();
                if (control == null) return;

                // do the search (show results in the window)
                if (string.IsNullOrEmpty(m_control.Text)) return;
                control.Search(m_control.Text);
            }
            catch(Exception ex)
            {
                Trace.TraceError("Error\r\n{0}", ex);
            }
        }
    }
}
