/*
 * A form that is also a map view, adding an image snapshot and its activation state.
 */
using System.Drawing;
using System.Windows.Forms;
using TalsaTor.Geographic;

namespace TalsaTor.Interfaces
{
    public interface IMapForm : IForm, IMapView
    {
        Image Snapshot();

        bool IsActivated { get; }

    }
}
