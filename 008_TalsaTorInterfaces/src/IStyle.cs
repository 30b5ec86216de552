/*
 * Cloneable named style with a Path, a parent group, and tests for empty and transparent.
 */
using System;

namespace TalsaTor.Interfaces
{
    public interface IStyle : ICloneable
    {
        String Name { get; set; }
        String Path { get; }
        IStyleGroup Parent { get; }

        bool IsEmpty();

        bool IsTransparent();
    }
}
