/*
 * Registers an import action that installs a plugin bundle (.tnpz archive) or an installer (.exe)
 * by placing it in a staging folder to be applied later. ImportInternal guards with UpdateLock,
 * checks the extension, calls CopyToStaging with PluginStaging and, when UI is allowed, offers a
 * restart through the controller. CopyToStaging copies installers unchanged but unpacks bundles
 * into a folder named after the archive and registers their plugin data at once. No layers are
 * returned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using PrideLix.UpdateLib;
using PrideLix.Utility;
using TalsaTor.CommonUI;
using TalsaTor.Data;
using TalsaTor.Interfaces;
using TalsaTor.Tools;
using TalsaTor.Update.Properties;

namespace TalsaTor.Update
{
    [System.Diagnostics.DebuggerDisplay("Plugin: {Name} ({ID})")]
    internal class PluginImporter : ImportPluginBase
    {
        public const String PluginInstallerID = "{5E37B8BA-E404-489B-8481-8B1AB6907828}";

        public PluginImporter() : base(PluginInstallerID , "Install plugin" , "Install a plugin package into TalsaTor")
        {
            Priority   = 709;
            Icon       = Resources.Extension;
            Filter     = "Plugin Bundle|*.tnpz";
            Extensions = new List<String> { PLUGIN_EXT };
        }

        protected override List<ILayer> ImportInternal(TalsaTor.Interfaces.IController controller , String connection , Boolean ui = true)
        {
            // A true result from TryLock abandons the import with null before the try, so that
            // path does not reach Unlock.
            if(UpdateLock.TryLock())
            {
                Trace.TraceWarning("PluginImporter.ImportInternal: Already checking for update");
                return null;
            }
            try
            {

                Trace.TraceVerbose("PluginImporter.ImportInternal \"{0}\"" , connection);

                // EndsWith here is case-sensitive, so a file named Foo.TNPZ is rejected.
                if(!connection.EndsWith(PLUGIN_EXT) && !connection.EndsWith(INSTALLER_EXT))
                {
                    Trace.TraceError("PluginImporter.ImportInternal: Source file \"{0}\" is not a plugin bundle or an installer" , connection);
                    return null;
                }

                CopyToStaging(connection , PluginStaging);
                // Restart happens only when ui is true and the user answers Yes; otherwise the
                // staged plugin stays until the next restart.
                if(ui && Controller.UIManager.DisplayMessage("Restart" , "Plugin ready to install.\r\nRestart now?" , Icon , MessageFormButtons.YesNo) == DialogResult.Yes)
                    Controller.Restart();
                
                // Staging produces no layers, so every normal return is null.
                return null;
            }
            catch(Exception e)
            {
                Trace.TraceError("PluginImporter.ImportInternal: Error executing plugin:\r\n{0}" , e);
                // The error is traced and rethrown with its original stack, and finally still
                // releases the lock.
                throw;
            }
            finally
            {
                UpdateLock.Unlock();
            }
        }

        internal void CopyToStaging(String sourcePath , String destinationDirectory)
        {
            if(!Directory.Exists(destinationDirectory)) Directory.CreateDirectory(destinationDirectory);

            if(sourcePath.EndsWith(INSTALLER_EXT))
            {
                // An installer keeps its file name in staging and overwrites any earlier copy of
                // the same name.
                String destinationPath = Path.Combine(destinationDirectory , Path.GetFileName(sourcePath));
                Trace.TraceVerbose("PluginImporter.CopyToStaging: copy \"{0}\" to \"{1}\"" , sourcePath , destinationPath);
                File.Copy(sourcePath , destinationPath , true);
            }
            else
            {
                // A bundle unpacks into a folder named after the archive, e.g. Foo.tnpz goes to
                // PluginStaging\Foo.
                String destinationPath = Path.Combine(destinationDirectory , Path.GetFileNameWithoutExtension(sourcePath));                
                Trace.TraceVerbose("PluginImporter.CopyToStaging: unzip \"{0}\" to \"{1}\"" , sourcePath , destinationPath);
                // An old folder of that name is deleted first because ExtractToDirectory throws
                // when a file it extracts already exists.
                if(Directory.Exists(destinationPath)) Directory.Delete(destinationPath , true);
                if(!Directory.Exists(destinationPath)) Directory.CreateDirectory(destinationPath);
                ZipFile.ExtractToDirectory(sourcePath , destinationPath);
                // Plugin data is registered from the unpacked folder right away, before any
                // restart.
                Configuration.Current.Plugins.ImportPluginsData(destinationPath);
            }
        }

        /// <summary>
        /// Expanded once at type initialization, so every call uses the same resolved staging path.
        /// </summary>
        internal static String PluginStaging = "{TalsaTorTemp}\\Plugins\\Staging".Expand();
        public  const    String PLUGIN_EXT   = ".tnpz";
        public  const    String INSTALLER_EXT = ".exe";
    }
}
