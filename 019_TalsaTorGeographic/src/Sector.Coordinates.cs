namespace TalsaTor.Geographic
{
	public partial class Sector
	{
		/// <summary>
		/// Returns the sector's four corners: (min latitude, min longitude), (min, max), (max, max)
		/// and (max, min).
		/// </summary>
		public GeographicCoordinate[] ToArrayCoordinate()
		{
			return new[]
			{
				new GeographicCoordinate(m_minLatitude, m_minLongitude),
				new GeographicCoordinate(m_minLatitude, m_maxLongitude),
				new GeographicCoordinate(m_maxLatitude, m_maxLongitude),
				new GeographicCoordinate(m_maxLatitude, m_minLongitude)
			};
		}
	}
}
