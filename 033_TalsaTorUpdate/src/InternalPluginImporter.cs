/*
 * Moves plugins that were staged earlier into the live plugin directory. ImportStagedPlugins
 * checks both directories, hands each staged subdirectory to ImportStagedPlugin, then runs each
 * staged executable and deletes it only when StartProcess returns true. For a staged directory,
 * ImportPluginConfig first registers its plugin data and moves the Templates, Layers, Icons and
 * Documents\html folders to their configured homes. It then moves every remaining subfolder into
 * the plugin directory, after which the rest is copied and the staged directory deleted. Errors
 * are traced rather than thrown.
 */
using System;
using System.IO;
using PrideLix.Utility;
using TalsaTor.Data;
using TalsaTor.Tools;
using static TalsaTor.Update.Utility;

namespace TalsaTor.Update
{
    internal static class InternalPluginImporter
    {
        internal static void ImportStagedPlugins(String staging , String pluginDir)
        {
            // Any exception from the checks, copying or process starts is traced and swallowed, so
            // a failure part-way leaves the later staged items in place.
            try
            {
                if(staging.IsNullOrEmpty() || !Directory.Exists(staging))
                {
                    Trace.TraceWarning("InternalPluginImporter.ImportStagedPlugins: staging directory is null or does not exist");
                    return;
                }

                if(pluginDir.IsNullOrEmpty() || !Directory.Exists(pluginDir))
                {
                    Trace.TraceWarning("InternalPluginImporter.ImportStagedPlugins: plugin directory is null or does not exist");
                    return;
                }

                // Directories are imported before executables are run, so a staged installer
                // starts only after the unpacked bundles are in place.
                foreach(String directory in Directory.GetDirectories(staging)) ImportStagedPlugin(directory , pluginDir);
                // An executable whose start does not report success stays in staging for a later
                // call.
                foreach(String exe in Directory.GetFiles(staging , "*.exe")) if(StartProcess(exe , "" , true)) FileSystem.DeleteFile(exe);
            }
            catch(Exception e)
            {
                Trace.TraceError("InternalPluginImporter.ImportStagedPlugins:\r\n{0}" , e);
            }
        }

        private static void ImportStagedPlugin(String path , String pluginDir)
        {
            Trace.TraceVerbose("InternalPluginImporter.ImportStagedPlugin: importing \"{0}\" to \"{1}\"" , path , pluginDir);

            // ImportPluginConfig must run first because it moves and deletes the subfolders, so
            // the copy below carries only what is left before the staged directory is removed.
            ImportPluginConfig(path , pluginDir);
            Utility.Copy(path , pluginDir);
            FileSystem.DeleteDirectory(path , true);
        }

        internal static void ImportPluginConfig(String directory , String pluginDir)
        {
            // Null or empty input is a silent no-op, and the paths are expanded before the
            // existence check so brace placeholders resolve first.
            if(directory.IsNullOrEmpty() || pluginDir.IsNullOrEmpty()) return;
            directory = directory.Expand();
            pluginDir = pluginDir.Expand();
            Trace.TraceVerbose("InternalPluginImporter.ImportPluginConfig: scan \"{0}\"" , directory);
            if(!Directory.Exists(directory)) return;
            // Plugin data is read before any subfolder is moved away, so it sees the directory as
            // it was staged.
            Configuration.Current.Plugins.ImportPluginsData(directory);

            InstallDirectory(Path.Combine(directory , "Templates") , Configuration.Current.Settings.MapTemplateDirectory);
            InstallDirectory(Path.Combine(directory , "Layers")    , Configuration.Current.Settings.LayerTemplateDirectory);
            InstallDirectory(Path.Combine(directory , "Icons")     , "{CommonApplicationData}\\Icons".Expand());
            // Documentation pages go under html\Plugins of the expanded documentation path, e.g.
            // {DocumentationPath}\html\Plugins.
            InstallDirectory(Path.Combine(directory , "Documents" , "html") , Path.Combine(Configuration.Current.Settings.DocumentationPath.Expand() , "html" , "Plugins"));

            // This runs after the named folders were moved, so it handles the remaining subfolders
            // plus any named folder whose copy threw and so was not deleted.
            foreach(String childDir in Directory.GetDirectories(directory)) InstallDirectory(childDir , pluginDir);
            Trace.TraceVerbose("InternalPluginImporter.ImportPluginConfig: directories imported");
        }

        /// <summary>
        /// Moves source to target by copying and then deleting; the delete runs only if the copy
        /// returned, and exceptions are traced, not thrown, so one failing folder does not stop the
        /// callers' loops.
        /// </summary>
        private static void InstallDirectory(String source , String target)
        {
            try
            {
                Trace.TraceVerbose("InternalPluginImporter.InstallDirectory: copying \"{0}\" to \"{1}\"" , source , target);
                FileSystem.CopyDirectory(source , target , true , true , true);
                FileSystem.DeleteDirectory(source , true);
            }
            catch(Exception e)
            {
                Trace.TraceError("InternalPluginImporter.InstallDirectory: Error copying files\r\n{0}" , e);
            }
        }
    }
}
