/*
 * Builds a tabbed dialog that shows the entry assembly's version and build details, the current
 * licence key and its expiry, an editable grid over the configuration object, a plugin editor,
 * menu-order buttons and three local HTML documents. The constructor reads Configuration.Current
 * and a KeyManager built from its key to fill the controls, so InitializeComponent must run first
 * because it creates every field the constructor touches. Pressing OK writes the grid's object
 * back and, when the plugin editor holds data, replaces the plugin list and saves. Entering a new
 * key saves on its own, apart from OK. Explicit interface members forward IForm and IControl calls
 * to the base form.
 */
using TalsaTor.CommonUI;
using TalsaTor.Controls.Properties;
using TalsaTor.Data;
using TalsaTor.Interfaces;
using TalsaTor.Management;
using PrideLix.Utility;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TalsaTor.Controls
{
    /// <summary>
    /// Dialog showing the about information, licence key, settings and plugins.
    /// </summary>
    public class OptionsForm
           : BaseDialog
           , IControllable
           , IForm
           , IControl
    {
        private TabControl myTabControl;
        private TabPage myAboutTabPage;
        private TabPage myAckTabPage;
        private TabPage myKeyTabPage;
        private TabPage myLicenceTabPage;
        private TabPage mySettingsTabPage;
        private TabPage myPluginsTabPage;
        private TabPage myLegalTabPage;
        private LinkLabel myLinkLabel;
        private Label myDedicationLabel;
        private Label myAppConfigurationLabel;
        private Label copyrightLabel1;
        private Label myAppVersionLabel;
        private Label productLabel1;
        private PictureBox myLogoPictureBox;
        private PrideLix.WebBrowser2.ExtendedWebBrowser myAckWebBrowser;
        private PrideLix.WebBrowser2.ExtendedWebBrowser myLegalWebBrowser;
        private PrideLix.WebBrowser2.ExtendedWebBrowser licencesWebBrowser;
        private CheckedListBox checkedListBox1;
        private Label myExpireDaysLabel;
        private TextBox myExpireDaysTextBox;
        private DateTimePicker myExpiresDateTimePicker;
        private Label myExpiresLabel;
        private TextBox myKeyTextBox;
        private Label myKeyLabel;
        private PropertyGrid settingsPopertyGrid;
        private BindingSource assemblyInfoBindingSource;
        private ImageList imageList1;
        private PluginControl pluginControl;
        private System.ComponentModel.IContainer components = null;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem openConfigurationxmlToolStripMenuItem;
        private ToolStripMenuItem restartToolStripMenuItem;
        private Button myNewKeyButton;
        private TabPage myMenuTabPage;
        private Button myOrderExportMenuButton;
        private Button myOrderImportMenuButton;

        /// <summary>
        /// The controller is assigned directly rather than through SetController, so no Register
        /// call happens here; it must expose PluginManager, which is read further down.
        /// </summary>
        public OptionsForm(IController controller)
        {
            InitializeComponent();

            myOKButton.Click += OKButton_Click;

            Controller = controller;

            // This KeyManager, built from the stored key string, drives the configuration label,
            // the expiry fields and the feature list below.
            KeyManager key = new KeyManager(Configuration.Current.Key);

            // A PropertyGrid edits its selected object in place, so changes made in the grid land
            // on the object Configuration.Current returned even before OK is pressed.
            settingsPopertyGrid.SelectedObject = Configuration.Current;

            AssemblyInfo info = new AssemblyInfo(System.Reflection.Assembly.GetEntryAssembly());

            assemblyInfoBindingSource.DataSource = info;

            myAppVersionLabel.Text = "Version: " + info.FileVersion + " \"" + info.Description + "\" - " + info.Configuration;

            myAppConfigurationLabel.Text = key.ConfigurationString();

            myKeyTextBox.Text = Configuration.Current.Key;

            // The expiry date and day count appear only for a demo key that carries an expiry
            // date; otherwise all four controls stay hidden.
            if (key.IsDemo && key.Expires.HasValue)
            {
                myExpiresDateTimePicker.Visible = true;
                myExpiresLabel.Visible = true;
                myExpiresDateTimePicker.Value = key.Expires.GetValueOrDefault(myExpiresDateTimePicker.MinDate);
                myExpireDaysLabel.Visible = true;
                myExpireDaysTextBox.Visible = true;
                // The count is fractional and uses the local clock: an expiry at noon ten days
                // ahead, read at 06:00, gives 9.75; a past expiry gives a negative number.
                TimeSpan days = key.Expires.GetValueOrDefault() - DateTime.Now;
                myExpireDaysTextBox.Text = days.TotalDays.ToString();
            }
            else
            {
                myExpiresLabel.Visible = false;
                myExpireDaysLabel.Visible = false;
                myExpiresDateTimePicker.Visible = false;
                myExpireDaysTextBox.Visible = false;
            }

            var buildConfig = key.GetBuildConfig();

            // The items must be added before the loop, because the loop finds each entry's index
            // by its key; the list is disabled in the designer, so it only displays the flags.
            checkedListBox1.Items.AddRange(buildConfig.Keys.ToArray());

            foreach (string key1 in buildConfig.Keys)
                checkedListBox1.SetItemChecked(checkedListBox1.Items.IndexOf(key1), buildConfig[key1]);

            // The editor works on the controller's plugin manager, and its result is read back as
            // PluginData when OK is clicked.
            pluginControl.Manager = Controller.PluginManager;
            pluginControl.Editable = true;

            // The documentation path is expanded first, then combined with a relative HTML path
            // for each of the three browser tabs.
            myLegalWebBrowser.Navigate(System.IO.Path.Combine(Paths.Expand(Configuration.Current.Settings.DocumentationPath), "html/Agreement.htm"));

            licencesWebBrowser.Navigate(System.IO.Path.Combine(Paths.Expand(Configuration.Current.Settings.DocumentationPath), "html/Licences.htm"));

            myAckWebBrowser.Navigate(System.IO.Path.Combine(Paths.Expand(Configuration.Current.Settings.DocumentationPath), "html/Acknowledgements.htm"));
        }

        public Image Logo
        {
            set { myLogoPictureBox.Image = value; }
            get { return myLogoPictureBox.Image; }
        }

        public string Dedication
        {
            set { myDedicationLabel.Text = value; }
            get { return myDedicationLabel.Text; }
        }

        public IController Controller { get; internal set; }

        public IControl Control => null;

        /// <summary>
        /// Unregisters from the old controller before switching. Either controller may be null, and
        /// in that case nothing is registered. The method always returns true.
        /// </summary>
        public bool SetController(IController controller)
        {
            Controller?.Unregister(this);

            Controller = controller;

            Controller?.Register(this);

            return true;
        }

        /// <summary>
        /// The grid's object is handed back with an as-cast. The plugin list is cleared and
        /// refilled, rather than appended to, and the configuration is saved only when the plugin
        /// editor returns data.
        /// </summary>
        private void OKButton_Click(object sender, EventArgs e)
        {
            Configuration.SetConfig(settingsPopertyGrid.SelectedObject as Configuration);
            if (pluginControl.PluginData != null)
            {
                Configuration.Current.Plugins.Clear();
                Configuration.Current.Plugins.AddRange(pluginControl.PluginData);
                Configuration.SaveConfig();
            }
        }

        /// <summary>
        /// A failure to start the external process is only traced; the user sees no message.
        /// </summary>
        private void LinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("http://www.mapmaker.example");
            }
            catch (Exception exc)
            {
                Trace.TraceError("OptionsForm.LinkLabelClicked: Error launching web site:\r\n{0}", exc);
            }
        }

        /// <summary>
        /// Opens the configuration file with whatever program the shell associates with it; errors
        /// are only traced.
        /// </summary>
        private void OpenConfigurationxmlToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(Configuration.FileName);
            }
            catch (Exception exc)
            {
                Trace.TraceError("OptionsForm.OpenConfigurationxmlTool: Error:\r\n{0}", exc);
            }
        }

        private void RestartToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Application.Restart shuts the application down and starts a new instance.
            Application.Restart();
        }

        /// <summary>
        /// After the user confirms, Util.GetNewKey works on a fresh KeyManager. On success the new
        /// key is stored and saved at once, whether or not OK is pressed later, and takes effect
        /// after a restart. Any exception is traced and also shown to the user.
        /// </summary>
        private void NewKeyButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show(this, "You're about to enter a new license key. If you need to revert to the old license in the future, please remember to write it down.",
                    "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                    return;

                KeyManager key = new KeyManager(Configuration.Current.Key);

                if (Util.GetNewKey(key, null))
                {
                    Configuration.Current.Key = key.Key;
                    Configuration.SaveConfig();
                    MessageForm.Show(this, "Query", "New key valid: please restart the program.", MessageFormIcons.Information);
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("OptionsForm.NewKey: Error entering new license key:\r\n{0}", ex);
                MessageForm.Show(this, "Error", "Error entering new license key: " + ex.Message, MessageFormIcons.Error);
            }
        }

        private void OrderImportMenuButton_Click(object sender, EventArgs e)
        {
            // Passes the controller's import plugins, in the controller's order, to a modal
            // ordering dialog; the dialog's result is not read here.
            new ChangePluginOrderForm(Controller.Plugins.OfType<IImportPlugin>().Cast<IPlugin>().ToList()).ShowDialog(this);
        }

        private void OrderExportMenuButton_Click(object sender, EventArgs e)
        {
            new ChangePluginOrderForm(Controller.Plugins.OfType<IExportPlugin>().Cast<IPlugin>().ToList()).ShowDialog(this);
        }

        private void AboutTabPage_Click(object sender, EventArgs e)
        {

        }

        #region "Infrastructure - WinForms generated code"
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The component container, which holds the context menu, binding source and image
            // list, is disposed only on an explicit dispose.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsForm));
            this.myTabControl = new System.Windows.Forms.TabControl();
            this.myAboutTabPage = new System.Windows.Forms.TabPage();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openConfigurationxmlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.restartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.myLinkLabel = new System.Windows.Forms.LinkLabel();
            this.myDedicationLabel = new System.Windows.Forms.Label();
            this.myAppConfigurationLabel = new System.Windows.Forms.Label();
            this.copyrightLabel1 = new System.Windows.Forms.Label();
            this.assemblyInfoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.myAppVersionLabel = new System.Windows.Forms.Label();
            this.productLabel1 = new System.Windows.Forms.Label();
            this.myLogoPictureBox = new System.Windows.Forms.PictureBox();
            this.myAckTabPage = new System.Windows.Forms.TabPage();
            this.myAckWebBrowser = new PrideLix.WebBrowser2.ExtendedWebBrowser();
            this.myKeyTabPage = new System.Windows.Forms.TabPage();
            this.myNewKeyButton = new System.Windows.Forms.Button();
            this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
            this.myExpireDaysLabel = new System.Windows.Forms.Label();
            this.myExpireDaysTextBox = new System.Windows.Forms.TextBox();
            this.myExpiresDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.myExpiresLabel = new System.Windows.Forms.Label();
            this.myKeyTextBox = new System.Windows.Forms.TextBox();
            this.myKeyLabel = new System.Windows.Forms.Label();
            this.myLicenceTabPage = new System.Windows.Forms.TabPage();
            this.licencesWebBrowser = new PrideLix.WebBrowser2.ExtendedWebBrowser();
            this.mySettingsTabPage = new System.Windows.Forms.TabPage();
            this.settingsPopertyGrid = new System.Windows.Forms.PropertyGrid();
            this.myPluginsTabPage = new System.Windows.Forms.TabPage();
            this.pluginControl = new TalsaTor.Controls.PluginControl();
            this.myMenuTabPage = new System.Windows.Forms.TabPage();
            this.myOrderExportMenuButton = new System.Windows.Forms.Button();
            this.myOrderImportMenuButton = new System.Windows.Forms.Button();
            this.myLegalTabPage = new System.Windows.Forms.TabPage();
            this.myLegalWebBrowser = new PrideLix.WebBrowser2.ExtendedWebBrowser();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.myTabControl.SuspendLayout();
            this.myAboutTabPage.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.assemblyInfoBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myLogoPictureBox)).BeginInit();
            this.myAckTabPage.SuspendLayout();
            this.myKeyTabPage.SuspendLayout();
            this.myLicenceTabPage.SuspendLayout();
            this.mySettingsTabPage.SuspendLayout();
            this.myPluginsTabPage.SuspendLayout();
            this.myMenuTabPage.SuspendLayout();
            this.myLegalTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // myBottomPanel
            // 
            this.myBottomPanel.Location = new System.Drawing.Point(0, 489);
            this.myBottomPanel.Size = new System.Drawing.Size(835, 50);
            // 
            // myTabControl
            // 
            this.myTabControl.Controls.Add(this.myAboutTabPage);
            this.myTabControl.Controls.Add(this.myAckTabPage);
            this.myTabControl.Controls.Add(this.myKeyTabPage);
            this.myTabControl.Controls.Add(this.myLicenceTabPage);
            this.myTabControl.Controls.Add(this.mySettingsTabPage);
            this.myTabControl.Controls.Add(this.myPluginsTabPage);
            this.myTabControl.Controls.Add(this.myMenuTabPage);
            this.myTabControl.Controls.Add(this.myLegalTabPage);
            this.myTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTabControl.Font = new System.Drawing.Font("Tahoma", 14.25F);
            this.myTabControl.ImageList = this.imageList1;
            this.myTabControl.ItemSize = new System.Drawing.Size(110, 32);
            this.myTabControl.Location = new System.Drawing.Point(0, 0);
            this.myTabControl.Name = "myTabControl";
            this.myTabControl.SelectedIndex = 0;
            this.myTabControl.Size = new System.Drawing.Size(835, 489);
            this.myTabControl.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
            this.myTabControl.TabIndex = 14;
            // 
            // myAboutTabPage
            // 
            this.myAboutTabPage.ContextMenuStrip = this.contextMenuStrip1;
            this.myAboutTabPage.Controls.Add(this.myLinkLabel);
            this.myAboutTabPage.Controls.Add(this.myDedicationLabel);
            this.myAboutTabPage.Controls.Add(this.myAppConfigurationLabel);
            this.myAboutTabPage.Controls.Add(this.copyrightLabel1);
            this.myAboutTabPage.Controls.Add(this.myAppVersionLabel);
            this.myAboutTabPage.Controls.Add(this.productLabel1);
            this.myAboutTabPage.Controls.Add(this.myLogoPictureBox);
            this.myAboutTabPage.ImageIndex = 0;
            this.myAboutTabPage.Location = new System.Drawing.Point(4, 36);
            this.myAboutTabPage.Name = "myAboutTabPage";
            this.myAboutTabPage.Size = new System.Drawing.Size(827, 449);
            this.myAboutTabPage.TabIndex = 0;
            this.myAboutTabPage.Text = "About";
            this.myAboutTabPage.UseVisualStyleBackColor = true;
            this.myAboutTabPage.Click += new System.EventHandler(this.AboutTabPage_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openConfigurationxmlToolStripMenuItem,
            this.restartToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(195, 48);
            // 
            // openConfigurationxmlToolStripMenuItem
            // 
            this.openConfigurationxmlToolStripMenuItem.Image = global::TalsaTor.Controls.Properties.Resources.OK_32x;
            this.openConfigurationxmlToolStripMenuItem.Name = "openConfigurationxmlToolStripMenuItem";
            this.openConfigurationxmlToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.openConfigurationxmlToolStripMenuItem.Text = "Edit Configuration.xml";
            this.openConfigurationxmlToolStripMenuItem.Click += new System.EventHandler(this.OpenConfigurationxmlToolStripMenuItem_Click);
            // 
            // restartToolStripMenuItem
            // 
            this.restartToolStripMenuItem.Image = global::TalsaTor.Controls.Properties.Resources.Cancel_32x;
            this.restartToolStripMenuItem.Name = "restartToolStripMenuItem";
            this.restartToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.restartToolStripMenuItem.Text = "Restart";
            this.restartToolStripMenuItem.Click += new System.EventHandler(this.RestartToolStripMenuItem_Click);
            // 
            // myLinkLabel
            // 
            this.myLinkLabel.AutoSize = true;
            this.myLinkLabel.Location = new System.Drawing.Point(162, 131);
            this.myLinkLabel.Name = "myLinkLabel";
            this.myLinkLabel.Size = new System.Drawing.Size(223, 23);
            this.myLinkLabel.TabIndex = 22;
            this.myLinkLabel.TabStop = true;
            this.myLinkLabel.Text = "mapmaker.example";
            this.myLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabel_LinkClicked);
            // 
            // myDedicationLabel
            // 
            this.myDedicationLabel.AutoSize = true;
            this.myDedicationLabel.Location = new System.Drawing.Point(162, 157);
            this.myDedicationLabel.Name = "myDedicationLabel";
            this.myDedicationLabel.Size = new System.Drawing.Size(548, 92);
            this.myDedicationLabel.TabIndex = 21;
            this.myDedicationLabel.Text = resources.GetString("myDedicationLabel.Text");
            // 
            // myAppConfigurationLabel
            // 
            this.myAppConfigurationLabel.BackColor = System.Drawing.Color.Transparent;
            this.myAppConfigurationLabel.Location = new System.Drawing.Point(162, 108);
            this.myAppConfigurationLabel.Name = "myAppConfigurationLabel";
            this.myAppConfigurationLabel.Size = new System.Drawing.Size(208, 23);
            this.myAppConfigurationLabel.TabIndex = 20;
            this.myAppConfigurationLabel.Text = "<configuration>";
            // 
            // copyrightLabel1
            // 
            this.copyrightLabel1.BackColor = System.Drawing.Color.Transparent;
            this.copyrightLabel1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.assemblyInfoBindingSource, "Copyright", true));
            this.copyrightLabel1.Location = new System.Drawing.Point(162, 85);
            this.copyrightLabel1.Name = "copyrightLabel1";
            this.copyrightLabel1.Size = new System.Drawing.Size(153, 23);
            this.copyrightLabel1.TabIndex = 17;
            this.copyrightLabel1.Text = "<copyright>";
            // 
            // assemblyInfoBindingSource
            // 
            this.assemblyInfoBindingSource.DataSource = typeof(PrideLix.Utility.AssemblyInfo);
            // 
            // myAppVersionLabel
            // 
            this.myAppVersionLabel.BackColor = System.Drawing.Color.Transparent;
            this.myAppVersionLabel.Location = new System.Drawing.Point(162, 62);
            this.myAppVersionLabel.Name = "myAppVersionLabel";
            this.myAppVersionLabel.Size = new System.Drawing.Size(153, 23);
            this.myAppVersionLabel.TabIndex = 18;
            this.myAppVersionLabel.Text = "<version>";
            // 
            // productLabel1
            // 
            this.productLabel1.BackColor = System.Drawing.Color.Transparent;
            this.productLabel1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.assemblyInfoBindingSource, "Product", true));
            this.productLabel1.Font = new System.Drawing.Font("Segoe UI", 18F);
            this.productLabel1.Location = new System.Drawing.Point(159, 22);
            this.productLabel1.Name = "productLabel1";
            this.productLabel1.Size = new System.Drawing.Size(334, 40);
            this.productLabel1.TabIndex = 19;
            this.productLabel1.Text = "<product>";
            // 
            // myLogoPictureBox
            // 
            this.myLogoPictureBox.BackColor = System.Drawing.Color.Transparent;
            this.myLogoPictureBox.Image = global::TalsaTor.Controls.Properties.Resources.compass_rose_black;
            this.myLogoPictureBox.Location = new System.Drawing.Point(25, 22);
            this.myLogoPictureBox.Name = "myLogoPictureBox";
            this.myLogoPictureBox.Size = new System.Drawing.Size(128, 128);
            this.myLogoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.myLogoPictureBox.TabIndex = 16;
            this.myLogoPictureBox.TabStop = false;
            // 
            // myAckTabPage
            // 
            this.myAckTabPage.Controls.Add(this.myAckWebBrowser);
            this.myAckTabPage.ImageIndex = 1;
            this.myAckTabPage.Location = new System.Drawing.Point(4, 36);
            this.myAckTabPage.Name = "myAckTabPage";
            this.myAckTabPage.Size = new System.Drawing.Size(781, 449);
            this.myAckTabPage.TabIndex = 1;
            this.myAckTabPage.Text = "Acknowledgements";
            this.myAckTabPage.UseVisualStyleBackColor = true;
            // 
            // myAckWebBrowser
            // 
            this.myAckWebBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myAckWebBrowser.Location = new System.Drawing.Point(0, 0);
            this.myAckWebBrowser.MinimumSize = new System.Drawing.Size(274, 120);
            this.myAckWebBrowser.Name = "myAckWebBrowser";
            this.myAckWebBrowser.Size = new System.Drawing.Size(781, 449);
            this.myAckWebBrowser.TabIndex = 2;
            // 
            // myKeyTabPage
            // 
            this.myKeyTabPage.Controls.Add(this.myNewKeyButton);
            this.myKeyTabPage.Controls.Add(this.checkedListBox1);
            this.myKeyTabPage.Controls.Add(this.myExpireDaysLabel);
            this.myKeyTabPage.Controls.Add(this.myExpireDaysTextBox);
            this.myKeyTabPage.Controls.Add(this.myExpiresDateTimePicker);
            this.myKeyTabPage.Controls.Add(this.myExpiresLabel);
            this.myKeyTabPage.Controls.Add(this.myKeyTextBox);
            this.myKeyTabPage.Controls.Add(this.myKeyLabel);
            this.myKeyTabPage.ImageIndex = 2;
            this.myKeyTabPage.Location = new System.Drawing.Point(4, 36);
            this.myKeyTabPage.Name = "myKeyTabPage";
            this.myKeyTabPage.Size = new System.Drawing.Size(781, 449);
            this.myKeyTabPage.TabIndex = 2;
            this.myKeyTabPage.Text = "Key";
            this.myKeyTabPage.UseVisualStyleBackColor = true;
            // 
            // myNewKeyButton
            // 
            this.myNewKeyButton.Location = new System.Drawing.Point(461, 31);
            this.myNewKeyButton.Name = "myNewKeyButton";
            this.myNewKeyButton.Size = new System.Drawing.Size(75, 30);
            this.myNewKeyButton.TabIndex = 14;
            this.myNewKeyButton.Text = "Enter new key";
            this.myNewKeyButton.UseVisualStyleBackColor = true;
            this.myNewKeyButton.Click += new System.EventHandler(this.NewKeyButton_Click);
            // 
            // checkedListBox1
            // 
            this.checkedListBox1.Enabled = false;
            this.checkedListBox1.FormattingEnabled = true;
            this.checkedListBox1.Location = new System.Drawing.Point(542, 31);
            this.checkedListBox1.Name = "checkedListBox1";
            this.checkedListBox1.Size = new System.Drawing.Size(195, 104);
            this.checkedListBox1.TabIndex = 13;
            // 
            // myExpireDaysLabel
            // 
            this.myExpireDaysLabel.AutoSize = true;
            this.myExpireDaysLabel.BackColor = System.Drawing.Color.Transparent;
            this.myExpireDaysLabel.Location = new System.Drawing.Point(40, 106);
            this.myExpireDaysLabel.Name = "myExpireDaysLabel";
            this.myExpireDaysLabel.Size = new System.Drawing.Size(57, 23);
            this.myExpireDaysLabel.TabIndex = 12;
            this.myExpireDaysLabel.Text = "Days:";
            this.myExpireDaysLabel.Visible = false;
            // 
            // myExpireDaysTextBox
            // 
            this.myExpireDaysTextBox.Location = new System.Drawing.Point(103, 103);
            this.myExpireDaysTextBox.Name = "myExpireDaysTextBox";
            this.myExpireDaysTextBox.ReadOnly = true;
            this.myExpireDaysTextBox.Size = new System.Drawing.Size(100, 30);
            this.myExpireDaysTextBox.TabIndex = 11;
            this.myExpireDaysTextBox.Visible = false;
            // 
            // myExpiresDateTimePicker
            // 
            this.myExpiresDateTimePicker.Enabled = false;
            this.myExpiresDateTimePicker.Location = new System.Drawing.Point(103, 67);
            this.myExpiresDateTimePicker.Name = "myExpiresDateTimePicker";
            this.myExpiresDateTimePicker.Size = new System.Drawing.Size(334, 30);
            this.myExpiresDateTimePicker.TabIndex = 10;
            this.myExpiresDateTimePicker.Visible = false;
            // 
            // myExpiresLabel
            // 
            this.myExpiresLabel.AutoSize = true;
            this.myExpiresLabel.BackColor = System.Drawing.Color.Transparent;
            this.myExpiresLabel.Location = new System.Drawing.Point(20, 70);
            this.myExpiresLabel.Name = "myExpiresLabel";
            this.myExpiresLabel.Size = new System.Drawing.Size(77, 23);
            this.myExpiresLabel.TabIndex = 9;
            this.myExpiresLabel.Text = "Expires:";
            this.myExpiresLabel.Visible = false;
            // 
            // myKeyTextBox
            // 
            this.myKeyTextBox.Font = new System.Drawing.Font("Consolas", 14.25F);
            this.myKeyTextBox.Location = new System.Drawing.Point(103, 31);
            this.myKeyTextBox.Name = "myKeyTextBox";
            this.myKeyTextBox.ReadOnly = true;
            this.myKeyTextBox.Size = new System.Drawing.Size(334, 30);
            this.myKeyTextBox.TabIndex = 8;
            this.myKeyTextBox.Text = "XXXX-XXXX-XXXX-XXXX-XXXXX-XXXXX";
            this.myKeyTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // myKeyLabel
            // 
            this.myKeyLabel.AutoSize = true;
            this.myKeyLabel.BackColor = System.Drawing.Color.Transparent;
            this.myKeyLabel.Location = new System.Drawing.Point(50, 34);
            this.myKeyLabel.Name = "myKeyLabel";
            this.myKeyLabel.Size = new System.Drawing.Size(47, 23);
            this.myKeyLabel.TabIndex = 7;
            this.myKeyLabel.Text = "Key:";
            // 
            // myLicenceTabPage
            // 
            this.myLicenceTabPage.Controls.Add(this.licencesWebBrowser);
            this.myLicenceTabPage.ImageIndex = 3;
            this.myLicenceTabPage.Location = new System.Drawing.Point(4, 36);
            this.myLicenceTabPage.Name = "myLicenceTabPage";
            this.myLicenceTabPage.Size = new System.Drawing.Size(781, 449);
            this.myLicenceTabPage.TabIndex = 3;
            this.myLicenceTabPage.Text = "Licence";
            this.myLicenceTabPage.UseVisualStyleBackColor = true;
            // 
            // licencesWebBrowser
            // 
            this.licencesWebBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.licencesWebBrowser.Location = new System.Drawing.Point(0, 0);
            this.licencesWebBrowser.MinimumSize = new System.Drawing.Size(274, 120);
            this.licencesWebBrowser.Name = "licencesWebBrowser";
            this.licencesWebBrowser.Size = new System.Drawing.Size(781, 449);
            this.licencesWebBrowser.TabIndex = 1;
            // 
            // mySettingsTabPage
            // 
            this.mySettingsTabPage.Controls.Add(this.settingsPopertyGrid);
            this.mySettingsTabPage.ImageIndex = 4;
            this.mySettingsTabPage.Location = new System.Drawing.Point(4, 36);
            this.mySettingsTabPage.Name = "mySettingsTabPage";
            this.mySettingsTabPage.Size = new System.Drawing.Size(781, 449);
            this.mySettingsTabPage.TabIndex = 4;
            this.mySettingsTabPage.Text = "Settings";
            this.mySettingsTabPage.UseVisualStyleBackColor = true;
            // 
            // settingsPopertyGrid
            // 
            this.settingsPopertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.settingsPopertyGrid.LineColor = System.Drawing.SystemColors.ControlDark;
            this.settingsPopertyGrid.Location = new System.Drawing.Point(0, 0);
            this.settingsPopertyGrid.Name = "settingsPopertyGrid";
            this.settingsPopertyGrid.Size = new System.Drawing.Size(781, 449);
            this.settingsPopertyGrid.TabIndex = 15;
            // 
            // myPluginsTabPage
            // 
            this.myPluginsTabPage.Controls.Add(this.pluginControl);
            this.myPluginsTabPage.ImageIndex = 5;
            this.myPluginsTabPage.Location = new System.Drawing.Point(4, 36);
            this.myPluginsTabPage.Name = "myPluginsTabPage";
            this.myPluginsTabPage.Size = new System.Drawing.Size(781, 449);
            this.myPluginsTabPage.TabIndex = 5;
            this.myPluginsTabPage.Text = "Plugins";
            this.myPluginsTabPage.UseVisualStyleBackColor = true;
            // 
            // pluginControl
            // 
            this.pluginControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pluginControl.Font = new System.Drawing.Font("Tahoma", 9F);
            this.pluginControl.Location = new System.Drawing.Point(0, 0);
            this.pluginControl.Name = "pluginControl";
            this.pluginControl.Size = new System.Drawing.Size(781, 449);
            this.pluginControl.TabIndex = 1;
            // 
            // myMenuTabPage
            // 
            this.myMenuTabPage.Controls.Add(this.myOrderExportMenuButton);
            this.myMenuTabPage.Controls.Add(this.myOrderImportMenuButton);
            this.myMenuTabPage.ImageIndex = 7;
            this.myMenuTabPage.Location = new System.Drawing.Point(4, 36);
            this.myMenuTabPage.Name = "myMenuTabPage";
            this.myMenuTabPage.Size = new System.Drawing.Size(827, 449);
            this.myMenuTabPage.TabIndex = 7;
            this.myMenuTabPage.Text = "Menus";
            this.myMenuTabPage.UseVisualStyleBackColor = true;
            // 
            // myOrderExportMenuButton
            // 
            this.myOrderExportMenuButton.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.myOrderExportMenuButton.Image = global::TalsaTor.Controls.Properties.Resources.LayerExport_32x;
            this.myOrderExportMenuButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.myOrderExportMenuButton.Location = new System.Drawing.Point(8, 81);
            this.myOrderExportMenuButton.Name = "myOrderExportMenuButton";
            this.myOrderExportMenuButton.Size = new System.Drawing.Size(298, 72);
            this.myOrderExportMenuButton.TabIndex = 1;
            this.myOrderExportMenuButton.Text = "Order Export Menu";
            this.myOrderExportMenuButton.UseVisualStyleBackColor = true;
            this.myOrderExportMenuButton.Click += new System.EventHandler(this.OrderExportMenuButton_Click);
            // 
            // myOrderImportMenuButton
            // 
            this.myOrderImportMenuButton.Image = global::TalsaTor.Controls.Properties.Resources.LayerImport_32x;
            this.myOrderImportMenuButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.myOrderImportMenuButton.Location = new System.Drawing.Point(8, 3);
            this.myOrderImportMenuButton.Name = "myOrderImportMenuButton";
            this.myOrderImportMenuButton.Size = new System.Drawing.Size(298, 72);
            this.myOrderImportMenuButton.TabIndex = 0;
            this.myOrderImportMenuButton.Text = "Order Import Menu";
            this.myOrderImportMenuButton.UseVisualStyleBackColor = true;
            this.myOrderImportMenuButton.Click += new System.EventHandler(this.OrderImportMenuButton_Click);
            // 
            // myLegalTabPage
            // 
            this.myLegalTabPage.Controls.Add(this.myLegalWebBrowser);
            this.myLegalTabPage.ImageIndex = 6;
            this.myLegalTabPage.Location = new System.Drawing.Point(4, 36);
            this.myLegalTabPage.Margin = new System.Windows.Forms.Padding(41, 18, 41, 18);
            this.myLegalTabPage.Name = "myLegalTabPage";
            this.myLegalTabPage.Size = new System.Drawing.Size(827, 449);
            this.myLegalTabPage.TabIndex = 6;
            this.myLegalTabPage.Text = "Legal";
            this.myLegalTabPage.UseVisualStyleBackColor = true;
            // 
            // myLegalWebBrowser
            // 
            this.myLegalWebBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myLegalWebBrowser.Location = new System.Drawing.Point(0, 0);
            this.myLegalWebBrowser.MinimumSize = new System.Drawing.Size(274, 120);
            this.myLegalWebBrowser.Name = "myLegalWebBrowser";
            this.myLegalWebBrowser.Size = new System.Drawing.Size(827, 449);
            this.myLegalWebBrowser.TabIndex = 2;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "help.png");
            this.imageList1.Images.SetKeyName(1, "medal_bronze_3.png");
            this.imageList1.Images.SetKeyName(2, "key_solid.png");
            this.imageList1.Images.SetKeyName(3, "license_key.png");
            this.imageList1.Images.SetKeyName(4, "setting_tools.png");
            this.imageList1.Images.SetKeyName(5, "plugin_edit.png");
            this.imageList1.Images.SetKeyName(6, "document_signature.png");
            this.imageList1.Images.SetKeyName(7, "menu.png");
            // 
            // OptionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.ClientSize = new System.Drawing.Size(835, 539);
            this.Controls.Add(this.myTabControl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(658, 90, 658, 90);
            this.Name = "OptionsForm";
            this.Text = "Configuration";
            this.Controls.SetChildIndex(this.myBottomPanel, 0);
            this.Controls.SetChildIndex(this.myTabControl, 0);
            this.myTabControl.ResumeLayout(false);
            this.myAboutTabPage.ResumeLayout(false);
            this.myAboutTabPage.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.assemblyInfoBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myLogoPictureBox)).EndInit();
            this.myAckTabPage.ResumeLayout(false);
            this.myKeyTabPage.ResumeLayout(false);
            this.myKeyTabPage.PerformLayout();
            this.myLicenceTabPage.ResumeLayout(false);
            this.mySettingsTabPage.ResumeLayout(false);
            this.myPluginsTabPage.ResumeLayout(false);
            this.myMenuTabPage.ResumeLayout(false);
            this.myLegalTabPage.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region IForm Interface implementation
        /// <summary>
        /// The explicit interface members below forward straight to the Form base, so callers
        /// holding only IForm or IControl reach the same window state.
        /// </summary>
        Icon IForm.Icon
        {
            get => base.Icon;
            set => base.Icon = value;
        }

        void IForm.BringToFront()
        {
            base.BringToFront();
        }

        void IForm.Activate()
        {
            base.Activate();
        }

        bool IForm.TopMost
        {
            get => base.TopMost;
            set => base.TopMost = value;
        }
        #endregion

        #region IControl Interface implementation

        FormWindowState IForm.WindowState
        {
            get => base.WindowState;
            set => base.WindowState = value;
        }


        void IControl.Update()
        {
            base.Update();
        }

        /// <summary>
        /// Goes through the form's normal Close, so the usual closing events are raised.
        /// </summary>
        void IControl.Close()
        {
            Close();
        }

        object IControl.Tag
        {
            get => base.Tag;
            set => base.Tag = value;
        }

        bool IControl.IsDisposed => IsDisposed;

        bool IControl.Focus()
        {
            return base.Focus();
        }

        void IControl.Select()
        {
            base.Select();
        }

        Point IControl.PointToScreen(Point p)
        {
            return base.PointToScreen(p);
        }

        Control IControl.Parent
        {
            get => base.Parent;
            set => base.Parent = value;
        }
        #endregion
        #endregion Infrastructure stuff
    }
}
