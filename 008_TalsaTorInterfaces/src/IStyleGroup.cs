/*
 * Style group holding styles and subgroups. An argument typed IStyleGroup binds to the group
 * overloads of Add and Remove, and one typed IStyle binds to the others.
 */
using System;
using System.Collections.Generic;

namespace TalsaTor.Interfaces
{
    public interface IStyleGroup : IStyle, ICloneable
    {
        bool ReadOnly { get; set; }
        string Description { get; set; }
        IEnumerable<IStyle> Collection { get; }

        T FindStyle<T>(string name) where T : class, IStyle;

        void Add(IStyle style);
        bool Remove(IStyle style);

        void Add(IStyleGroup style);
        bool Remove(IStyleGroup style);
    }
}
