/*
 * Docked toolbar that shows feature-editing tools for the active features layer. Instance builds
 * it once: it registers with the controller, then fills the draw strip with a style-chooser button
 * and one button group per feature-plugin category. Event-broker subscriptions for map, layer and
 * feature events feed the Layer and Feature setters. Those setters enable or disable the draw and
 * annotation strips and the Edit, Show and Properties buttons. Button clicks become commands run
 * through the controller against the current layer or feature.
 */
namespace TalsaTor.Features.Controls
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;
	using PrideLix.Utility;
	using PrideLix.EventBroker;
	using TalsaTor.CommonUI;
	using TalsaTor.Controls;
	using TalsaTor.Core;
	using TalsaTor.Features.Aspects;
	using TalsaTor.Interfaces;

	/// <summary>
	/// Summary description for FeatureLayerToolbarControl.
	/// </summary>
	public partial class FeatureLayerToolbarControl : UserControl, IControllable
	{
		/// <summary>
		/// Shared instance handed out by Instance; it is created on the first call only.
		/// </summary>
		private static FeatureLayerToolbarControl s_control;

		/// <summary>
		/// Layer the toolbar acts on; assign it through Layer so the selected feature and the strip
		/// states follow it.
		/// </summary>
		private FeaturesLayer m_layer;
		/// <summary>
		/// Feature the Edit, Show and Properties buttons act on; while it is null those buttons are
		/// disabled.
		/// </summary>
		private IFeature m_feature;

		/// <summary>
		/// Creates the control instance.
		/// </summary>
		/// <param name="controller"></param>
		public FeatureLayerToolbarControl(IController controller)
      {
         // Both earlier steps must run before InitForm: it adds buttons to myDrawToolStrip and
         // reads Controller.Plugins.
         InitializeComponent();
			this.SetController(controller);
			this.InitForm();
			ResizeRedraw = true;
			// The width follows the draw tools, which come from the plugins.
			AutoSize = true;
		}

		/// <summary>
		/// Returns the control singleton.
		/// </summary>
		/// <param name="controller"></param>
		/// <returns></returns>
		public static FeatureLayerToolbarControl Instance(IController controller)
		{
			// Later calls return the first instance and ignore their controller argument, so the
			// active layer is read here only at creation.
			return s_control ?? (s_control = new FeatureLayerToolbarControl(controller) { Layer = controller.GetActiveLayer<FeaturesLayer>() });
		}

      /// <summary>
      /// Re-reads the active layer whenever the control becomes visible, picking up layer changes
      /// made while it was hidden; a failed lookup keeps the previous layer.
      /// </summary>
      protected override void OnVisibleChanged(EventArgs e)
      {
         base.OnVisibleChanged(e);
         try
         {
            if (Visible && Controller != null) this.Layer = this.Controller.GetActiveLayer<FeaturesLayer>();
         }
         catch { }
      }

      /// <summary>
      /// Update the tools on the toolbar so that the drawing functions are enabled properly.
      /// </summary>
      private void InitForm()
		{
			//
			// Add the draw tools.
			//
			try
			{
				myDrawToolStrip.SuspendLayout();
				// A fixed 6x58 separator with AutoSize off spans the full strip height instead of
				// shrinking to its content.
				myDrawToolStrip.Items.Add(new ToolStripSeparator() { AutoSize = false, Size = new Size(6, 58) });

				// Only the first style-chooser plugin gets a button; with none, this block adds
				// just the separator.
				var styleChooser = Controller.Plugins.OfType<StyleChooserAspectPlugin>().FirstOrDefault();
				if (styleChooser != null)
				{
					var button = new ToolStripButton()
					{
						Text = styleChooser.Name,
						ToolTipText = styleChooser.Description,
						Image = styleChooser.Icon.ToBitmap(),
						TextImageRelation = TextImageRelation.ImageAboveText,
						Tag = styleChooser
					};
					// The lambda reads m_feature at click time, so the chooser gets whatever
					// feature is current then, possibly null.
					button.Click += (s, e) => styleChooser.ActivateAspect(Controller, m_feature);
					myDrawToolStrip.Items.Add(button);
				}
			}
			finally
			{
				myDrawToolStrip.ResumeLayout();
			}

			// Grouping by Category gives one separator-led run per group; for example, categories
			// with 3 and 2 plugins yield separator, 3 buttons, separator, 2 buttons.
			var plugins = Controller.Plugins.OfType<FeaturePluginBase>().GroupBy(x => x.Category);
			foreach (var group in plugins)
				AddPlugins(group.ToList());
		}

		private void AddPlugins(List<FeaturePluginBase> drawPlugins)
		{
			try
			{
				myDrawToolStrip.SuspendLayout();

				if (drawPlugins.Count > 0) myDrawToolStrip.Items.Add(new ToolStripSeparator() { AutoSize = false, Size = new Size(6, 58) });

				foreach (FeaturePluginBase plugin in drawPlugins)
				{
					ToolStripButton button = new ToolStripButton
					{
						Text = plugin.Name,
						ToolTipText = plugin.Description,
						Image = plugin.Icon.ToBitmap(),
						TextImageRelation = TextImageRelation.ImageAboveText,
						Tag = plugin
					};
					// Every plugin button shares ExecutePlugin, which finds its plugin through the
					// Tag set above.
					button.Click += ExecutePlugin;
					myDrawToolStrip.Items.Add(button);
				}
			}
			finally
			{
				myDrawToolStrip.ResumeLayout();
			}
		}

		/// <summary>
		/// Update the UI.
		/// </summary>
		private void UpdateData()
		{
			// Edit and Properties need a feature that is not read-only, while Show needs only a
			// feature.
			this.InvokeIfRequired(x =>
			{
            myEditButton.Enabled = m_feature != null && !m_feature.ReadOnly;
            myShowButton.Enabled = m_feature != null;

            myPropertiesSplitButton.Enabled = m_feature != null && !m_feature.ReadOnly;
            this.m_feature.HandlePropertiesMenu(this.Controller, myPropertiesSplitButton);

         }, false);
		}

		private void ExecutePlugin(object sender, EventArgs e)
		{
			try
			{
				ToolStripButton button = sender as ToolStripButton;
				// A non-button sender stops here, but a null Tag only logs; the as-cast below then
				// yields null and the else branch logs a second error.
				if (button == null) { Trace.TraceError("FeatureLayerToolbarControl.ExecutePlugin: Error - button is null"); return; }
				if (button.Tag == null) Trace.TraceError("FeatureLayerToolbarControl.ExecutePlugin: Error - tag is null");

				// The plugin runs against the active map view and the Layer property, which falls
				// back to the controller's active layer when m_layer is null.
				IMapView mapView = Controller.GetActiveMapView(null);

				FeaturePluginBase plugin = button.Tag as FeaturePluginBase;
				if (plugin != null) plugin.Execute(mapView, Layer); else Trace.TraceError("FeatureLayerToolbarControl.ExecutePlugin: Error - plugin is not a feature draw plugin");
			}
			catch (Exception ex)
			{
				// Exceptions from the plugin are logged and not rethrown, so the click handler
				// returns normally.
				Trace.TraceError("FeatureLayerToolbarControl.ExecutePlugin: Error:\r\n{0}", ex);
			}
		}

		#region Properties

		internal FeaturesLayer Layer
		{
			get
			{
				// Lazy fallback: with no layer set, ask the controller; a failure leaves null, and
				// the next get tries again.
				if (m_layer == null)
				{
					try
					{
						m_layer = Controller.GetActiveLayer<FeaturesLayer>();
					}
					catch { }
				}
				return m_layer;
			}
			set
			{
				m_layer = value;
				// A new layer adopts its first selected feature, or null, which refreshes the
				// feature buttons through the Feature setter.
				this.Feature = m_layer?.GetSelected().FirstOrDefault();
				// The strips are enabled only for a writable layer; an IsReadOnly of null counts
				// as writable.
				myDrawToolStrip.Enabled = m_layer != null && !m_layer.IsReadOnly.GetValueOrDefault(false);
				myAnnotationsToolStrip.Enabled = m_layer != null && !m_layer.IsReadOnly.GetValueOrDefault(false);
			}
		}

		internal IFeature Feature
		{
			get { return m_feature; }
			set
			{
				// Returning early on the same reference stops repeated events from re-running
				// UpdateData.
				if (value == m_feature) return;
				m_feature = value;
				this.UpdateData();
			}
		}
		#endregion

		#region Event Handlers
		#region Active Map Changed
		[EventSubscription("event:Map/Active", HandlerStrategy.UserInterface)]
		public void ActiveMapChanged(object sender, MapEventArgs e)
		{
			// An active layer that is not a FeaturesLayer becomes null, which disables both
			// strips.
			Layer = e.Map.IsNullOrEmpty() ? null : e.Map.Layers.Active as FeaturesLayer;
		}
		#endregion
		#region Layer Changed
		[EventSubscription("event:Map/Layer/Changed", HandlerStrategy.UserInterface)]
		public void LayerChanged(object sender, LayerEventArgs e)
		{
			// Only events for the current layer count; assigning the layer again re-runs the
			// setter to refresh the selection and strip states.
			if (m_layer == null || !ReferenceEquals(e.Layer, m_layer)) return;
			Layer = e.Layer as FeaturesLayer;
		}
		#endregion
		#region Layer ReadOnly Changed
		[EventSubscription("event:Map/Layer/ReadOnly", HandlerStrategy.UserInterface)]
		public void LayerReadOnly(object sender, LayerEventArgs e)
		{
         if (m_layer == null || !ReferenceEquals(e.Layer, m_layer)) return;
         this.myAnnotationsToolStrip.Enabled = !e.Layer.IsReadOnly.GetValueOrDefault(false);
         this.myDrawToolStrip.Enabled = !e.Layer.IsReadOnly.GetValueOrDefault(false);
		}
		#endregion
		#region Active Layer Changed
		[EventSubscription("event:Map/Layer/Active", HandlerStrategy.UserInterfaceAsync)]
		public void ActiveLayerChanged(object sender, LayerEventArgs e)
		{
			// The new layer's selection is cleared first, so the setter below usually finds no
			// selected feature.
			Controller.Execute(new ClearSelected(e.Layer as IHasFeatures));
			Layer = e.Layer as FeaturesLayer;
		}
		#endregion
		#region Feature Changed
		/// <summary>
		/// Feature Changed.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		[EventSubscription("event:Map/Layer/Feature/Changed", HandlerStrategy.UserInterfaceAsync)]
		public void FeatureChanged(object sender, FeatureLayerEventArgs e)
		{
			try
			{
				this.InvokeIfRequired(x => Feature = e.Feature, false);
			}
			catch { }
		}
		#endregion
		#region Feature Selection Changed
		/// <summary>
		/// Feature selection changed.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		[EventSubscription("event:Map/Layer/Feature/SelectionChanged", HandlerStrategy.UserInterfaceAsync)]
		public void FeatureSelectionChanged(object sender, FeatureLayerEventArgs e)
		{
			try
			{
				if (e == null || e.Feature == null) return;
			   // Any deselect event clears Feature, even when the deselected feature is not the
			   // one currently shown.
			   this.Feature = e.Feature.IsSelected ? e.Feature : null;
			}
			catch (Exception ex)
			{
				Trace.TraceError("FeatureLayerToolbarControl.FeatureSelectionChanged: Error:\r\n{0}", ex);
			}
		}
		#endregion
		#endregion
		#region IControllable Members

		/// <summary>
		/// Gets the current command controller
		/// </summary>
		public IController Controller { get; internal set; }

		/// <summary>
		/// Sets the controller for this tool.
		/// </summary>
		/// <param name="controller"></param>
		/// <returns></returns>
		public bool SetController(IController controller)
		{
			this.Controller = controller;
			this.Controller.Register(this);
			return true;
		}

		#endregion

		/// <summary>
		/// Clicking the Layers button face and choosing Show Layers both open the layers window.
		/// </summary>
		private void LayerButton_ItemActivated(object sender, EventArgs e)
		{
			Controller.Execute(new ShowLayersWindow());
		}

		private void ShowLayerButton_Click(object sender, EventArgs e)
		{
			Controller.Execute(new ShowLayerProperties(this.Layer));
		}

		private void ShowLayersButton_Click(object sender, EventArgs e)
		{
			Controller.Execute(new ShowLayersWindow());
		}

		private void EditFeature_Click(object sender, EventArgs e)
		{
			// EditFeature receives the layer, not m_feature.
			Controller.Execute(new EditFeature(Layer));
		}

		private void EditPropertiesButton_Click(object sender, EventArgs e)
		{
			Controller.Execute(new BasicFeatureProperties(this.Feature));
		}

		private void ShowFeature_Click(object sender, EventArgs e)
		{
			Controller.Execute(new ZoomToFeature(Feature));
		}
	}
}
