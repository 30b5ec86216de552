/*
 * An empty configuration type; any serialization behavior comes from its
 * Serializable<BookmarkConfig> base.
 */
using System;
using System.Xml.Serialization;

using PrideLix.Utility;

namespace TalsaTor.Tools.Schemas
{
	#region Element Declarations
		#region Type BookmarkConfig
		public class BookmarkConfig : Serializable<BookmarkConfig>
		{

		}
		#endregion
	#endregion
}
