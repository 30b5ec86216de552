using System;

namespace TalsaTor.Core
{
	/// <summary>Exception for invalid license key.</summary>
	public class InvalidKeyException : ApplicationException
	{
		#region Constructors

		/// <summary>Constructs a new instance of an InvalidKeyException object.</summary>
		public InvalidKeyException()
		{
		}

		#endregion
	}
}
