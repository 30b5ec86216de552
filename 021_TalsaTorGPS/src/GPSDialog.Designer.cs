namespace TalsaTor.GPS
{
  partial class GPSDialog
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GPSDialog));
      this.myGPSDevicesComboBox = new System.Windows.Forms.ComboBox();
      this.label1 = new System.Windows.Forms.Label();
      this.myOKButton = new System.Windows.Forms.Button();
      this.myCancelButton = new System.Windows.Forms.Button();
      this.myRefreshButton = new System.Windows.Forms.Button();
      this.myContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.deviceInformationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.scanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.myContextMenuStrip.SuspendLayout();
      this.SuspendLayout();
      // 
      // myGPSDevicesComboBox
      // 
      resources.ApplyResources(this.myGPSDevicesComboBox, "myGPSDevicesComboBox");
      this.myGPSDevicesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.myGPSDevicesComboBox.FormattingEnabled = true;
      this.myGPSDevicesComboBox.Name = "myGPSDevicesComboBox";
      this.myGPSDevicesComboBox.SelectedIndexChanged += new System.EventHandler(this.GPSDevicesComboBox_SelectedIndexChanged);
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // myOKButton
      // 
      resources.ApplyResources(this.myOKButton, "myOKButton");
      this.myOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.myOKButton.Name = "myOKButton";
      this.myOKButton.UseVisualStyleBackColor = true;
      // 
      // myCancelButton
      // 
      resources.ApplyResources(this.myCancelButton, "myCancelButton");
      this.myCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.myCancelButton.Name = "myCancelButton";
      this.myCancelButton.UseVisualStyleBackColor = true;
      // 
      // myRefreshButton
      // 
      resources.ApplyResources(this.myRefreshButton, "myRefreshButton");
      this.myRefreshButton.Image = global::TalsaTor.GPS.Properties.Resources.arrow_refresh;
      this.myRefreshButton.Name = "myRefreshButton";
      this.myRefreshButton.UseVisualStyleBackColor = true;
      this.myRefreshButton.Click += new System.EventHandler(this.RefreshButton_Click);
      // 
      // myContextMenuStrip
      // 
      this.myContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deviceInformationToolStripMenuItem,
            this.scanToolStripMenuItem});
      this.myContextMenuStrip.Name = "myContextMenuStrip";
      resources.ApplyResources(this.myContextMenuStrip, "myContextMenuStrip");
      this.myContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenuStrip_Opening);
      // 
      // deviceInformationToolStripMenuItem
      // 
      this.deviceInformationToolStripMenuItem.Image = global::TalsaTor.GPS.Properties.Resources.information;
      this.deviceInformationToolStripMenuItem.Name = "deviceInformationToolStripMenuItem";
      resources.ApplyResources(this.deviceInformationToolStripMenuItem, "deviceInformationToolStripMenuItem");
      this.deviceInformationToolStripMenuItem.Click += new System.EventHandler(this.DeviceInformationToolStripMenuItem_Click);
      // 
      // scanToolStripMenuItem
      // 
      this.scanToolStripMenuItem.Name = "scanToolStripMenuItem";
      resources.ApplyResources(this.scanToolStripMenuItem, "scanToolStripMenuItem");
      this.scanToolStripMenuItem.Click += new System.EventHandler(this.ScanToolStripMenuItem_Click);
      // 
      // GPSDialog
      // 
      this.AcceptButton = this.myOKButton;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.CancelButton = this.myCancelButton;
      this.ContextMenuStrip = this.myContextMenuStrip;
      this.Controls.Add(this.myRefreshButton);
      this.Controls.Add(this.myCancelButton);
      this.Controls.Add(this.myOKButton);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.myGPSDevicesComboBox);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.HelpButton = true;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "GPSDialog";
      this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.GPSDialog_HelpButtonClicked);
      this.Load += new System.EventHandler(this.GPSDialog_Load);
      this.Shown += new System.EventHandler(this.GPSDialog_Shown);
      this.myContextMenuStrip.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private System.Windows.Forms.ComboBox myGPSDevicesComboBox;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Button myOKButton;
    private System.Windows.Forms.Button myCancelButton;
    private System.Windows.Forms.Button myRefreshButton;
    private System.Windows.Forms.ContextMenuStrip myContextMenuStrip;
    private System.Windows.Forms.ToolStripMenuItem deviceInformationToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem scanToolStripMenuItem;
  }
}
