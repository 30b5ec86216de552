namespace TalsaTor.Update.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        internal Resources() {
        }
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("TalsaTor.Update.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }
        internal static System.Drawing.Icon Extension {
            get { return ((System.Drawing.Icon)(ResourceManager.GetObject("Extension", resourceCulture))); }
        }
        internal static System.Drawing.Icon Synchronize {
            get { return ((System.Drawing.Icon)(ResourceManager.GetObject("Synchronize", resourceCulture))); }
        }
        internal static string UpdateAvailable {
            get { return ResourceManager.GetString("UpdateAvailable", resourceCulture); }
        }
        internal static string UpdateAvailableDownloadNow {
            get { return ResourceManager.GetString("UpdateAvailableDownloadNow", resourceCulture); }
        }
    }
}
