/*
 * Finds GPS devices reachable over COM ports, USB and mounted drives, lists them in a drop-down
 * and records the user's pick in DeviceInfo. RefreshDialog runs when the dialog is shown and when
 * Refresh is clicked. It raises StartProgress, clears the list, probes each port and USB device,
 * adds each drive found by the Garmin scan, selects the first entry and raises EndProgress. All
 * probes and the device-information view share one Gps object, and each use opens a device and
 * closes it again. The controller registration made in the constructor is undone in OnClosed.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using GarXface;
using GarXface.Collections;
using GarXface.Devices;
using GarXface.Exceptions;

using TalsaTor.Core;
using TalsaTor.CommonUI;
using TalsaTor.Interfaces;
using PrideLix.Utility;
using PrideLix.EventBroker;
using TalsaTor.GPS.Forms;
using TalsaTor.GPS.Properties;

namespace TalsaTor.GPS
{
  public partial class GPSDialog : BaseForm
  {
    /// <summary>
    /// Shared by every probe and by the device-information menu item. Each user opens a device and
    /// closes it afterwards, so the next Open starts from a closed connection.
    /// </summary>
    private readonly Gps m_gps = new Gps();
    private IController Controller { get; set; }

    public GPSDialog(IController controller)
    {
      this.InitializeComponent();

      this.Controller = controller;
      // Paired with Unregister in OnClosed.
      this.Controller.Register(this);
      this.HelpKey = "TalsaTor.GPS"; 
    }

    /// <summary>
    /// RefreshDialog raises this before scanning. EndProgress is raised in its finally block, so
    /// the progress display is ended even when a scan throws.
    /// </summary>
    [EventPublication("event:Progress/Start")]
    public event EventHandler<ProgressParametersEventArgs> StartProgress;

    [EventPublication("event:Progress/End")]
    public event EventHandler EndProgress;

    /// <summary>
    /// Set from the combo box selection. It is null when nothing is selected or when the selected
    /// item is not a DeviceInfo.
    /// </summary>
    public DeviceInfo DeviceInfo { get; internal set; }

    private void AddComPortToList(string port)
    {
      var gpsDevice = new GpsComPortDevice(port);
      try
      {
        // The port is listed only if Open, ProductData and RxUnitID all succeed, for example as
        // "<description> (COM3)". Any exception skips the port and is logged.
        this.m_gps.Open(gpsDevice);
        ProductData productData = this.m_gps.ProductData;
        this.m_gps.RxUnitID();
        this.InvokeIfRequired(x => this.myGPSDevicesComboBox.Items.Add(new DeviceInfo(gpsDevice, productData.Description + " (" + port + ")")));
      }
      catch (GxException ex)
      {
        Trace.TraceError("ImportFromGPSDialog.AddComPortToList: Error:\r\n{0}", ex);
      }
      catch (Exception ex)
      {
        Trace.TraceError("ImportFromGPSDialog.AddComPortToList: Error:\r\n{0}", ex);
      }

      // Both catch blocks handle every exception, so this close runs after success and after
      // failure alike.
      if (this.m_gps.IsOpen)
        this.m_gps.Close();
    }

    private void AddUsbDevToList(string port)
    {
      try
      {
        var gpsDevice = new GpsUsbDevice(port);
        this.m_gps.Open(gpsDevice);
        var productData = this.m_gps.ProductData;
        this.m_gps.RxUnitID();
        // USB entries are labelled with the unit ID read by RxUnitID rather than the port name.
        this.InvokeIfRequired(x => this.myGPSDevicesComboBox.Items.Add(new DeviceInfo(gpsDevice, productData.Description + " (Unit ID: " + this.m_gps.UnitID + ")")));
      }
      catch (GxException ex)
      {
        // Only GxException is caught here. Other exceptions leave RefreshDialog, and the devices
        // not yet scanned are skipped.
        Trace.TraceError("ImportFromGPSDialog.AddUsbDevToList: Error:\r\n{0}", ex);
      }

      if (this.m_gps.IsOpen)
        this.m_gps.Close();
    }

    private void AddPathToList(DriveInfo driveInfo)
    {
      try
      {
        // The label falls back in order: the autorun.inf label, then the volume label, then the
        // fixed text "GarminGPS".
        var driveLabel = this.GetDriveLabelFromAutorun(driveInfo.RootDirectory.FullName);
        if (driveLabel.IsNullOrEmpty())
          driveLabel = driveInfo.VolumeLabel;
        if (driveLabel.IsNullOrEmpty())
          driveLabel = "GarminGPS";

        this.InvokeIfRequired(x => this.myGPSDevicesComboBox.Items.Add(new PathDeviceInfo(driveInfo.RootDirectory.FullName, driveLabel)));
      }
      catch (GxException ex)
      {
        Trace.TraceError("ImportFromGPSDialog.AddPathToList: Error:\r\n{0}", ex);
      }
    }

    private string GetDriveLabelFromAutorun(string drivename)
    {
      try
      {
        string path = Path.Combine(drivename, "autorun.inf");
        if (!File.Exists(path))
          return string.Empty;

        using (var textIn = new StreamReader(path))
        {
          string autorunOpen;
          while ((autorunOpen = textIn.ReadLine()) != null)
          {
            // The match is case-sensitive at the start of a line, and the first match wins. For
            // example, "label=My GPS" returns "My GPS", the text after the six-character prefix.
            if (autorunOpen.StartsWith("label="))
              return autorunOpen.Substring(6);
          }
        }
        return string.Empty;
      }
      catch (Exception ex)
      {
        Trace.TraceError("ImportFromGPSDialog.GetDriveLabelFromAutorun: Error:\r\n{0}", ex);
        // Read errors yield an empty string, so AddPathToList falls back to the volume label.
        return string.Empty;
      }
    }

    private void RefreshDialog()
    {
      try
      {
        StartProgress?.Invoke(this, new ProgressFormParameters
        {
          Title = "Detectng GPS Devices",
          PrimaryLabel = "Refreshing GPS Devices",
          SecondaryLabel = "",
          Icon = Resources.Garmin_eTrex,
          Image = Resources.Garmin_eTrex.ToBitmap(),
          Style = ProgressBarStyle.Marquee
        }.ToEventArgs());

        this.myGPSDevicesComboBox.Items.Clear();

        var comPortNames = new ComPortNames();
        foreach (string str in comPortNames)
          this.AddComPortToList(str);

        var usbDeviceNames = new UsbDeviceNames();
        foreach (string str in usbDeviceNames)
          this.AddUsbDevToList(str);

        List<DriveInfo> list = GarminDevice.ScanForGarminDevices();
        foreach (DriveInfo driveInfo in list)
          this.AddPathToList(driveInfo);

        // Selecting the first entry fires SelectedIndexChanged, so DeviceInfo is set and OK works
        // without any user action.
        if (this.myGPSDevicesComboBox.Items.Count > 0)
          this.myGPSDevicesComboBox.SelectedIndex = 0;
      }
      finally
      {
        EndProgress?.Invoke(this, EventArgs.Empty);
      }
    }

    private void GPSDevicesComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      this.DeviceInfo = this.myGPSDevicesComboBox.SelectedItem as DeviceInfo;
    }

    private void GPSDialog_Shown(object sender, EventArgs e)
    {
      this.RefreshDialog();
    }

    private void RefreshButton_Click(object sender, EventArgs e)
    {
      this.RefreshDialog();
    }

    private void GPSDialog_HelpButtonClicked(object sender, CancelEventArgs e)
    {
      this.Controller.HelpRequested(this, "TalsaTor.GPS");
    }

    private void DeviceInformationToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // No selection, or a selected entry without a device, leaves nothing to open.
      if (this.DeviceInfo == null || this.DeviceInfo.GpsDevice == null)
        return;

      try
      {
        // The device stays open only while the info dialog is shown. The finally block closes it
        // after the dialog or after an error.
        this.m_gps.Open(this.DeviceInfo.GpsDevice);
        if (this.m_gps.IsOpen)
          new GpsInfoDialog
          {
            ProductData = this.m_gps.ProductData
          }.ShowDialog(this);
      }
      catch (Exception ex)
      {
        Trace.TraceError("ImportFromGPSDialog.deviceInformationToolStripMenuItem_Click: Error showing device information:\r\n{0}", ex);
        MessageBox.Show(this, string.Format("Error showing device information:\r\n{0}", ex.Message), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
      finally
      {
        if (this.m_gps.IsOpen)
          this.m_gps.Close();
      }
    }

    private void ContextMenuStrip_Opening(object sender, CancelEventArgs e)
    {
      // Device information is offered only when a device is selected.
      this.deviceInformationToolStripMenuItem.Enabled = this.DeviceInfo != null;
    }

    private void ScanToolStripMenuItem_Click(object sender, EventArgs e)
    {
      var scan = new GpsScan();
      scan.ShowDialog(this);
    }

    private void GPSDialog_Load(object sender, EventArgs e)
    {
    }

    protected override void OnClosed(EventArgs e)
    {
      this.Controller.Unregister(this);
    }
  }
}
