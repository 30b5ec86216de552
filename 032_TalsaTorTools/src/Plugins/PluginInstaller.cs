using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using PrideLix.Utility;
using TalsaTor.CommonUI;
using TalsaTor.Core;
using TalsaTor.Data;
using TalsaTor.Interfaces;
using TalsaTor.Interfaces.Actions;

namespace TalsaTor.Tools.Plugins
{
    /// <summary>
    /// Plugin to install other plugin packages.
    /// Packages use the .tnpz extension and are handed to an 
    /// external installer that extracts the package and installs the plugin. 
    /// The installer must run with elevated privileges 
    /// because it needs to write to the TalsaTor application install directory
    /// </summary>
    [DebuggerDisplay("Plugin: {Name} ({ID})")]
    class PluginInstaller : ImportPluginBase, IStartupAction
    {
        /// <summary>
        /// Prepare the plugin for installation of plugin packages
        /// </summary>
        public PluginInstaller()
            : base("{5E37B8BA-E404-489B-8481-8B1AB6907828}", "Install plugin", "Install a plugin package into TalsaTor")
        {
            // This value determines where the plugin is ordered relative to other plugins.
            this.Priority = 709;
            this.Icon = Properties.Resources.plugin_go;
            
            this.Filter = "Plugin Bundle|*.tnpz";
            this.Extensions = new List<string> { ".tnpz" };

            // unload after setup is complete
            this.ShouldUnload = true;
        }

        /// <summary>
        /// Import the Setup plugin and startup the setup operation to install a plugin package.
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="connection"></param>
        /// <param name="ui"></param>
        /// <returns></returns>
        protected override List<ILayer> ImportInternal(IController controller, string connection, bool ui = true)
        {
            // Returning null here means no layers were imported, whether the user cancelled or the
            // installer failed to start.
            try
            {
                // confirm the user wants to install the plugin
                if (ui && MessageBox.Show(this.Controller.MainForm as IWin32Window, "Installing a plugin package\r\nProgram will restart. Continue?", "Installing", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return null;

                Trace.TraceVerbose("PluginInstaller.Import \"{0}\"", connection);

                // for an installer plugin the path to the hook should be 
                // TalsaTor application\Plugins\PluginInstaller\TalsaTor.PluginInstall.exe
                var installDirectory = Paths.Expand("{Plugins}");
                var path = Path.Combine(installDirectory, "PluginInstaller", "TalsaTor.PluginInstall.exe");

                // The staging directory passed here is the same
                // CommonApplicationData\Plugins\Install directory that Starting scans on the next
                // launch, so definitions the installer drops there are registered then.
                var installationDirectory = Path.Combine(Paths.Expand(Paths.CommonApplicationData), "Plugins", "Install");
                // Each argument is quoted on its own so paths with spaces or quotes reach the
                // installer as exactly three arguments: package, plugin directory, staging
                // directory.
                var parameters = $"{QuoteArgument(connection)} {QuoteArgument(installDirectory)} {QuoteArgument(installationDirectory)}";
                Trace.TraceVerbose("PluginInstaller.Import: Starting import command line \"{0}\" \"{1}\"", path, parameters);

                // run the installer as admin
                ProcessStartInfo startInfo = new ProcessStartInfo(path, parameters)
                {
                    WindowStyle = ProcessWindowStyle.Hidden, 
                    UseShellExecute = true, 
                    RedirectStandardOutput = false,
                    RedirectStandardError = false,
                    Verb = "runas"
                };

                // The elevation verb only takes effect with UseShellExecute set to true, which
                // also rules out redirecting output. If the user declines the elevation prompt,
                // Start throws and the catch below logs and rethrows.
                Process process = new Process
                {
                    StartInfo = startInfo
                };

                // start the installer
                if (!process.Start())
                {
                    Trace.TraceError("PluginInstaller.Import: Error starting process to import plugin:\r\n{0} {1}", path, parameters);
                    return null;
                }

                // close the application to allow the plugin to be installed
                Trace.TraceVerbose("PluginInstaller.Import: Exiting TalsaTor");
                // The application exits right after launching, without waiting, so its files are
                // no longer in use when the installer writes into the plugin directory. This path
                // always returns null because no layers are produced.
                this.Controller.Exit();
                return null;
            }
            catch (Exception x)
            {
                Trace.TraceError("PluginInstaller.ImportInternal: Error executing plugin:\r\n{0}", x);
                // The exception is rethrown after logging, so the caller still sees the failure.
                throw;
            }
        }

        /// <summary>
        /// Quote a single command line argument so that embedded quotes and
        /// trailing backslashes cannot change the argument boundaries
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string QuoteArgument(string value)
        {
            // Backslashes directly before a quote are doubled and the quote gets its own
            // backslash, so the callee's argument parser reads a literal quote. For example a\"b
            // becomes a\\\"b.
            var escaped = Regex.Replace(value ?? string.Empty, @"(\\*)""", @"$1$1\""");
            // Trailing backslashes are doubled because the closing quote added next would
            // otherwise be read as escaped. For example C:\dir\ becomes "C:\dir\\".
            escaped = Regex.Replace(escaped, @"(\\+)$", @"$1$1");
            return "\"" + escaped + "\"";
        }

        /// <summary>
        /// Plugin is being started. Iterate though all plugins in the setup directory
        /// and add and tie them into TalsaTor.
        /// </summary>
        public void Starting()
        {
            try
            {
                Trace.TraceVerbose("PluginInstaller.Starting");

                // Staged installs are processed before the application's own Plugins directory.
                // Both scans follow the same rules.
                ImportPluginDirectory(Path.Combine(Paths.CommonApplicationData, "Plugins", "Install"));

                // also look for plugins directly in the plugin directory to support xcopy install
                ImportPluginDirectory(Path.Combine(Paths.ApplicationDirectory, "Plugins"));

                Trace.TraceVerbose("PluginInstaller.Starting: plugins imported");
            }
            catch (Exception x)
            {
                Trace.TraceError("PluginInstaller.Starting: Error loading new plugins:\r\n{0}", x);
            }
        }

        /// <summary>
        /// Exiting the plugin-> clean-up any resources
        /// </summary>
        public void Exiting()
        { }
        
        /// <summary>
        /// Add the plugins to the configuration
        /// </summary>
        /// <param name="directory"></param>
        private void ImportPluginDirectory(string directory)
        {
            Trace.TraceVerbose("PluginInstaller.ImportPluginDirectory: scan \"{0}\"", directory);
            if (!Directory.Exists(directory))
                return;

            // load any plugin definitions from the current directory
            string[] files = Directory.GetFiles(directory, "*.Plugins.xml");
            // A directory with no definition files and no remaining content folders is left
            // untouched, so content left behind by an interrupted move is retried on a later startup.
            if (files.Count() == 0 &&
                !Directory.Exists(Path.Combine(directory, "Templates")) &&
                !Directory.Exists(Path.Combine(directory, "Layers")) &&
                !Directory.Exists(Path.Combine(directory, "Documents", "html")))
                return;

            Trace.TraceVerbose("PluginInstaller.ImportPluginDirectory: {0} plugin files found", files.Count());

            // Definitions are registered before the content folders are moved.
            foreach (var file in files)
                ImportPlugins(file);
            
            // Each content folder is moved rather than copied, which means it is installed only
            // once. Later launches find the source gone and skip it.
            InstallDirectory(Path.Combine(directory, "Templates"),
                             Paths.Expand(Configuration.Current.Settings.MapTemplateDirectory));
            
            InstallDirectory(Path.Combine(directory, "Layers"),
                             Paths.Expand(Configuration.Current.Settings.LayerTemplateDirectory));

            InstallDirectory(
                Path.Combine(directory, "Documents", "html"),
                Path.Combine(Paths.Expand(Configuration.Current.Settings.DocumentationPath), "html", "Plugins"));

            Trace.TraceVerbose("PluginInstaller.ImportPluginDirectory: directories imported");
        }

        private static void InstallDirectory(string source, string target)
        {
            Trace.TraceVerbose("PluginInstaller.InstallDirectory");
            
            if (StringHelper.IsNullOrEmpty(source) ||
                StringHelper.IsNullOrEmpty(target))
            {
                Trace.TraceWarning("PluginInstaller.InstallDirectory: source or destination is null");
            }
            else if (!Directory.Exists(source))
            {
                Trace.TraceInformation("PluginInstaller.InstallDirectory: source directory \"{0}\" does not exist", source);
            }
            else
            {
                try
                {
                    // create the directories
                    foreach (string dirPath in Directory.GetDirectories(source, "*", SearchOption.AllDirectories))
                        Directory.CreateDirectory(dirPath.Replace(source, target));

                    // copy the files
                    foreach (string newPath in Directory.GetFiles(source, "*.*", SearchOption.AllDirectories))
                    {
                        string destination = newPath.Replace(source, target);
                        // Existing files at the destination are overwritten, so a newer package
                        // replaces older templates with the same name.
                        File.Copy(newPath, destination, true);
                        
                        // try to delete all of the files during processing
                        // failures will be cleaned up later anyway
                        try
                        {
                            File.Delete(newPath);
                        }
                        catch
                        {
                        }
                    }
                    // This removes the source tree, including any files that failed to delete
                    // above. Any failure in the copy or delete is logged, and a partial move is
                    // retried on the next startup.
                    Directory.Delete(source, true);
                }
                catch (Exception x)
                {
                    Trace.TraceError("PluginInstaller.InstallDirectory: Error moving \"{0}\" to \"{1}\":\r\n{2}", source, target, x);
                }
            }
        }

        /// <summary>
        /// Import all plugins in the specified file.
        /// </summary>
        /// <param name="path">The path of the plugin bundle to import</param>
        private void ImportPlugins(string path)
        {
            try
            {
                Trace.TraceVerbose("PluginInstaller.ImportPlugins");
                if (StringHelper.IsNullOrEmpty(path))
                {
                    Trace.TraceWarning("PluginInstaller.ImportPlugins: path is null");
                    return;
                }
                if (!File.Exists(path))
                {
                    Trace.TraceWarning("PluginInstaller.ImportPlugins: path does not exist \"{0}\"", path);
                    return;
                }

                Trace.TraceVerbose("PluginInstaller.ImportPlugins: importing \"{0}\" ", path);

                // read the plugin descriptions
                var pluginData = Serializable<PluginsType>.FromFile(path);
                if (pluginData == null)
                {
                    Trace.TraceWarning("PluginInstaller.ImportPlugins: could not deserialize \"{0}\"", path);
                    return;
                }
                // load any plugins defined
                foreach (var plugin in pluginData.Plugin)
                    ImportPlugin(plugin);

                // also remove the installation file
                try
                {
                    // The definition file is deleted once its plugins have been processed, even if
                    // individual plugins failed to load. Each plugin's failure is only logged
                    // inside ImportPlugin.
                    File.Delete(path);
                }
                catch { }
            }
            catch (Exception x)
            {
                Trace.TraceError("PluginInstaller.ImportPlugins: Error loading new plugins from {0}:\r\n{1}", path, x);
            }
        }

        /// <summary>
        /// Load a plugin using the supplied Plugin data from the configuration.
        /// </summary>
        /// <param name="pluginData">The PluginData to use to load the plugin</param>
        private void ImportPlugin(PluginData pluginData)
        {
            try
            {
                if (pluginData == null)
                {
                    Trace.TraceError("PluginInstaller.ImportPlugin: pluginData is null");
                    return;
                }
                Trace.TraceVerbose("PluginInstaller.ImportPlugin: Importing {0}", pluginData.Name);

                // Loading the plugin first confirms it is valid before it is written into the
                // configuration. A plugin that fails to load is never added.
                var plugin = this.Controller.Execute(new LoadPlugin(pluginData));
                if (plugin == null)
                {
                    Trace.TraceError("PluginInstaller.ImportPlugin: Error loading plugin \"{0}\"", pluginData.Name);
                    return;
                }
                
                Trace.TraceVerbose("PluginInstaller.ImportPlugin: loaded plugin {0}", plugin.Name);

                // see if the plugin permanently exists in this system's configuration
                var delayedPlugin = Configuration.Current.Plugins.FirstOrDefault(x => x.ID == plugin.ID);
                if(delayedPlugin == null)
                    // add a permanent link to the plugin in the application
                    Configuration.Current.Plugins.Add(pluginData);

                Trace.TraceVerbose("PluginInstaller.ImportPlugin: loaded plugin {0}", plugin.Name);
            }
            catch (Exception x)
            {
                // Reaching this point means pluginData is not null, because the null case returns
                // before anything in the try can throw.
                Trace.TraceError("PluginInstaller.ImportPlugin: Error loading plugin \"{0}\":\r\n{1}", pluginData.Name, x);
            }
        }
    }
}
