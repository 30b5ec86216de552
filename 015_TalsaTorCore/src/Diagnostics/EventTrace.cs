/*
 * Keeps a running text log of broker events. Each handler is bound to one topic by its
 * EventSubscription attribute and forwards one value, or nothing, to EventReceived. EventReceived
 * writes the handler's own method name, plus that value when it is not null, to Trace.TraceVerbose
 * and as one CRLF-terminated line in the shared StringBuilder. Report returns everything appended
 * so far as one string, and nothing in the class ever clears the log. The constructor is private,
 * so outside code cannot create instances with new.
 */
using PrideLix.EventBroker;
using PrideLix.Utility;
using System;
using System.Text;
using System.Runtime.CompilerServices;
using TalsaTor.Common;
using TalsaTor.Interfaces;

namespace TalsaTor.Core.Diagnostics
{

	#region Event Trace Subscription List 

	// subscriber subscribes to the following event
	//  event:Map/Added
	//	event:Map/Removed
	//	event:Map/Changed
	//	event:Map/CollectionChanged
	//	event:Map/Selected
	//	event:Map/Active
	//	event:Map/Status
	//	event:Map/Tooltip

	//	event:Map/Created
	//	event:Map/Loading
	//	event:Map/Loaded
	//	event:Map/Saving
	//	event:Map/Saved
				
	//	event:Map/Layer/Adding
	//	event:Map/Layer/Added
	//	event:Map/Layer/Removed
	//	event:Map/Layer/Changed
	//	event:Map/Layer/CollectionChanged
	//	event:Map/Layer/Active
	//	event:Map/Layer/Selected
	//	event:Map/Layer/Visible
	//	event:Map/Layer/ReadOnly
	//	event:Map/Layer/Base
	
	//	event:Map/Layer/Feature/Added
	//	event:Map/Layer/Feature/Removed
	//	event:Map/Layer/Feature/Changed
	//	event:Map/Layer/Feature/SelectionChanged
	//	event:Map/Layer/Feature/CollectionChanged
		
	//	event:Window/MainWindow/Created
	//	event:Window/MainWindow/Loading
	//	event:Window/MainWindow/Loaded
	//	event:Window/MainWindow/Shown
	//	event:Window/MainWindow/Hidden
	//	event:Window/MainWindow/Closing
	//	event:Window/MainWindow/Closed

	//	event:Window/MapWindow/Shown
	//	event:Window/MapWindow/Active
	//	event:Window/MapWindow/Closed
	//	event:Window/MapWindow/ViewportChanged
	//	event:Window/MapWindow/DrawBegin
	//	event:Window/MapWindow/DrawEnd
	//	event:Window/MapWindow/DrawCancel
		
	//	event:Window/Opened
	//	event:Window/Closed
	//	event:Window/Help
	
	#endregion Event Trace Subscription List

	public class EventTrace: Singleton<EventTrace>
	{
		/// <summary>
		/// Shared by every handler through EventReceived. Entries are appended in arrival order and
		/// are never removed, so the log only grows for the life of the instance. Because the field
		/// is readonly, the reference itself never changes.
		/// </summary>
		private readonly StringBuilder m_log = new StringBuilder();

		#region Constructors

		/// <summary>
		/// Nothing is set up here because the field initializer has already built m_log before this
		/// body runs.
		/// </summary>
		private EventTrace()
		{
		}
		#endregion Constructors


		#region Public Methods

		/// <summary>
		/// Returns a copy of the log as it is at the time of the call. Later events do not change a
		/// string that was already returned, and calling Report does not clear the log. Before any
		/// event arrives it returns an empty string.
		/// </summary>
		public string Report() { return m_log.ToString(); }


		#endregion Public Methods

		#region Private Methods

		#region event notifications

		/// <summary>
		/// Single sink for all handlers. The compiler fills caller with the calling method's name,
		/// so handlers pass only the value. For example, MapAdded with a map whose Name is Roads
		/// appends "MapAdded, Roads" and a CRLF. Renaming a handler changes the text it logs.
		/// </summary>
		private void EventReceived(object parameter = null, [CallerMemberName] string caller = null)
		{
            // A null value gives a line with the caller name alone, such as "MainWindowCreated".
            // The value can be null because the handler omitted it or because the property it
            // passed was null, such as a map with no Name.
            if (parameter == null)
            {
                Trace.TraceVerbose("EventTrace.Log: {0}",caller);
                // The line ends in an explicit \r\n rather than Environment.NewLine, so the report
                // uses CRLF on every platform.
                m_log.AppendFormat("{0}\r\n", caller);
            }
            else
            {
                // A non-null value is rendered by its own ToString through the format string, so
                // maps, layers and features print whatever their type returns.
                Trace.TraceVerbose("EventTrace.Log: {0}, {1}",caller,parameter);
                m_log.AppendFormat("{0}, {1}\r\n", caller,parameter);
            }
		}
	

		#region map changes

		/// <summary>
		/// The added, removed and changed map events log the map's Name. The selection, active and
		/// lifecycle events further down pass the map object itself.
		/// </summary>
		[EventSubscription("event:Map/Added", HandlerStrategy.Publisher)]
		private void MapAdded(object sender, MapEventArgs e)
		{
			// Reads e.Map.Name, so e and e.Map must both be non-null when this topic is published.
			EventReceived(e.Map.Name);
		}

		[EventSubscription("event:Map/Removed", HandlerStrategy.Publisher)]
		private void MapRemoved(object sender, MapEventArgs e)
		{
			EventReceived(e.Map.Name);
		}

		[EventSubscription("event:Map/Changed", HandlerStrategy.Publisher)]
		private void MapChanged(object sender, MapEventArgs e)
		{
			EventReceived(e.Map.Name);
		}

		/// <summary>
		/// Only the handler name is logged. Nothing from MapCollectionEventArgs is recorded.
		/// </summary>
		[EventSubscription("event:Map/CollectionChanged", HandlerStrategy.Publisher)]
		private void MapCollectionChanged(object sender, MapCollectionEventArgs e)
		{
			EventReceived();
		}

		[EventSubscription("event:Map/Selected", HandlerStrategy.Publisher)]
		private void MapSelectedChanged(object sender, MapEventArgs e)
		{
			// Passes the whole map, so the line shows the map's ToString result rather than its
			// Name.
			EventReceived(e.Map);
		}

		[EventSubscription("event:Map/Active", HandlerStrategy.Publisher)]
		private void MapActiveChanged(object sender, MapEventArgs e)
		{
			EventReceived(e.Map);
		}

		/// <summary>
		/// Status and tooltip text in e.String is logged verbatim. A null string logs the handler
		/// name alone.
		/// </summary>
		[EventSubscription("event:Map/Status", HandlerStrategy.Publisher)]
		private void MapStatusChanged(object sender, StringEventArgs e)
		{
			EventReceived(e.String);
		}

		[EventSubscription("event:Map/Tooltip", HandlerStrategy.Publisher)]
		private void MapToolTipChanged(object sender, StringEventArgs e)
		{
			EventReceived(e.String);
		}

		/// <summary>
		/// The created, loading, loaded, saving and saved handlers all log the map object.
		/// </summary>
		[EventSubscription("event:Map/Created", HandlerStrategy.Publisher)]
		private void MapCreated(object sender, MapEventArgs e)
		{
			EventReceived(e.Map);
		}
	
		[EventSubscription("event:Map/Loading", HandlerStrategy.Publisher)]
		private void MapLoading(object sender, MapEventArgs e)
		{
			EventReceived(e.Map);
		}

		[EventSubscription("event:Map/Loaded", HandlerStrategy.Publisher)]
		private void MapLoaded(object sender, MapEventArgs e)
		{
			EventReceived(e.Map);
		}
	
		[EventSubscription("event:Map/Saving", HandlerStrategy.Publisher)]
		private void MapSaving(object sender, MapEventArgs e)
		{
			EventReceived(e.Map);
		}

		[EventSubscription("event:Map/Saved", HandlerStrategy.Publisher)]
		private void MapSaved(object sender, MapEventArgs e)
		{
			EventReceived(e.Map);
		}
		#endregion

		#region layer changes

		/// <summary>
		/// Every layer event except CollectionChanged logs e.Layer through its ToString.
		/// </summary>
		[EventSubscription("event:Map/Layer/Adding", HandlerStrategy.Publisher)]
		private void LayerAdding(object sender, LayerEventArgs e)
		{
			EventReceived(e.Layer);
		}

		[EventSubscription("event:Map/Layer/Added", HandlerStrategy.Publisher)]
		private void LayerAdded(object sender, LayerEventArgs e)
		{
			EventReceived(e.Layer);
		}

		[EventSubscription("event:Map/Layer/Removed", HandlerStrategy.Publisher)]
		private void LayerRemoved(object sender, LayerEventArgs e)
		{
			EventReceived(e.Layer);
		}

		[EventSubscription("event:Map/Layer/Changed", HandlerStrategy.Publisher)]
		private void LayerChanged(object sender, LayerEventArgs e)
		{
			EventReceived(e.Layer);
		}

		[EventSubscription("event:Map/Layer/CollectionChanged", HandlerStrategy.Publisher)]
		private void LayerCollectionChanged(object sender, LayerCollectionEventArgs e)
		{
			// Logs the map that owns the layer collection, not the collection or any single layer.
			// e.Collection must be non-null.
			EventReceived(e.Collection.Map);
		}

		[EventSubscription("event:Map/Layer/Active", HandlerStrategy.Publisher)]
		private void LayerActive(object sender, LayerEventArgs e)
		{
			EventReceived(e.Layer);
		}

		[EventSubscription("event:Map/Layer/Selected", HandlerStrategy.Publisher)]
		private void LayerSelected(object sender, LayerEventArgs e)
		{
			EventReceived(e.Layer);
		}
		[EventSubscription("event:Map/Layer/Visible", HandlerStrategy.Publisher)]
		private void LayerVisible(object sender, LayerEventArgs e)
		{
			EventReceived(e.Layer);
		}

	
		[EventSubscription("event:Map/Layer/ReadOnly", HandlerStrategy.Publisher)]
		private void LayerReadOnly(object sender, LayerEventArgs e)
		{
			EventReceived(e.Layer);
		}

		[EventSubscription("event:Map/Layer/Base", HandlerStrategy.Publisher)]
		private void LayerBase(object sender, LayerEventArgs e)
		{
			EventReceived(e.Layer);
		}
		#endregion

		#region feature changes

		/// <summary>
		/// Feature added, removed and changed events log e.Feature.
		/// </summary>
		[EventSubscription("event:Map/Layer/Feature/Added", HandlerStrategy.Publisher)]
		private void FeatureAdded(object sender, FeatureLayerEventArgs e)
		{
			EventReceived(e.Feature);
		}

		[EventSubscription("event:Map/Layer/Feature/Removed", HandlerStrategy.Publisher)]
		private void FeatureRemoved(object sender, FeatureLayerEventArgs e)
		{
			EventReceived(e.Feature);
		}

		[EventSubscription("event:Map/Layer/Feature/Changed", HandlerStrategy.Publisher)]
		private void FeatureChanged(object sender, FeatureLayerEventArgs e)
		{
			EventReceived(e.Feature);
		}

		[EventSubscription("event:Map/Layer/Feature/SelectionChanged", HandlerStrategy.Publisher)]
		private void FeatureSelectionChanged(object sender, FeatureLayerEventArgs e)
		{
			// Passes the whole event-args object, so the line shows FeatureLayerEventArgs'
			// ToString rather than one feature.
			EventReceived(e);
		}

		[EventSubscription("event:Map/Layer/Feature/CollectionChanged", HandlerStrategy.Publisher)]
		private void FeatureCollectionChanged(object sender, FeaturesEventArgs e)
		{
			// Only the handler name is logged. The FeaturesEventArgs content is not recorded.
			EventReceived();
		}

		#endregion

		#region main window changes
		/// <summary>
		/// Main-window events carry plain EventArgs, so each logs only its handler name. The order
		/// of lines in the report shows the order in which the events fired.
		/// </summary>
		[EventSubscription("event:Window/MainWindow/Created", HandlerStrategy.Publisher)]
		private void MainWindowCreated(object sender, EventArgs e)
		{
			EventReceived();
		}

		[EventSubscription("event:Window/MainWindow/Loading", HandlerStrategy.Publisher)]
		private void MainWindowLoading(object sender, EventArgs e)
		{
			EventReceived();
		}

		[EventSubscription("event:Window/MainWindow/Loaded", HandlerStrategy.Publisher)]
		private void MainWindowLoaded(object sender, EventArgs e)
		{
			EventReceived();
		}

		[EventSubscription("event:Window/MainWindow/Shown", HandlerStrategy.Publisher)]
		private void MainWindowShown(object sender, EventArgs e)
		{
			EventReceived();
		}

		[EventSubscription("event:Window/MainWindow/Hidden", HandlerStrategy.Publisher)]
		private void MainWindowHidden(object sender, EventArgs e)
		{
			EventReceived();
		}

		[EventSubscription("event:Window/MainWindow/Closing", HandlerStrategy.Publisher)]
		private void MainWindowClosing(object sender, EventArgs e)
		{
			EventReceived();
		}

		[EventSubscription("event:Window/MainWindow/Closed", HandlerStrategy.Publisher)]
		private void MainWindowClosed(object sender, EventArgs e)
		{
			EventReceived();
		}
	
		#endregion

		#region map window changes
		/// <summary>
		/// Map-window shown, active, closed and viewport events log e.MapForm.
		/// </summary>
		[EventSubscription("event:Window/MapWindow/Shown", HandlerStrategy.Publisher)]
		private void MapWindowShown(object sender, MapFormEventArgs e)
		{
			EventReceived(e.MapForm);
		}

		[EventSubscription("event:Window/MapWindow/Active", HandlerStrategy.Publisher)]
		private void MapWindowActive(object sender, MapFormEventArgs e)
		{
			EventReceived(e.MapForm);
		}

		[EventSubscription("event:Window/MapWindow/Closed", HandlerStrategy.Publisher)]
		private void MapWindowClosed(object sender, MapFormEventArgs e)
		{
			EventReceived(e.MapForm);
		}

		[EventSubscription("event:Window/MapWindow/ViewportChanged", HandlerStrategy.Publisher)]
		private void MapWindowViewportChanged(object sender, MapFormEventArgs e)
		{
			EventReceived(e.MapForm);
		}

		/// <summary>
		/// These topics sit under Window/MapWindow but take FeatureEventArgs and log e.Feature, not
		/// the map form.
		/// </summary>
		[EventSubscription("event:Window/MapWindow/DrawBegin", HandlerStrategy.Publisher)]
		private void MapWindowDrawBegin(object sender, FeatureEventArgs e)
		{
			EventReceived(e.Feature);
		}

		[EventSubscription("event:Window/MapWindow/DrawEnd", HandlerStrategy.Publisher)]
		private void MapWindowDrawEnd(object sender, FeatureEventArgs e)
		{
			EventReceived(e.Feature);
		}

		[EventSubscription("event:Window/MapWindow/DrawCancel", HandlerStrategy.Publisher)]
		private void MapWindowDrawCancel(object sender, FeatureEventArgs e)
		{
			EventReceived(e.Feature);
		}

		#endregion

		#region control changes
		/// <summary>
		/// Logs the literal text "Control" after the handler name, giving "WindowOpened, Control".
		/// The FormEventArgs is ignored, so which window was involved is not recorded. Closed and
		/// Help do the same.
		/// </summary>
		[EventSubscription("event:Window/Opened", HandlerStrategy.Publisher)]
		private void WindowOpened(object sender, FormEventArgs e)
		{
			EventReceived("Control");
		}

		[EventSubscription("event:Window/Closed", HandlerStrategy.Publisher)]
		private void WindowClosed(object sender, FormEventArgs e)
		{
			EventReceived("Control");
		}

		[EventSubscription("event:Window/Help", HandlerStrategy.Publisher)]
		private void WindowHelp(object sender, FormEventArgs e)
		{
			EventReceived("Control");
		}

		#endregion

		#region application events

		/// <summary>
		/// Application events carry plain EventArgs and log only their handler names.
		/// </summary>
		[EventSubscription("event:Application/Instance", HandlerStrategy.Publisher)]
		private void ApplicationInstance(object sender, EventArgs e)
		{
			EventReceived();
		}

		[EventSubscription("event:Application/Starting", HandlerStrategy.Publisher)]
		private void ApplicationStarting(object sender, EventArgs e)
		{
			EventReceived();
		}

		[EventSubscription("event:Application/Started", HandlerStrategy.Publisher)]
		private void ApplicationStarted(object sender, EventArgs e)
		{
			EventReceived();
		}

		[EventSubscription("event:Application/Ending", HandlerStrategy.Publisher)]
		private void ApplicationEnding(object sender, EventArgs e)
		{
			EventReceived();
		}

		/// <summary>
		/// The topic is Application/Terminated, but the logged text is ApplicationEnded because
		/// caller comes from the method name.
		/// </summary>
		[EventSubscription("event:Application/Terminated", HandlerStrategy.Publisher)]
		private void ApplicationEnded(object sender, EventArgs e)
		{
			EventReceived();
		}

		[EventSubscription("event:Application/PluginsLoading", HandlerStrategy.Publisher)]
		private void ApplicationPluginsLoading(object sender, EventArgs e)
		{
			EventReceived();
		}

		[EventSubscription("event:Application/PluginsLoaded", HandlerStrategy.Publisher)]
		private void ApplicationPluginsLoaded(object sender, EventArgs e)
		{
			EventReceived();
		}

		[EventSubscription("event:Application/PluginsSaved", HandlerStrategy.Publisher)]
		private void ApplicationPluginsSaved(object sender, EventArgs e)
		{
			EventReceived();
		}

		[EventSubscription("event:Application/LoadErrors", HandlerStrategy.Publisher)]
		private void ApplicationShowLoadErrors(object sender, EventArgs e)
		{
			EventReceived();
		}
		#endregion

		#region progress events
		/// <summary>
		/// The progress handlers log only their names. The start parameters and the update values
		/// in their args are dropped.
		/// </summary>
		[EventSubscription("event:Progress/Start", HandlerStrategy.Publisher)]
		private void ProgressStarted(object sender, ProgressParametersEventArgs e)
		{
			EventReceived();
		}

		[EventSubscription("event:Progress/End", HandlerStrategy.Publisher)]
		private void ProgressEnded(object sender, EventArgs e)
		{
			EventReceived();
		}

		[EventSubscription("event:Progress/Update", HandlerStrategy.Publisher)]
		private void ProgressUpdate(object sender, ProgressEventArgs e)
		{
			EventReceived();
		}
		#endregion
		#endregion


		#endregion Private Methods

	}

}
