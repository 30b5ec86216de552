using System;
using System.Diagnostics;
using PrideLix.EventBroker;
using TalsaTor.Common;

namespace TalsaTor.Core
{
	public class StringEventArgs : EventArgs<string>
	{
		[DebuggerStepThrough]
		public StringEventArgs()
		{
		}
		
		[DebuggerStepThrough]
		public StringEventArgs( string data ) : base( data )
		{
		}
		
		/// <summary>
		/// The data value, this is for any custom data. Be it string, number, file, XML etc.
		/// </summary>
		public string String
		{
			// Alias of the base Value: reads and writes go to the same stored string.
			get => Value;
			set => Value = value;
		}

	}
}
