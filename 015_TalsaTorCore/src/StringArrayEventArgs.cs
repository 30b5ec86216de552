using System;
using System.Diagnostics;
using PrideLix.EventBroker;
using TalsaTor.Common;

namespace TalsaTor.Core
{
	public class StringArrayEventArgs : EventArgs<string[]>
	{
		[DebuggerStepThrough]
		public StringArrayEventArgs()
		{
		}
		
		[DebuggerStepThrough]
		public StringArrayEventArgs( string[] data ) : base( data )
		{
		}
		
		/// <summary>
		/// The data value, an array of strings.
		/// </summary>
		public string[] Array
		{
			// Read-only alias of the base Value; this class adds no setter.
			get => Value;
		}

	}
}
