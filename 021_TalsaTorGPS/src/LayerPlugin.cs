/*
 * A plugin that creates GPS tracking layers, either with a fresh profile or from a profile stored
 * as XML. One static GPSProfile configuration is shared by all instances. The Any property
 * converts it to and from an XmlElement. Each instance also hooks assembly resolution so that
 * GarXface loads are redirected to GarXface4Net.dll.
 */
using System.Reflection;
using PrideLix.Utility;

using TalsaTor.Common;
using TalsaTor.PluginLib;
using TalsaTor.Interfaces;
using TalsaTor.Geographic;
using TalsaTor.GPS.Plugins;

using System;
using System.Diagnostics;
using TalsaTor.GPS.Properties;
using System.Xml;

namespace TalsaTor.GPS
{
  [DebuggerDisplay("Plugin: {Name} ({ID})")]
  public class LayerPlugin : PluginBase, ILayerPlugin
  {
    /// <summary>
    /// Base constructor for Plugin
    /// </summary>
    public LayerPlugin()
      : base("{9EF1388A-5AD1-4a89-832B-24835A93BCAE}",
             "GPS Tracking Layer",
             "Layer to display GPS position")
    {
      // Priority value handed to PluginBase.
      this.Priority = 400;
      // Each resolve request goes through OS.LoadAssemblyRedirect with the GarXface name and the
      // GarXface4Net.dll file.
      AppDomain.CurrentDomain.AssemblyResolve += this.CurrentDomain_AssemblyResolve;
      this.Icon = Resources.layer_gps;
    }

    /// <summary>The current domain assembly resolve.</summary>
    Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args) =>
      OS.LoadAssemblyRedirect(args.Name, "GarXface", "GarXface4Net.dll");

    /// <summary>
    /// Creates an instance of an ILayer
    /// </summary>
    public ILayer CreateLayer() => new GPSLayer();

    /// <summary>
    /// Creates an instance of an ILayer
    /// </summary>
    public ILayer CreateLayer(XmlElement any) => new GPSLayer(GPSProfile.FromElement(any));

    /// <summary>
    /// Terminates the Plugin
    /// </summary>
    public override void Terminate()
    {
      base.Terminate();

      // Disable can only be set inside this assembly. When it is set, it turns into Enabled =
      // false at termination.
      if (Disable) Enabled = false;
    }

    public override XmlElement Any
    {
      get => Configuration?.ToElement();
      // A null element resets the configuration to defaults: empty port, baud 9600, distance
      // threshold 5, speed threshold 500, time threshold 1, port filtering on.
      set => Configuration = value == null ? new GPSProfile() : GPSProfile.FromElement(value);
    }

    public string CreatesType => typeof(GPSLayer).ToString();

    /// <summary>
    /// Static, so every LayerPlugin instance reads and replaces the same profile.
    /// </summary>
    public static GPSProfile Configuration { get; set; } = new GPSProfile();
    public static bool Disable { get; internal set; }
  }
}
