using System;

namespace TalsaTor.Common
{
    /// <summary>
    /// One shared instance of <typeparamref name="T"/>, created on first use through its
    /// parameterless constructor, which may be private.
    /// </summary>
    public abstract class Singleton<T> where T : class
    {
        static readonly Lazy<T> s_instance = new Lazy<T>(() => (T)Activator.CreateInstance(typeof(T), true));

        /// <summary>The shared instance.</summary>
        public static T Instance => s_instance.Value;
    }
}
