/*
 * Base class for the program's user controls: it ties a control to a controller and relays events
 * from the host window. A host calls SetController once. That call stores the controller, passes
 * it to the direct child controls that are IControllable, registers this control, and unregisters
 * it when Closing fires. The explicit IDockControl Raise methods forward shown, closing, closed
 * and dock-state changes to overridable On methods. Form follows the parent form on each parent
 * change, and Close uses it.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using PrideLix.Utility;
using TalsaTor.Interfaces;
using TalsaTor.Interfaces.UI;

namespace TalsaTor.Controls
{
	/// <summary>
	/// Base usercontrol class that implments the IControllable interface
	/// allowing controllers to find it.
	/// </summary>
	[ComVisible(true)]
	public class InternalUserControl : UserControl, IDockControl, IControllable, IControl, IDecorable
	{
		private IContainer components = null;

		public InternalUserControl()
		{
			InitializeComponent();
		}
		
		#region Interfaces
		
		public event EventHandler Shown;
		public event EventHandler<FormClosingEventArgs> Closing;
		public event EventHandler<FormClosedEventArgs> Closed;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new Cursor Cursor {
			get => base.Cursor;
			set => this.InvokeIfRequired( x => base.Cursor = value, false );
		}

		public void Decorate(IFormDecorator decorator)
		{
			// A null decorator is ignored; otherwise it receives the current Controller, which
			// stays null until SetController has run.
			if (decorator == null)
				return;

			decorator.Decorate( Controller, this as IControl );
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Form Form { get; set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Icon Icon { get; set; }
		
		protected override void OnParentChanged( EventArgs e )
		{
			base.OnParentChanged(e);
			// Only this control and its direct InternalUserControl children are updated; deeper
			// descendants are not reached by this loop.
			this.Form = this.ParentForm;
			foreach(var c in Controls)
            {
				InternalUserControl ic = c as InternalUserControl;
				if (ic != null)
					ic.Form = this.ParentForm;
            }
		}

		protected virtual void OnClosing(FormClosingEventArgs e)
		{
			Closing?.Invoke( this, e );
		}

		protected virtual void OnClosed(FormClosedEventArgs e)
		{
			Closed?.Invoke(this, e);
		}

		protected virtual void OnShown(EventArgs e)
		{
			Shown?.Invoke(this, e);
		}

		protected virtual void OnDockStateChanged( DockState state )
        {
			// do nothing...
        }

		public virtual void Close()
        {
        		// Does nothing while Form is null, such as before the control has a parent form.
        		Form?.Close();
        }

		#endregion
		#region IControllable
		
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IController Controller { get; internal set; }
		
		public virtual bool SetController(IController controller)
		{
		    try
		    {
		        // A later call returns true and changes nothing, so the first controller stays in
		        // place and the unregister handler is added only once.
		        if (Controller != null)
		            return true;


		        Controller = controller;

		        // setup child controllers
		        Controls.OfType<IControllable>().ToList().ForEach(x => x.SetController(controller));

                // set up for unregister
		        Controller.Register( this );
		        Closing += (s, e) => Controller.Unregister(this);

		        return true;
		    } catch (Exception e)
		    {
		        // Any exception, including one from a child's SetController or from Register, is
		        // traced and reported as false; Controller may already be set by then, so a retry
		        // returns true at once.
		        Trace.TraceError( "InternalUserControl.Initialize: Error initialiizing:\r\n{0}", e );
		        return false;
		    }
		}

        void IDockControl.RaiseShown(object sender, EventArgs e) => OnShown( e );

        void IDockControl.RaiseClosing(object sender, FormClosingEventArgs e) => OnClosing( e );

		void IDockControl.RaiseClosed(object sender, FormClosedEventArgs e) => OnClosed( e );

		void IDockControl.RaiseDockStateChanged(object sender, DockState state) => OnDockStateChanged( state );

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// InternalUserControl
			// 
			this.Name = "InternalUserControl";
			this.ResumeLayout(false);
		}
	}
}
