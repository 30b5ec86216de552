using System;
using System.Reflection;

namespace PrideLix.Utility
{
    /// <summary>
    /// Object helpers.
    /// </summary>
    public static class ObjectHelper
    {
        private static readonly MethodInfo s_memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>
        /// A shallow copy (fields copied as they are) of any object.
        /// </summary>
        public static T Clone<T>(T source) => (T)s_memberwiseClone.Invoke(source, null);
    }

    /// <summary>
    /// Byte array helpers.
    /// </summary>
    public static class ByteHelper
    {
        /// <summary>
        /// A hash code from the content of the array (FNV-1a); 0 for null.
        /// </summary>
        public static int GetHashCode(byte[] data)
        {
            if (data == null) return 0;
            unchecked
            {
                var hash = (int)2166136261;
                foreach (var b in data) hash = (hash ^ b) * 16777619;
                return hash;
            }
        }
    }

    /// <summary>
    /// Event helpers.
    /// </summary>
    public static class EventHelper
    {
        /// <summary>
        /// Removes every handler from the events of target (declared in its class, and in its base
        /// classes when inherited is set), so it no longer keeps its subscribers alive.
        /// </summary>
        public static void UnregisterAll(object target, bool inherited = true)
        {
            if (target == null) return;
            for (var type = target.GetType(); type != null; type = inherited ? type.BaseType : null)
            {
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (typeof(Delegate).IsAssignableFrom(field.FieldType) && type.GetEvent(field.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly) != null)
                        field.SetValue(target, null);
            }
        }
    }
}
