/*
 * Combinable animation flags: direction bits sit in the low byte and effect bits start at 0x10000,
 * so one value can hold a direction and an effect together.
 */
using System;
using System.Windows.Forms;

namespace TalsaTor.Controls
{
    [Flags]
    internal enum AnimationFlags
    {
        /// <summary>
        /// Roll is zero, so it is the value left when no other bit is set.
        /// </summary>
        Roll                = 0x00000000,
        HorizontalPositive  = 0x00000001,
        HorizontalNegative  = 0x00000002,
        VerticalPositive    = 0x00000004,
        VerticalNegative    = 0x00000008,
        Center              = 0x00000010,
        Hide                = 0x00010000,
        Activate            = 0x00020000,
        Slide               = 0x00040000,
        Blend               = 0x00080000,
        Mask                = 0x000fffff
    }
}
