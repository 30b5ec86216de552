/*
 * Keeps stopwatches by name, so that Start and Stop with the same name time a section in
 * milliseconds, and Report lists each timer's elapsed time as comma-separated lines.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using TalsaTor.Common;

namespace TalsaTor.Core
{
	public class TimeEvent: Singleton<TimeEvent>
	{
		private readonly Dictionary<string, Stopwatch> m_timers = new Dictionary<string, Stopwatch>();

		private TimeEvent()
		{			
		}

		public bool Start( string name )
		{
			// Starting a name that already exists restarts it from zero and drops the earlier
			// time.
			if ( m_timers.Keys.Contains( name ) )
				m_timers[name].Restart();
			else
				m_timers.Add( name, Stopwatch.StartNew() ); 
			return true;
		}

		public long Stop( string name )
		{
			// A name that was never started gives -1.
			if ( !m_timers.ContainsKey( name ) ) 
				return -1;
			var stopwatch = m_timers[name];
			stopwatch?.Stop();
			return stopwatch==null?-1:stopwatch.ElapsedMilliseconds;
		}

		public string Report()
		{
			var rb = new StringBuilder();
			rb.AppendFormat( "Timer, Time (ms)\r\n" );
			// Timers that are still running report their current elapsed time.
			foreach ( var stopwatch in m_timers )
				rb.AppendFormat( "{0}, {1} \r\n", stopwatch.Key, stopwatch.Value.ElapsedMilliseconds );
			return rb.ToString();
		}
	}
}
