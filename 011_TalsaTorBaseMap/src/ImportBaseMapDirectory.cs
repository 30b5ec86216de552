/*
 * Imports a base map from a folder the user picks instead of a connection string. It builds a
 * configuration from the folder, adds it to the shared BaseMapIndex unless that name is already
 * present, and returns one layer for it. Dismissing the dialog or any failure returns null;
 * failures are also shown in a message box.
 */
namespace TalsaTor.BaseMap
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Windows.Forms;
    using CommonUI;
    using Interfaces;
    using PluginLib;
    using PrideLix.Utility;
    using Geographic;

    /// <summary>
    /// An import plugin for base map directories.
    /// </summary>
    [DebuggerDisplay("Plugin: {Name} ({ID})")]
    public class ImportBaseMapDirectory : ImportPluginBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ImportBaseMapDirectory"/> class.
        /// </summary>
        public ImportBaseMapDirectory()
            : base("{8A45EE41-854C-46c6-9303-F8DA2D8F68A0}",
                       "Import Base Map Directory",
                       "Base Map Directory Format")
        {
            Priority = 700;
            Requires(Edition.Desktop);
            Icon = Properties.Resources.layer_open;
            // The connection string is not used; the folder dialog in ImportInternal supplies the
            // source instead.
            PromptForConnection = false;
        }
         
        #region IImportPlugin Members

        /// <summary>
        /// Imports the specified connection.
        /// </summary>
        /// <param name="controller">The controller.</param>
        /// <param name="connection">The connection (ignored).</param>
        /// <returns></returns>
        protected override List<ILayer> ImportInternal(IController controller, string connection, bool ui = true)
        {
            var add = new FolderBrowserDialog();

            // A dismissed dialog returns null rather than an empty list.
            if (add.ShowDialog(controller.MainForm as IWin32Window) != DialogResult.OK)
                return null;

            try
            {
                var baseMap = BaseMapConfig.Create(add.SelectedPath);
                // When the name is already indexed, the new configuration is not added and its Ref
                // is not set, but the returned layer still uses this new object rather than the
                // indexed one.
                if (!BaseMapIndex.Instance.Contains(baseMap.Name))
                {
                    BaseMapIndex.Instance.Add(baseMap);
                    baseMap.Ref = baseMap.Name;
                }
                return new List<ILayer>().AddItem(new BaseMapLayer { BaseMapConfig = baseMap });
            }
            catch (Exception ex)
            {
                // The message shows the full exception text, including its stack trace, along with
                // the chosen folder.
                MessageBox.Show( controller.MainForm as IWin32Window, string.Format( "Error reading BaseMap File \"{0}\":\r\n{1}", add.SelectedPath, ex ), Properties.Resources.Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error );
                return null;
            }
        }

        #endregion
    }
}
