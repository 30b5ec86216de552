/*
 * Plugin contract that adds display details, configure and about dialogs owned by a parent window,
 * an edition requirement, save and unload flags, and Terminate to IPluginData. Name and Version
 * are read-only here but settable in IPluginData.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalsaTor.Interfaces
{
    public interface IPlugin : IIDBase, IControllable, IPluginData
    {
        Guid ID { get; }
        String Name { get; }
        String Description { get; set; }
        String Info { get; }
        String Version { get; }
        Icon Icon { get; }

        bool HasConfiguration { get; }
        int? Index { get; set; }

        Edition EditionRequired { get; }

        bool Configure(IWin32Window parent);

        bool About(IWin32Window parent);

        bool ShouldSave { get; }

        bool ShouldUnload { get; }

        void Terminate();
    }
}
