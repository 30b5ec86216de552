/*
 * Read-only view of native product data held by pointer, where each getter calls Module1 on that
 * pointer.
 */
using GarXface4;


namespace GarXface
{
    public class ProductData
    {
		private unsafe GarXface4.ProductData* m_pProductData;

		internal unsafe ProductData(GarXface4.ProductData* pProductData)
		{
			this.m_pProductData = pProductData;
		}

		/// <summary>
		/// Leaves the pointer null.
		/// </summary>
		internal ProductData()
		{
		}

		public unsafe string Description
		{
			get
			{
				sbyte* descriptionStr = Module1.mu(this.m_pProductData);
				return new string(descriptionStr);
			}
		}

        public unsafe int ProductID
		{
			get
			{
				return (int) Module1.mv(this.m_pProductData);
			}
		}

        public unsafe float SwVersion
		{
			get
			{
				return Module1.mw(this.m_pProductData);
			}
		}

		public unsafe ProtocolCapabilities ProtocolCapabilities
		{
			get
			{
				// Every read builds a new wrapper around the pointer from mx, and disposing that
				// wrapper frees nothing.
				return new ProtocolCapabilities(Module1.mx(this.m_pProductData));
			}
		}

    } // End ProductData
}
