/*
 * Describes an overlay that can be switched on and off, with a name, description and icon.
 */
using System.Drawing;

namespace TalsaTor.DefaultGrid
{
    public interface IOverlayType
    {
        void Enable();
        void Disable();

        bool Enabled { get; set; }

        Icon Icon { get; }

        string Name { get; }

        string Description { get; }

    }

}
