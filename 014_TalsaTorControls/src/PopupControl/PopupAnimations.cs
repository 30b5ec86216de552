/*
 * Popup animation flags whose direction, Center, Slide and Blend bits equal the AnimationFlags
 * values. Roll and SystemDefault lie above AnimationFlags.Mask, unlike AnimationFlags.Roll, which
 * is zero.
 */
using System;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace TalsaTor.Controls.PopupControl
{
    [Flags]
    public enum PopupAnimations
    {
        None                = 0x00000000,
        LeftToRight         = 0x00000001,
        RightToLeft         = 0x00000002,
        TopToBottom         = 0x00000004,
        BottomToTop         = 0x00000008,
        Center              = 0x00000010,
        Slide               = 0x00040000,
        Blend               = 0x00080000,
        Roll                = 0x00100000,
        SystemDefault       = 0x00200000
    }
}
