/*
 * Builds an index XML from base map files the user picks. Each .tnmb file is read, turned into one
 * index entry and added to a new IndexMapType, which is then saved to a file chosen in a second
 * dialog. Dismissing either dialog returns false and writes nothing; any error is traced and also
 * returns false.
 */
namespace TalsaTor.BaseMap
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using TalsaTor.Core;
    using TalsaTor.Interfaces;
    using TalsaTor.PluginLib;

    class MakeIndexPlugin : PluginBase, IToolPlugin
    {
        public MakeIndexPlugin():base("{4ACE90A8-0BBD-4274-B219-BF3961468B9B}", "Make an index file", "Make an index file from a collection of basemaps")
        {
            Priority = 800;
            Requires(Edition.Professional);
        }
        public string Category { get { return string.Empty; } }

        /// <summary>
        /// This tool has no form; Execute does all the work.
        /// </summary>
        public IForm Load(IController controller)
        {
            return null;
        }

        public bool Execute(IController controller)
        {
            try
            {
                var open = new OpenFileDialog
                {
                    Title = "Select BaseMap File",
                    Filter = "TalsaTor BaseMap|*.tnmb",
                    DefaultExt = TalsaTor.Core.Properties.Resources.ExtMapBasemap,
                    Multiselect = true
                };

                if (open.ShowDialog(controller.MainForm as IWin32Window) != DialogResult.OK)
                    return false;

                var index = new IndexMapType();
                // Every file is read before the save dialog appears, so a read error ends the run
                // without asking where to save.
                foreach (var file in open.FileNames)
                {
                    var features =  BaseMapReader2.Read( file );
                    // Entries are added in selection order, one per file, with no check for
                    // duplicates.
                    index.Entries.Add( features.ToIndexEntry() );
                }

                var save = new SaveFileDialog
                {
                    Title = "Save index file",
                    Filter = "Index XML|*.xml",
                    DefaultExt = ".xml"
                };

                if (save.ShowDialog(Controller.MainForm as IWin32Window) != DialogResult.OK)
                    return false;

                index.ToFile(save.FileName);

                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceError("Error executing export:\r\n{0}", ex);
                return false;
            }
        }
    }
}
