using System;
using System.Collections.Generic;
using System.Linq;

namespace TalsaTor.Common
{
    /// <summary>
    /// Enum values as lists, e.g. for binding to a combo box.
    /// </summary>
    public static class EnumList
    {
        /// <summary>All values of <typeparamref name="T"/> in declaration order.</summary>
        public static List<T> Of<T>() where T : struct => Enum.GetValues(typeof(T)).Cast<T>().ToList();
    }
}
