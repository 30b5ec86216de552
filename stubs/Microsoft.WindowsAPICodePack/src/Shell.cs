// Stand-in for Microsoft.WindowsAPICodePack (Core and Shell: Windows 7 shell libraries). Linux has no
// shell libraries: a library lives only in memory, Load finds none, the manage dialog shows nothing,
// and RunningOnWin7 is false. Only the members the program calls are here.
using System;
using System.Collections;
using System.Collections.Generic;

namespace MS.WindowsAPICodePack.Internal
{
    public static class CoreHelpers
    {
        /// <summary>False: this is not Windows 7 or later.</summary>
        public static bool RunningOnWin7 => false;
    }
}

namespace Microsoft.WindowsAPICodePack.Shell
{
    public enum LibraryFolderType
    {
        Generic,
        Documents,
        Music,
        Pictures,
        Videos
    }

    public struct IconReference
    {
        public IconReference(string moduleName, int resourceId)
        {
            ModuleName = moduleName;
            ResourceId = resourceId;
        }

        public string ModuleName { get; set; }
        public int ResourceId { get; set; }
    }

    /// <summary>
    /// A library of folders held in memory only.
    /// </summary>
    public class ShellLibrary : IEnumerable<string>, IDisposable
    {
        readonly List<string> m_folders = new List<string>();

        public ShellLibrary(string libraryName, bool overwrite) => Name = libraryName;

        public string Name { get; }
        public string DefaultSaveFolder { get; set; }
        public LibraryFolderType LibraryType { get; set; }
        public IconReference IconResourceId { get; set; }
        public bool IsPinnedToNavigationPane { get; set; }
        public int Count => m_folders.Count;

        /// <summary>No saved libraries exist here, so this always throws.</summary>
        public static ShellLibrary Load(string libraryName, bool isReadOnly) =>
            throw new PlatformNotSupportedException("Shell libraries are not available on this system");

        /// <summary>Does nothing: there is no library management dialog here.</summary>
        public static void ShowManageLibraryUI(string libraryName, IntPtr windowHandle, string title, string instruction, bool allowAllLocations)
        {
        }

        public void Add(string folderPath) => m_folders.Add(folderPath);

        public bool Contains(string fullPath) => m_folders.Contains(fullPath);

        public IEnumerator<string> GetEnumerator() => m_folders.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public void Dispose()
        {
        }
    }
}
