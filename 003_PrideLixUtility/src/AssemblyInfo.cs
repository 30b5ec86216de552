using System;
using System.Reflection;

namespace PrideLix.Utility
{
    /// <summary>
    /// The "About" attributes of an assembly, for display and data binding.
    /// </summary>
    public class AssemblyInfo
    {
        public AssemblyInfo(Assembly assembly) => Assembly = assembly;

        public AssemblyInfo(Type type) : this(type.Assembly) { }

        /// <summary>
        /// Information on the assembly that defines the object's type.
        /// </summary>
        public static AssemblyInfo Create(object value) => new AssemblyInfo(value.GetType());

        public Assembly Assembly { get; }
        public string Title => Get<AssemblyTitleAttribute>()?.Title;
        public string Description => Get<AssemblyDescriptionAttribute>()?.Description;
        public string Configuration => Get<AssemblyConfigurationAttribute>()?.Configuration;
        public string Company => Get<AssemblyCompanyAttribute>()?.Company;
        public string Product => Get<AssemblyProductAttribute>()?.Product;
        public string Copyright => Get<AssemblyCopyrightAttribute>()?.Copyright;
        public Version Version => Assembly.GetName().Version;
        public string FileVersion => Assembly.GetFileVersion();

        private T Get<T>() where T : Attribute => Assembly.GetCustomAttribute<T>();
    }

    public static class AssemblyExtensions
    {
        /// <summary>
        /// The Win32 file version of the assembly (its version when it has none).
        /// </summary>
        public static string GetFileVersion(this Assembly assembly)
            => assembly.GetCustomAttribute<AssemblyFileVersionAttribute>()?.Version
               ?? assembly.GetName().Version.ToString();
    }
}
