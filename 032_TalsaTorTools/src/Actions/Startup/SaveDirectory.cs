using System;
using System.Linq;
using System.Reflection;

using TalsaTor.Interfaces;
using TalsaTor.Interfaces.Actions;

using PrideLix;
using PrideLix.Utility;

using Microsoft.WindowsAPICodePack.Shell;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using Microsoft.WindowsAPICodePack.Taskbar;
using TalsaTor.Data;
using TalsaTor.PluginLib;

namespace TalsaTor.Tools.Actions.Startup
{
    /// <summary>
    /// Startup action that keeps the shell library for saved maps, copies templates into place and
    /// builds the taskbar jump list.
    /// </summary>
    [DebuggerDisplay("Plugin: {Name} ({ID})")]
    class SaveDirectory : PluginBase, IStartupAction
    {
        static readonly string LIBRARY_NAME = "TalsaTor Maps";

        public SaveDirectory()
            : base("{0CC88491-B003-4B70-B82E-C7C204C7B079}", "Save Directory", "Manage default save directory")
        {
            Priority = 900;
            HasConfiguration = true; 
        }

        /// <summary>
        /// Order matters: the library step registers {TalsaTorMaps}, which the jump list link
        /// expands afterwards.
        /// </summary>
        public void Starting()
        {
            // setup the library
            SetupLibrary();

            // copy the templates to the folder
            CopyTemplates();

            // setup the jump list
            SetupJumpList();
        }

        public void Exiting()
        {
        }
        /// <summary>
        /// After the user edits the library, re-reads its default save folder and stores it if it
        /// changed.
        /// </summary>
        public override bool Configure(IWin32Window parent)
        {
            // show a management dialog
            ShellLibrary.ShowManageLibraryUI(
                LIBRARY_NAME, 
                parent.Handle,
                "Manage the TalsaTor Map Library", 
                "Edit where TalsaTor stores maps by default", true);

            // open the library for edit
            using (var library = CreateOrOpen(LIBRARY_NAME))
            {
                // if no folders, add my documents
                if (library.DefaultSaveFolder.IsNullOrEmpty())
                {
                    // A default folder is added only when the library has no folders at all; an
                    // existing folder without a save default is left alone.
                    var folder = library.FirstOrDefault();
                    if (folder == null)
                        library.DefaultSaveFolder = AddDefaultFolder(library,
                            LibraryPath.IsNullOrEmpty() ? Paths.MyDocuments : LibraryPath);
                }

                // get new path
                var newPath =  library.DefaultSaveFolder;

                // get old path
                var oldPath = Paths.Expand(LibraryPath)?.Replace("/", "\\");

                // if different set LibraryPath and Register new path
                if (oldPath != newPath)
                {
                    LibraryPath = newPath;
                    Paths.Register("{TalsaTorMaps}", newPath);
                }
            }
            return true;
        }

        /// <summary>
        /// Jump lists are Windows only; any failure is traced and startup goes on.
        /// </summary>
        private void SetupJumpList()
        {
            try
            {
                if (OS.IsRunningOnMono) return;
                
                // Create a new JumpList that will be populated with the contents of a provided stream
                JumpList jumpList = JumpList.CreateJumpList();

                // show the recent category
                jumpList.KnownCategoryToDisplay = JumpListKnownCategoryType.Recent;

                // create custom category
                var category = new JumpListCustomCategory("Folders");

                // add links
                category.AddJumpListItems(
                    new JumpListLink(Paths.Expand(LibraryPath), "TalsaTor Maps")
                    );

                // add category
                jumpList.AddCustomCategories(category);

                // Refresh explorer with the new content
                jumpList.Refresh();
            }
            catch (Exception ex)
            {
                Trace.TraceError("JumpListPlugin.Starting: Error setting up jump list:\r\n{0}", ex);
            }
        }

        /// <summary>
        /// Copies templates from a configured TemplateSource, or from
        /// CommonApplicationData\Templates when none is set, into {TalsaTorTemplates}; the copy is
        /// skipped when both expand to the same folder.
        /// </summary>
        private void CopyTemplates()
        {
            // get template source
            var source = Configuration.Current.Settings.Fields.Contains("TemplateSource") ?
                Paths.Expand(Configuration.Current.Settings.Fields.Get<string>("TemplateSource")) :
                Paths.Expand(@"{CommonApplicationData}\Templates");

            // get template destination
            var destination = Paths.Expand(@"{TalsaTorTemplates}");

            // get source directory
            if (source == destination) return;

            // copy all the templates
            FileSystem.CopyDirectory(source, destination, true, true, true);
        }
        /// <summary>
        /// Registers {TalsaTorMaps} from the shell library, or from My Documents when no
        /// LibraryPath is stored.
        /// </summary>
        private void SetupLibrary()
        {
            try
            {
                // linux or mac? bail
                if (OS.IsRunningOnMono) return;

                // check for platform support
                if (!MS.WindowsAPICodePack.Internal.CoreHelpers.RunningOnWin7) return;

                // path not set, default to library
                if (LibraryPath.IsNullOrEmpty())
                {
                    // Register the path
                    Paths.Register("{TalsaTorMaps}", Paths.MyDocuments);
                    // Returning here also skips Configuration.RegisterPaths at the end of the
                    // method.
                    return;
                }

                // raw constructor, will create new library if not found
                using (var library = CreateOrOpen(LIBRARY_NAME))
                {
                    // if no items, then create default one
                    if (library.Count == 0)
                    {
                        // These settings are applied only when the library is first populated, so
                        // user changes made later are kept.
                        library.LibraryType = LibraryFolderType.Documents;
                        library.IconResourceId = new IconReference(System.Reflection.Assembly.GetExecutingAssembly().Location, 0);
                        library.IsPinnedToNavigationPane = true;
                    
                        library.DefaultSaveFolder = AddDefaultFolder(library, LibraryPath);
                    }

                    // register library path
                    Paths.Register("{TalsaTorMaps}", library.DefaultSaveFolder);
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("CreateLibrary.Starting: Error creating library:\r\n{0}", ex);
                // On error the path resolver is not refreshed.
                return;
            }

            // register library in resolver
            Configuration.RegisterPaths();
        }

        /// <summary>
        /// Stored in the plugin's own Fields under "LibraryPath"; null when never set.
        /// </summary>
        private string LibraryPath
        {
            get { return Fields.Get<string>("LibraryPath"); }
            set { Fields.Set("LibraryPath", value); }
        }

        /// <summary>
        /// Tries to open an existing library, then to create one; returns null if both fail, and
        /// callers do not check for null.
        /// </summary>
        private ShellLibrary CreateOrOpen(string libraryName)
        {
            try 
            { 
                // look for existing
                return ShellLibrary.Load(libraryName, false);
            }
            catch { }

            try 
            {
                // create a new one
                return new ShellLibrary(libraryName, true);
            }
            catch { }

            // no luck
            return null;
        }

        /// <summary>
        /// Expands the path, creates the directory if needed, and adds it to the library only if it
        /// is not already there; returns the expanded path for use as the save folder.
        /// </summary>
        private static string AddDefaultFolder(ShellLibrary library, string libraryPath)
        {
            // get expanded path
            var path = Paths.Expand(libraryPath); 
            
            // ensure it exists
            if (!Directory.Exists(path)) Directory.CreateDirectory(path);

            // add it if it is missing
            if (!library.Contains(path)) library.Add(path);

            // set it to be the save path
            return path;
        }
    }
}
