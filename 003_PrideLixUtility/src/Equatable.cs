using System;

namespace PrideLix.Utility
{
    /// <summary>
    /// Value-equality base: derived classes implement Equals(T) (and GetHashCode); Equals(object)
    /// follows from it.
    /// </summary>
    public abstract class Equatable<T> : IEquatable<T> where T : Equatable<T>
    {
        public abstract bool Equals(T other);

        public override bool Equals(object obj) => Equals(obj as T);

        public override int GetHashCode() => base.GetHashCode();
    }
}
