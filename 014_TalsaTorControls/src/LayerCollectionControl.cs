/*
 * Shows a layer collection in a read-only grid of icon and type columns, bound through the
 * designer's binding source. Assigning Layers copies the collection into a list, so later changes
 * to it are not shown until it is reassigned. Each assignment then raises PropertyChanged and
 * reruns resize handling.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using TalsaTor.Interfaces;

using System.Drawing;

namespace TalsaTor.Controls
{
    public partial class LayerCollectionControl : UserControl, INotifyPropertyChanged
    {
        public LayerCollectionControl()
        {
            InitializeComponent();
        }

        [Bindable(true)]
        [DefaultValue(null)]
        [Category("Data")]
        [Description("The history to be databound")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ILayerCollection Layers
        {
            get { return m_layers; }
            set
            {
                // Assigning the same reference returns early, so no event or relayout happens.
                if (m_layers == value)
                    return;
                m_layers = value;
                if (m_layers == null)
                    layersBindingSource.Clear();
                else
                    layersBindingSource.DataSource = new System.Collections.Generic.List<ILayer>(m_layers);
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("Layers"));
                OnResize(EventArgs.Empty);
            }
        }
        public event PropertyChangedEventHandler PropertyChanged = null;
        private ILayerCollection m_layers;
        public override System.Drawing.Size GetPreferredSize(System.Drawing.Size proposedSize)
        {
            // Keeps the proposed width and takes only the height from the grid.
            int totalHeight = ControlHelper.TotalHeight(layersDataGridView, 600, 60);
            return new System.Drawing.Size(proposedSize.Width, totalHeight);
        }
    }
}
