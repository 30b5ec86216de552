using System.Windows.Forms;

using GarXface;

using TalsaTor.CommonUI;


namespace TalsaTor.GPS.Forms
{
    /// <summary>
    /// This form displays info on the GPS device.
    /// </summary>
    public partial class GpsInfoDialog : BaseForm
    {
        #region Private Attributes

        /// <summary>
        /// Kept so the getter returns the instance last set.
        /// </summary>
        ProductData m_productData;
        
        #endregion

        /// <summary>
        /// Constructor of the form.
        /// </summary>
        public GpsInfoDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets and sets the product data.
        /// </summary>
        public ProductData ProductData
        {
            get
            {
                return m_productData;
            }
            set
            {
                m_productData = value;
                
                // Replacing the designer's type-only data source with this instance is what fills
                // every bound text box, including the ProtocolCapabilities fields.
                productDataBindingSource.DataSource = m_productData;
            }
        }
    }
}
