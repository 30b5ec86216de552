/*
 * Streams raw NMEA text from one serial port into a read-only box so a user can check that a GPS
 * is sending data. Loading subscribes to RawString and starts the shared interpreter on the port;
 * closing stops it if it is running and unsubscribes.
 */
using PrideLix.NMEA;
using System;
using PrideLix.Utility;
using System.Diagnostics;
using System.Windows.Forms;
using TalsaTor.CommonUI;

namespace TalsaTor.GPS
{
	public partial class TestGPSForm : BaseForm
	{
		#region CTOR

		public TestGPSForm( PortType port )
		{
			InitializeComponent();
			Port = port;
		}

		public TestGPSForm( string port, uint baud )
		{
			InitializeComponent();
			Port = new PortType( port, baud );
		}

		#endregion

		public PortType Port{ get; set; }

		private void Interpreter_RawString( object sender, string var )
		{
			this.InvokeIfRequired( x =>
			{
				myNMEAOutput.AppendText( var );
				// AppendText leaves the caret at the end, so scrolling to it keeps the newest text
				// visible.
				myNMEAOutput.ScrollToCaret();
			} );
		}

		private void TestGPSForm_Load( object sender, EventArgs e )
		{
			try
			{
				Text = string.Format( "Test GPS on {0} at {1} baud", Port.Name, Port.Baud );
				NMEAManager.Interpreter.RawString += new Action<object, string>( Interpreter_RawString );
				// Subscribing first means raw text sent right after Start is not missed.
				NMEAManager.Interpreter.Start( Port.Name, Port.Baud );
			}
			catch ( Exception ex )
			{
				MessageBox.Show( this, string.Format( "Error starting interpeter:\r\n{0}", ex.Message ), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
				Trace.TraceError( "Error opening port:\r\n{0}", ex );
			}
		}

		private void TestGPSForm_FormClosing( object sender, FormClosingEventArgs e )
		{
			try
			{
				if ( NMEAManager.Interpreter.IsStarted == true ) NMEAManager.Interpreter.Stop();
				// A fresh delegate still removes the handler, since delegates for the same method
				// and target compare equal.
				NMEAManager.Interpreter.RawString -= new Action<object, string>( Interpreter_RawString );
			}
			catch ( Exception ex )
			{
				MessageBox.Show( this, string.Format( "Error stopping interpeter:\r\n{0}", ex.Message ), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
				Trace.TraceError( "Error closing port:\r\n{0}", ex );
			}
		}
	}
}
