using PrideLix.EventBroker;
using PrideLix.Utility;
using PrideLix.WorkItem;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using TalsaTor.Controls;
using TalsaTor.Core;
using TalsaTor.Interfaces;

namespace TalsaTor.Tools.Aspects
{
  /// <summary>The plugin instance for Attachment aspects.</summary>
  class AttachmentAspectPlugin : AspectPluginBase<AttachmentAspect>
  {
    /// <summary>Creates a new instances of the plugin with the defined display attributes.</summary>
    public AttachmentAspectPlugin() : base("{0ACC99C6-7CAF-484B-8959-A60E73FDB346}", "Attachment", "Attachment Aspect", 70, Properties.Resources.LinkFile) { }

    /// <summary>Update attachment paths before the map is saved.</summary>
    /// <param name="sender">The object that raised the event.</param>
    /// <param name="args">The arguments for this event.</param>
    [EventSubscription("event:Map/Saving", HandlerStrategy.Publisher)]
    public void MapSaving(object sender, MapEventArgs args)
    {
      try
      {
        // Without a map there is no save directory, so nothing is copied.
        if (args == null || args.Map == null) return;
        // get the save directory and check whether we need to update the paths
        var saveDirectory = args.Map.GetSaveDirectory();

        // iterate through the attachments and move / update as needed 
        foreach (Data.PathType attachment in args.Map.Attachments)
        {
          // without a tag, copy a rooted path; otherwise copy the tagged file if it is outside the save directory
          var tag = (string)attachment.Tag;
          // A null or empty tag with a rooted path is copied as is. A tag holding the full path is
          // copied only when it does not contain the save directory text. A relative path with no
          // tag is left alone.
          if (tag.IsNullOrEmpty() && Path.IsPathRooted(attachment.Path))
            attachment.Path = args.Map.CopyToSaveDirectory(attachment.Path);
          else if (!tag.IsNullOrEmpty() && !tag.Contains(saveDirectory))
            attachment.Path = args.Map.CopyToSaveDirectory(tag);
        }
      }
      catch (Exception ex)
      {
        // Errors are only traced, and attachments handled before the failure keep their new paths.
        Trace.TraceError("AttachmentAspectPlugin.MapSaving: Failed to move attachments to the new save directory:\r\n{0}", ex);
      }
    }

    /// <summary>Update attachment paths after the map is loaded.</summary>
    /// <param name="sender">The object that raised the event.</param>
    /// <param name="args">The arguments for this event.</param>
    [EventSubscription("event:Map/Loaded", HandlerStrategy.Background)]
    public void MapLoaded(object sender, MapEventArgs args)
    {
      try
      {
        // update paths to be relative to current map dir.
        if (args == null || args.Map == null) return;
        // The stored paths are taken as relative to the save directory. Path.Combine returns the
        // second part unchanged when it is already rooted.
        var directory = args.Map.GetSaveDirectory();

        // The full path goes into Tag and Path stays as stored, which is what lets MapSaving find
        // files outside the save folder.
        foreach (var attachment in args.Map.Attachments)
          (attachment as Data.PathType).Tag = Path.Combine(directory, attachment.Path);
      }
      catch (Exception ex)
      {
        Trace.TraceError("AttachmentAspectPlugin.MapLoaded: Error updating attachment:\r\n{0}", ex);
      }
    }
  }
}
