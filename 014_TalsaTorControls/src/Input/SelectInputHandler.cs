/*
 * Input handler whose three mouse overrides only forward to DefaultInputHandler, so press, move
 * and release behave as in the base. Select is a plain settable flag.
 */
using TalsaTor.Interfaces;

namespace TalsaTor.Controls.Input
{
    public class SelectInputHandler : DefaultInputHandler
    {
        public SelectInputHandler(IMapView view) : base(view)
        {
           
        }

        public bool Select { get; set; }

        public override void OnMouseDown(IMapView sender, PointerEventArgs e)
        {
            base.OnMouseDown(sender, e);
        }

        public override void OnMouseMove(IMapView sender, PointerEventArgs e)
        {
            base.OnMouseMove(sender, e);
        }
        public override void OnMouseUp(IMapView sender, PointerEventArgs e)
        {
            base.OnMouseUp(sender, e);
        }
    }
}
