/*
 * Method form of the same eight mouse events, each one also given an IMapView sender. Enter and
 * leave take plain EventArgs, the rest take PointerEventArgs.
 */
using System;

namespace TalsaTor.Interfaces
{
    public interface IMouseHandler
    {
        void OnMouseDown(IMapView sender, PointerEventArgs e);

        void OnMouseUp(IMapView sender, PointerEventArgs e);

        void OnMouseMove(IMapView sender, PointerEventArgs e);

        void OnMouseClick(IMapView sender, PointerEventArgs e);

        void OnMouseDoubleClick(IMapView sender, PointerEventArgs e);

        void OnMouseWheel(IMapView sender, PointerEventArgs e);

        void OnMouseEnter(IMapView sender, EventArgs e);

        void OnMouseLeave(IMapView sender, EventArgs e);
    }
}
