/*
 * Shows the latest GPS position for a GPS layer and follows its port-scan events. OnLoad hooks the
 * NMEA interpreter, the layer and the static port scanner, and OnClosing removes the same
 * handlers; handlers that touch controls go through InvokeIfRequired. Position updates are kept in
 * m_currentCoordinate and written to the read-only text box, and a scan switches the cursor to a
 * wait cursor until it completes.
 */
using PrideLix.NMEA;
using System;
using PrideLix.Utility;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using TalsaTor.CommonUI;
using TalsaTor.Controls;
using TalsaTor.Geographic;
using TalsaTor.GPS.Plugins;
using TalsaTor.Interfaces;

namespace TalsaTor.GPS
{
	internal partial class GPSLayerPropertiesControl : LayerPropertiesControlBase
	{
		/// <summary>
		/// Last fix received, with altitude set to 0 when the update carried none.
		/// </summary>
		private GeographicCoordinate m_currentCoordinate;

		public GPSLayerPropertiesControl( GPSLayer layer )
		{
			// Set before InitializeComponent; the designer code does not assign Text, so this
			// title stays.
			Text = "GPS Tracking Configuration";
			InitializeComponent();
			SetController( layer.Controller );
			Layer = layer;
		}

		/// <summary>
		/// Null when Layer is not a GPSLayer.
		/// </summary>
		public GPSLayer GPSLayer { get { return Layer as GPSLayer; } }

		protected override void OnLoad( EventArgs e )
		{
			try
			{
				NMEAManager.Interpreter.LinkQuality += Interpreter_LinkQuality;
				NMEAManager.Interpreter.SatelliteRecieved += new Action<object, Satellite>( Interpreter_SatelliteRecieved );

				if ( null != Layer )
				{
					// Layer and scanner handlers are hooked only when a layer exists, matching the
					// guarded removal in OnClosing.
					GPSLayer.PositionUpdate += Layer_PositionUpdate;
					GPSLayer.Started += Layer_Started;
					GPSLayer.Stopped += Layer_Stopped;
					GPSLayer.ConfigChanged += Layer_ConfigChanged;

					// These are static events; without the removal in OnClosing they would keep
					// this control reachable after it closes.
					GPSPortScanner.PortScanStarted += Layer_PortScanStarted;
					GPSPortScanner.PortScanCompleted += Layer_PortScanCompleted;
				}
			}
			catch ( Exception ex )
			{
				Trace.TraceError( "GPSLayerPropertiesControl.OnLoad: Error loading Configuration control:\r\n{0}", ex );
			}
		}

		protected override void OnShown( EventArgs e )
		{
			base.OnShown( e );
			// A failed earlier scan sends the user straight into the layer's configuration.
			if ( GPSLayer.ScanFailed ) GPSLayer.Configure();
		}

		protected override void OnClosing( FormClosingEventArgs e )
		{
			try
			{
				NMEAManager.Interpreter.LinkQuality -= Interpreter_LinkQuality;
				NMEAManager.Interpreter.SatelliteRecieved -= Interpreter_SatelliteRecieved;
				base.OnClosing( e );

				if ( null != Layer )
				{
					GPSLayer.PositionUpdate -= Layer_PositionUpdate;
					GPSLayer.Started -= Layer_Started;
					GPSLayer.Stopped -= Layer_Stopped;
					GPSLayer.ConfigChanged -= Layer_ConfigChanged;

					GPSPortScanner.PortScanStarted -= Layer_PortScanStarted;
					GPSPortScanner.PortScanCompleted -= Layer_PortScanCompleted;
				}
			}
			catch ( Exception ex )
			{
				Trace.TraceError( "GPSLayerPropertiesControl.OnClosing: Error closing Configuration control:\r\n{0}", ex );
			}
		}

		private void Interpreter_SatelliteRecieved( object arg1, Satellite satellite )
		{
		}

		private void Interpreter_LinkQuality( object arg1, LinkQuality arg2 )
		{
		}

		private void Layer_ConfigChanged( object sender, EventArgs e )
		{
		}

		private void Layer_Stopped( object sender, EventArgs e )
		{
		}

		private void Layer_Started( object sender, EventArgs e )
		{
		}

		private void Layer_PortScanCompleted( List<PortType> ports )
		{
			this.InvokeIfRequired( x =>
			{
				Cursor = Cursors.Default;
				if ( ports.Count == 0 )
				{
					Trace.TraceWarning( "GPSLayerPropertiesControl.Layer_PortScanCompleted: ports is null" );
				}
			} );
		}

		private void Layer_PortScanStarted( object sender, EventArgs e )
		{
			// Paired with Layer_PortScanCompleted, which restores the default cursor.
			this.InvokeIfRequired( x => Cursor = Cursors.WaitCursor );
		}

		private void Layer_PositionUpdate( object sender, PositionItemEventArgs e )
		{
			this.InvokeIfRequired( x =>
			{
				try
				{
					// Updates without a fix clear the box instead of leaving a stale position.
					if ( e.Item.Position.HasValue == false )
						myPositionTextBox.Text = string.Empty;
					else
					{
						// A missing altitude becomes 0, so a fix with latitude and longitude but
						// no altitude still displays.
						m_currentCoordinate = new GeographicCoordinate( e.Item.Position.Value.lat, e.Item.Position.Value.lon, e.Item.Altitude ?? 0 );
						myPositionTextBox.Text = m_currentCoordinate.ToString();
					}
				}
				catch ( Exception ex )
				{
					// Errors are traced and swallowed inside the UI callback.
					Trace.TraceError( "GPSLayerPropertiesControl.Layer_PositionUpdate: Error updating position:\r\n{0}", ex );
				}
			} );
		}

		private void ConfigureToolStripMenuItem_Click( object sender, EventArgs e )
		{
		}

	}
}
