/*
 * Hosts an ExtendedWebBrowser inside a user control that also has an address bar, a back-history
 * stack and a popup filter. The constructor creates the browser, wires its events and places it in
 * the container panel. The address bar stays hidden until the context menu item turns it on.
 * Browser_Navigating pushes the previous address onto m_history before recording the new one, and
 * OnKeyDown pops that stack on Alt+Back. The Navigated, DocumentCompleted and DownloadComplete
 * handlers all call UpdateAddressBox, which keeps the text box in step with the loaded document.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PrideLix.WebBrowser2;
using PrideLix.Utility;

namespace TalsaTor.Tools.WebBrowser
{
    public partial class WebBrowserControl : TalsaTor.Controls.InternalUserControl
    {
        #region Fields

        /// <summary>
        /// Navigations to this address never become m_current and never cause a history push, so
        /// blank loads leave back-history as it was.
        /// </summary>
        private const string BlankUrl = "about:blank";

        private readonly PrideLix.WebBrowser2.ExtendedWebBrowser m_browser;
        /// <summary>
        /// Previously visited addresses, with the most recent on top; Browser_Navigating skips a
        /// push when the top already equals m_current.
        /// </summary>
        private readonly Stack<string> m_history = new Stack<string>();
        /// <summary>
        /// Address of the page most recently navigated to. A null or empty value suppresses the
        /// next history push.
        /// </summary>
        private string m_current; 

        #endregion

        #region WebBrowserControl

        public WebBrowserControl(string title)
        {
            InitializeComponent();

            this.Text = title;
            // The address bar starts hidden; ShowAddressBarToolStripMenuItem_Click shows or hides
            // it from the menu item's checked state.
            myTopPanel.Visible = false;

            m_browser = new PrideLix.WebBrowser2.ExtendedWebBrowser
            {
                ScriptErrorsSuppressed = true,
                Dock = DockStyle.Fill
            };

            m_browser.Navigating += Browser_Navigating;
            m_browser.DownloadComplete += Browser_DownloadComplete;
            m_browser.Navigated += Browser_Navigated;
            m_browser.StartNewWindow += Browser_StartNewWindow;
            m_browser.DocumentCompleted += Browser_DocumentCompleted;
            m_browser.DocumentTitleChanged += Browser_DocumentTitleChanged;
            m_browser.PreviewKeyDown += Browser_PreviewKeyDown;

            this.myContainerPanel.Controls.Add(m_browser);
        } 

        #endregion

        #region Extended WebBrowser Methods

        public void Write(string html)
        {
            m_browser.DocumentText = html;
        }

        public void Navigate(string file)
        {
            m_browser.Navigate(file);
        }

        public void SetScriptObject(object obj)
        {
            m_browser.ObjectForScripting = obj;
        } 

        #endregion
        
        #region Event Handlers

        /// <summary>
        /// Both branches mark arrow keys, plain or with Alt, as input keys, so they are handled as
        /// input rather than used to move focus between controls.
        /// </summary>
        private void Browser_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            switch (e.KeyData)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                    e.IsInputKey = true;
                    break;
                case Keys.Alt | Keys.Left:
                case Keys.Alt | Keys.Up:
                case Keys.Alt | Keys.Right:
                case Keys.Alt | Keys.Down:
                    e.IsInputKey = true;
                    break;
            }
        }

        private void Browser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            // Example: if history is [A] and m_current is B, navigating to C pushes B. If the top
            // of the stack is already B, nothing is pushed, so the stack holds no consecutive
            // duplicates.
            if (!StringHelper.IsNullOrEmpty(m_current) && e.Url.ToString() != BlankUrl)
                if (!(m_history.Count > 0 && m_history.Peek() == m_current))
                    m_history.Push(m_current);

            // Subscribers get this control as sender and the browser's own args. The history push
            // above has already happened, and m_current still holds the old address.
            if (Navigating != null)
                Navigating(this, e);

            if (e.Url.ToString() != BlankUrl)
                m_current = e.Url.ToString();
        }

        private void Browser_DocumentTitleChanged(object sender, EventArgs e)
        {
            // Empty titles are ignored, so Text keeps the last non-empty title; the title is
            // copied only when SetTitle is true.
            if (StringHelper.IsNullOrEmpty(m_browser.DocumentTitle)) return;
            if (SetTitle) this.Text = m_browser.DocumentTitle;
        }

        private void Browser_DownloadComplete(object sender, EventArgs e)
        {
            if (this.WebBrowser.Document != null)
            {
                // Window_Error marks script errors as handled, so the page's own error reporting
                // is suppressed.
                this.WebBrowser.Document.Window.Error += Window_Error;
                UpdateAddressBox();
            }
        }

        private void Window_Error(object sender, HtmlElementErrorEventArgs e)
        {
            e.Handled = true;
        }


        private void Browser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            UpdateAddressBox();
        } 

        private void Browser_StartNewWindow(object sender, BrowserNavigatingEventArgs e)
        {
            // New windows with no context, or opened from a hyperlink, are allowed at every filter
            // level; all others depend on FilterLevel.
            bool isPopup = e.NavigationContext == UrlContext.None ||
                (e.NavigationContext & UrlContext.HyperLink) == UrlContext.HyperLink;

            if (!isPopup)
            {
                // None allows all. Low allows the window when the page is not insecure, and
                // otherwise applies Medium's rule. Medium allows it only when both the AutoClick
                // and Submit flags are set. High has no case, so every window reaching this switch
                // at High is cancelled.
                switch (FilterLevel)
                {
                    case PopupBlockerFilterLevel.None:
                        isPopup = true;
                        break;
                    case PopupBlockerFilterLevel.Low:
                        if (this.WebBrowser.EncryptionLevel != WebBrowserEncryptionLevel.Insecure)
                        {
                            isPopup = true;
                            break;
                        }
                        goto case PopupBlockerFilterLevel.Medium;
                    case PopupBlockerFilterLevel.Medium:
                        if ((e.NavigationContext & UrlContext.AutoClick) == UrlContext.AutoClick && 
                            (e.NavigationContext & UrlContext.Submit) == UrlContext.Submit)
                                isPopup = true;
                        break;
                }
            }
            if (!isPopup)
                e.Cancel = true;
        }

        private void Browser_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            UpdateAddressBox();
        }

        private void AddressTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            // Return navigates to the typed address, and e.Handled keeps the key from being
            // processed further.
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                e.Handled = true;
                Navigate();
            }
        }

        private void ContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            myShowAddressBarToolStripMenuItem.Checked = myTopPanel.Visible;
        }
        
        private void ShowAddressBarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            myTopPanel.Visible = myShowAddressBarToolStripMenuItem.Checked;
        }
        
        private void GoButton_Click(object sender, EventArgs e)
        {
            Navigate(); 
        }
        #endregion

        #region Private Methods
        private void UpdateAddressBox()
        {
            // The comparison ignores case, so the box is not rewritten when the URLs differ only
            // in letter case.
            if (this.WebBrowser.Document == null) return;
            string docUrl = this.WebBrowser.Document.Url.ToString();
            if (!docUrl.Equals(myAddressTextBox.Text, StringComparison.InvariantCultureIgnoreCase))
                myAddressTextBox.Text = docUrl;
        }

        private void Navigate()
        {
            // Passes the raw text of the address box to the browser.
            this.WebBrowser.Navigate(myAddressTextBox.Text);
        } 

        #endregion

        #region Protected Members

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Alt+Back or Alt+BrowserBack pops one history entry; nothing happens when the stack
            // is empty.
            if ((e.Alt && e.KeyCode == Keys.Back) || (e.Alt && e.KeyCode == Keys.BrowserBack))
                if (m_history.Count > 0)
                {
                    // Clearing m_current stops Browser_Navigating from pushing the page being
                    // left. Example: history [A] and current B become an empty history and current
                    // A.
                    m_current = null;
                    Navigate(m_history.Pop());
                }
        } 

        #endregion

        #region Properties

        public bool SetTitle { get; set; } 

        public Uri Url
        {
            get
            {
                return this.WebBrowser.Url;
            }
            set
            {
                // Also writes the text box directly. value must be non-null, because ToString is
                // called on it.
                this.WebBrowser.Url = value;
                myAddressTextBox.Text = value.ToString();
            }
        }

        #endregion

        #region Popup BlockerFilterLevel
        public enum PopupBlockerFilterLevel 
        {
            None,
            Low,
            Medium,
            High
        }

        public PopupBlockerFilterLevel FilterLevel { get; set; }

        #endregion

        #region WebBrowser

        /// <summary>
        /// The handlers in this class reach the browser through this property as well as through
        /// m_browser; both refer to the same instance.
        /// </summary>
        public ExtendedWebBrowser WebBrowser
        {
            get
            {
                return m_browser;
            }
        } 

        #endregion

        #region Events
        public event WebBrowserNavigatingEventHandler Navigating; 
        #endregion
    }
}
