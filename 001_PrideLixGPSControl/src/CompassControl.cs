/*
 * Hosts a gauge and a declination label; magnetic variation becomes label text, and a bearing of
 * 360 or more loses 360 once before moving the needle.
 */
using System.Windows.Forms;

namespace PrideLix.GPSControl
{
    public partial class CompassControl : UserControl
    {
        public CompassControl()
        {
            InitializeComponent();
        }
        public void UpdateMagVar(float var)
        {
            myDeclinationLabel.Text = var.ToString("##0.#°");
        }
        public void UpdateBearing(float var)
        {
            if(var>=360)var-=360;
            myGauge.Value=var;
        }
    }
}
