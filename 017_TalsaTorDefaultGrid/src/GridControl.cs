/*
 * Property page for a grid overlay. Assigning Overlay hands the overlay's major and minor
 * intervals to the two IntervalControl editors that the designer builds.
 */
using System.ComponentModel;
using System.Windows.Forms;
using TalsaTor.DefaultGrid.Data;

namespace TalsaTor.DefaultGrid
{
    public partial class GridControl : UserControl
    {
        private GridOverlayType m_gridOverlayType = null;
        public GridControl()
        {
            this.InitializeComponent();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OverlayType Overlay
        {
            get {return this.m_gridOverlayType; }
            set
            {
                // Assigning the same instance again returns early, so the two interval editors are
                // not reloaded.
                if ( value == this.m_gridOverlayType )
                    return;

                this.m_gridOverlayType = value as GridOverlayType;

                this.myMajorIntervalControl.Interval = this.m_gridOverlayType.MajorInterval;
                this.myMinorIntervalControl.Interval = this.m_gridOverlayType.MinorInterval;
            }
        }
    }
}
