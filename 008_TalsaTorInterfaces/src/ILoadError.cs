/*
 * Describes a plugin that failed to load, with the error text, exception, type and assembly;
 * Enabled is writable and change notification is available for binding.
 */
using System;
using System.ComponentModel;

namespace TalsaTor.Interfaces
{
  public interface ILoadError : INotifyPropertyChanged
  {
    IPluginData PluginData { get; }

    string Error       { get; }

    Exception Exception { get; }

    string Name        { get; }

    string Description { get; }

    string Type        { get; }

    string Assembly    { get; }

    bool Enabled       { get; set; }

  }
}
