/*
 * A URL handler plugin at priority 800 that wraps each URL string in an OpenUrl action and runs it
 * through the controller.
 */
using System;
using System.Diagnostics;

using TalsaTor.Core;
using TalsaTor.Interfaces;
using TalsaTor.Interfaces.Actions;
using TalsaTor.PluginLib;

namespace TalsaTor.Tools.Plugins
{
    [DebuggerDisplay("Plugin: {Name} ({ID})")]
    public class BrowserUrlHandler : PluginBase, IUrlHandler
    {
        public BrowserUrlHandler() :
            base("{E334CC72-B3E1-4ADA-8143-ED060E41CCF9}",
                "Browser Url Handler",
                "Handles URLs by opening them in an internal browser")
        {
            Priority = 800;
        }

        public bool Handle(string url)
        {
            // Success means a non-null result from the controller; new Uri throws on a null or
            // malformed string rather than returning false.
            return (Controller.Execute(new OpenUrl(new Uri(url))) != null);
        }
    }
}
