using System.Drawing;
using System.Windows.Forms;
using TalsaTor.Interfaces;

namespace TalsaTor.Controls.FormDecorators
{
    /// <summary>
    /// Scales a control laid out at 96 dpi to the screen's resolution, unless it scales itself.
    /// </summary>
    public class ResolutionDecorator : IFormDecorator
    {
        public void Decorate(IController controller, IControl control)
        {
            if (!(control is Control c) || (c is ContainerControl cc && cc.AutoScaleMode != AutoScaleMode.None)) return;
            using (var g = c.CreateGraphics())
            {
                var factor = new SizeF(g.DpiX / 96f, g.DpiY / 96f);
                if (factor.Width != 1f || factor.Height != 1f) c.Scale(factor);
            }
        }
    }
}
