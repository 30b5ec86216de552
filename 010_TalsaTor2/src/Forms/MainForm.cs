using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PrideLix.EventBroker;
using PrideLix.Utility;
using TalsaTor.Core;
using TalsaTor.Data;
using TalsaTor.DockPanelTheme;
using TalsaTor.Interfaces;
using TalsaTor.Interfaces.Actions;
using TalsaTor.Interfaces.UI;
using TalsaTor2.Forms;
using TalsaTor2.Properties;
using WeifenLuo.WinFormsUI.Docking;
using MainMenu = TalsaTor2.Forms.MainMenu;

namespace TalsaTor2
{
    /// <summary>
    /// The main window: a button opening the main menu and a maps drop-down, the ribbon (its Tools
    /// tab holds the tool plugins), and the dock panel holding maps and tool windows. It owns the
    /// controller and the UI manager, fills the menus from the plugins once they are loaded, keeps
    /// its layout and place between runs, and publishes the main window events.
    /// </summary>
    internal class MainForm : Form, IMainForm, IControllable
    {
        private readonly MainMenu m_mainMenu;
        private readonly RibbonControl myRibbon;
        private readonly ToolStrip myToolStrip;
        private readonly ToolStripButton myMenuButton;
        private readonly ToolStripDropDownButton myMapsButton;
        private List<IWndProcHandler> m_wndProcHandlers = new List<IWndProcHandler>();
        private Control m_layerToolbar;

        /// <summary>The ribbon tab holding the active layer's toolbar.</summary>
        internal const string LayerTab = "layerTabPage";

        public MainForm()
        {
            Text = "TalsaTor";
            Size = new Size(1024, 768);
            StartPosition = FormStartPosition.CenterScreen;

            DockPanel = new DockPanel { Dock = DockStyle.Fill, Theme = new BasicTheme(), DocumentStyle = DocumentStyle.DockingWindow };
            DockPanel.ContentAdded += (s, e) => WindowOpened?.Invoke(this, new FormEventArgs(ControlOf(e.Content)));
            DockPanel.ContentRemoved += (s, e) => WindowClosed?.Invoke(this, new FormEventArgs(ControlOf(e.Content)));

            ToolsTab = new TabPage("Tools") { Name = "Tools" };
            myRibbon = new RibbonControl { Dock = DockStyle.Top, Height = 100 };
            myRibbon.TabPages.Add(ToolsTab);

            myMenuButton = new ToolStripButton("TalsaTor", Resources.compass_rose_black_32);
            myMenuButton.Click += (s, e) => m_mainMenu.Show(myToolStrip, new Point(myMenuButton.Bounds.Left, myMenuButton.Bounds.Bottom));
            myMapsButton = new ToolStripDropDownButton("Maps", Resources.Map_32x) { Name = "Maps" };
            // Mono paints the items added through Items, not those handed to the constructor.
            myToolStrip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Top };
            myToolStrip.Items.AddRange(new ToolStripItem[] { myMenuButton, myMapsButton });

            // Docked controls lay out last-added first: the tool strip on top, then the ribbon.
            Controls.Add(DockPanel);
            Controls.Add(myRibbon);
            Controls.Add(myToolStrip);

            UIManager = new UIManager(this);
            Controller = new TalsaTor.Controller.Controller(this, UIManager, Program.EventBroker);
            AttachmentManager.Initialize(Controller);
            Controller.Register(this);
            Controller.Register(UIManager);
            m_mainMenu = new MainMenu(Controller, this);

            UIManager.LoadFormSettings(this);
        }

        #region Properties

        public IController Controller { get; set; }

        internal UIManager UIManager { get; }

        public DockPanel DockPanel { get; }

        public IRibbon Ribbon => myRibbon;

        /// <summary>The ribbon tab holding the tool plugins, one strip per category.</summary>
        internal TabPage ToolsTab { get; }

        internal MainMenu MainMenu => m_mainMenu;

        internal ToolStripDropDownButton MapsMenuItem => myMapsButton;

        /// <summary>The control of the active dock window.</summary>
        IControl IForm.Control => ControlOf(DockPanel.ActiveContent);

        public bool SetController(IController controller)
        {
            Controller = controller;
            return true;
        }

        #endregion

        #region Events

        [EventPublication("event:Window/MainWindow/Loading")]
        public event EventHandler MainWindowLoading;

        [EventPublication("event:Window/MainWindow/Loaded")]
        public event EventHandler MainWindowLoaded;

        [EventPublication("event:Window/MainWindow/Shown")]
        public event EventHandler MainWindowShown;

        [EventPublication("event:Window/MainWindow/Hidden")]
        public event EventHandler MainWindowHidden;

        [EventPublication("event:Window/MainWindow/Closing")]
        public event EventHandler MainWindowClosing;

        [EventPublication("event:Window/MainWindow/Closed")]
        public event EventHandler MainWindowClosed;

        [EventPublication("event:Window/Opened")]
        public event EventHandler<FormEventArgs> WindowOpened;

        [EventPublication("event:Window/Closed")]
        public event EventHandler<FormEventArgs> WindowClosed;

        [EventPublication("event:Window/Help")]
        public event EventHandler<FormEventArgs> WindowHelp;

        [EventPublication("event:Application/LoadErrors")]
        public event EventHandler<LoadErrorsEventArgs> LoadErrors;

        /// <summary>
        /// Fills the main menu's import, export and print drop-downs, the maps drop-down, the Tools
        /// tab and the ribbon from the loaded plugins, and reports plugins that failed to load.
        /// </summary>
        [EventSubscription("event:Application/PluginsLoaded", HandlerStrategy.Publisher)]
        public void PluginsLoaded(object sender, EventArgs e)
        {
            var plugins = Controller.PluginManager;
            UIManager.SetupImportPlugins(plugins, m_mainMenu.ImportMenuItem);
            UIManager.SetupExportPlugins(plugins, m_mainMenu.ExportMenuItem);
            UIManager.SetupPrintPlugins(plugins, m_mainMenu.PrintMenuItem);
            UIManager.SetupMapPlugins(plugins, myMapsButton);
            UIManager.SetupToolPlugins(plugins, ToolsTab);
            UIManager.SetupRibbonPlugins(plugins);
            m_wndProcHandlers = plugins.GetPlugins<IWndProcHandler>();
            if (plugins.LoadErrors.Count > 0)
                LoadErrors?.Invoke(this, new LoadErrorsEventArgs(plugins.LoadErrors));
        }

        /// <summary>
        /// Puts the active layer's toolbar on the ribbon's layer tab, in place of the previous
        /// layer's; a layer without a toolbar leaves no layer tab.
        /// </summary>
        [EventSubscription("event:Map/Layer/Active", HandlerStrategy.UserInterface)]
        public void LayerActive(object sender, LayerEventArgs e)
        {
            if (m_layerToolbar != null)
                Controller.Execute(new RemoveFromRibbon(LayerTab));
            m_layerToolbar = (e.Layer as IImplementRibbon)?.GetToolbarControl(Controller);
            if (m_layerToolbar != null)
                Controller.Execute(new AddToRibbon(m_layerToolbar, null, LayerTab, "Layer"));
        }

        /// <summary>Publishes the help request and opens its page from the documentation, if there.</summary>
        public void HandleHelpRequested(object sender, string text)
        {
            WindowHelp?.Invoke(sender, new FormEventArgs(sender as IControl));
            var page = Path.Combine(Paths.Expand(Configuration.Current.Settings.DocumentationPath ?? ""), "html", text + ".htm");
            if (File.Exists(page))
                Process.Start(page);
        }

        #endregion

        #region Window

        protected override void OnLoad(EventArgs e)
        {
            MainWindowLoading?.Invoke(this, EventArgs.Empty);
            base.OnLoad(e);
            UIManager.LoadLayout(DockPanel);
            MainWindowLoaded?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            MainWindowShown?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (!Visible)
                MainWindowHidden?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Saves the layout and the window's place, then closes the map windows (each may ask to
        /// save its map); a map window left open cancels the close.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (e.Cancel)
                return;
            MainWindowClosing?.Invoke(this, EventArgs.Empty);
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Paths.Expand(Settings.Default.DockingLayoutFileName.Trim())));
                UIManager.SaveLayout(DockPanel);
                UIManager.SaveFormSettings(this);
            }
            catch (Exception ex)
            {
                Trace.TraceError("MainForm.OnFormClosing: Error saving the layout:\r\n{0}", ex);
            }
            foreach (var form in DockPanel.Contents.OfType<MapForm>().ToList())
                form.Close();
            e.Cancel = DockPanel.Contents.OfType<MapForm>().Any();
        }

        /// <summary>
        /// Saves the configuration for the next start (each plugin's settings, and the plugins a
        /// package installed this run), then lets go of the main menu and the UI manager.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            MainWindowClosed?.Invoke(this, EventArgs.Empty);
            Controller.Execute(new SavePlugins());
            Configuration.SaveConfig();
            m_mainMenu.Close();
            Controller.Unregister(m_mainMenu);
            Controller.Unregister(UIManager);
            Controller.Unregister(this);
        }

        /// <summary>Lets the window message handlers (plugins) see every message first.</summary>
        protected override void WndProc(ref Message m)
        {
            foreach (var handler in m_wndProcHandlers)
                handler.WndProc(ref m);
            base.WndProc(ref m);
        }

        private static IControl ControlOf(IDockContent content) => (content as IForm)?.Control ?? content as IControl;

        #endregion

        /// <summary>The ribbon: a tab control whose pages hold the plugins' tool strips.</summary>
        private class RibbonControl : TabControl, IRibbon
        {
        }
    }
}
