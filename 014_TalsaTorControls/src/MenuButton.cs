/*
 * Draws a drop-down arrow over the normal button painting whenever a context menu is attached to
 * the button.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TalsaTor.Controls
{
    public class MenuButton : Button
    {
        protected override void OnPaint( PaintEventArgs pevent )
        {
            base.OnPaint( pevent );

            if( this.ContextMenuStrip != null )
            {
                // The arrow starts 30 pixels in from the right edge.
                int x = this.ClientRectangle.Width - 30 ;
                // Centres the arrow vertically; for example a 40 pixel tall button and a 16 pixel
                // tall image give y = 12.
                int y = (this.ClientRectangle.Height / 2) - (Properties.Resources.bullet_arrow_down.Height / 2);
                pevent.Graphics.DrawImage(

                Properties.Resources.bullet_arrow_down, x ,y ) ;
            }
        }
    }
}
