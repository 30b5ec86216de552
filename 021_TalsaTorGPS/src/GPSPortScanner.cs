/*
 * Finds serial ports carrying NMEA data and caches them in Ports. ScanPorts returns the cache
 * unless a rescan is asked for, runs detection behind a progress dialog when a controller is
 * given, and records in ScanFailed whether anything was found; an unfiltered call lists every port
 * instead. Each call past the busy check raises PortScanStarted first and PortScanCompleted last,
 * the latter carrying the cache.
 */
using PrideLix.NMEA;
using PrideLix.Serial;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using TalsaTor.CommonUI;
using TalsaTor.Interfaces;

namespace TalsaTor.GPS
{
	internal static class GPSPortScanner
	{
		/// <summary>
		/// Cache of scanned ports
		/// </summary>
		public static List<PortType> Ports { get; set; } = new List<PortType>();
		/// <summary>
		/// Indicates the last scan failed.
		/// </summary>
		public static bool ScanFailed { get; set; } = false;

		#region Events

		public static event EventHandler PortScanStarted;
		public static event Action<List<PortType>> PortScanCompleted;

		#endregion Events

		/// <summary>
		/// Set only around a real detection; a call while it is true returns the cache without
		/// raising either event.
		/// </summary>
		static bool m_scanning = false;

		public static List<PortType> ScanPorts( IController controller, bool rescan = false , bool filter = true)
		{
			if ( m_scanning == true )
			{
				Trace.TraceWarning( "GPSPortScanner.ScanPorts: already scanning" );
				return Ports;
			}

			try
			{
				Trace.TraceInformation( "GPSPortScanner.ScanPorts" );

				// Raised before the unfiltered and cached branches too, so listeners see a start
				// and complete pair on every path.
				PortScanStarted?.Invoke( null, EventArgs.Empty );

				if ( !filter) // little hack to support the EXPORT method in configure form without modifying other return statements
				{
					Trace.TraceInformation( "GPSPortScanner.ScanPorts: getting all ports (regardless of NMEA status)" );
					// This list is not stored in Ports, and PortScanCompleted still reports the
					// cache.
					return GetPorts();
				}

				if( Ports.Count > 0 && rescan == false )
				{
					Trace.TraceInformation( "GPSPortScanner.ScanPorts: returning cached ports" );
					return Ports;
				}

				m_scanning = true;
				Trace.TraceInformation( "GPSPortScanner.ScanPorts: scanning for NMEA ports" );
				
				if ( null != controller )
					DoScanUI( controller );
				else
					DoScan();

				// ScanFailed is decided only after a real detection, so cached calls leave it
				// unchanged.
				if ( Ports.Count == 0 )
				{
					Trace.TraceError( "GPSPortScanner.ScanPorts: No GPS unit detected" );
					ScanFailed = true;
					return Ports;
				}

				ScanFailed = false;
				return Ports;
			}
			catch ( Exception ex )
			{
				Trace.TraceError( "GPSPortScanner.ScanPorts: Error\r\n{0}", ex );
				return Ports;
			}
			finally
			{
				// Runs on every path inside try, including early returns and exceptions, so
				// PortScanStarted listeners always get the matching completion.
				PortScanCompleted?.Invoke( Ports );
				m_scanning = false;
			}
		}

		static void DoScanUI( IController controller )
		{
			var pfwi = new ProgressFormWorkItem
			{
				Title = "Detecting GPS",
				PrimaryLabel = "Detecting GPS...",
				Image = Properties.Resources.Garmin_eTrex.ToBitmap(),
				Style = System.Windows.Forms.ProgressBarStyle.Marquee,
			};

			pfwi.DoWork += ( s, e ) => DoScan();

			var drs = controller.UIManager.ShowDialog( pfwi );
			// Cancelling only reports an error; ScanPorts then judges success from whatever Ports
			// holds.
			if ( drs == System.Windows.Forms.DialogResult.Cancel )
			{
				Trace.TraceWarning( "GPSPortScanner.ScanPorts: User cancelled scanning for ports" );
				controller.UIManager.DisplayError( "User cancelled scanning for GPS" );
			}
		}

		static void DoScan()
		{
			try
			{
				Trace.TraceInformation( "GPSPortScanner.ScanPorts: detecting NMEA ports" );
				// Ports is replaced only on success; a throwing detection keeps the previous
				// cache.
				Ports = NMEAManager.DetectNMEAComPorts( false, 1700 );
				Trace.TraceInformation( "GPSPortScanner.ScanPorts: completed scanning ports" );
			}
			catch ( Exception ex )
			{
				Trace.TraceError( "GPSPortScanner.ScanPorts: Error scanning ports:\r\n{0}", ex );
			}
		}

		static List<PortType> GetPorts()
		{
			/**
			 * this method gets all ports, regardless of their NMEA status
			 */

			return PortInfo.GetPorts( false ).Select( x =>
			{
				var pt = new PortType();
				// Trims null characters from port names.
				pt.Name = x.Trim( '\0' );
				return pt;

			} ).ToList();
		}
	}
}
