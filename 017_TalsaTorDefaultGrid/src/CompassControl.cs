/*
 * Property page for a compass rose overlay. Assigning Overlay points the designer-built binding
 * source at that overlay, so the color, font, size and enabled controls read and write its fields
 * directly.
 */
using System.ComponentModel;
using System.Windows.Forms;
using TalsaTor.Controls;
using PrideLix.Utility;
using TalsaTor.DefaultGrid.Data;

namespace TalsaTor.DefaultGrid
{
    public partial class CompassControl : UserControl
    {
        private CompassRoseType m_compassRoseType = null;

        public CompassControl()
        {
            this.InitializeComponent();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OverlayType Overlay 
        {
            get { return this.m_compassRoseType; }
            set
            {
                if (value == this.m_compassRoseType)
                    return;

                // Any overlay that is not a CompassRoseType becomes null here, and so does the
                // binding's data source.
                this.m_compassRoseType = value as CompassRoseType;
                this.compassRoseTypeBindingSource.DataSource = this.m_compassRoseType;
            } 
        }
    }
}
