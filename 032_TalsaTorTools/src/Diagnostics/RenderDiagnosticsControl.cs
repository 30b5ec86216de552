/*
 * Reports the average frame time of the active map window's renderer. Watch moves the FrameStart
 * and FrameFinish handlers from the renderer it last watched to the new one. It is called when the
 * controller is set, on each broker "window active" publication, and with null on closing. Each
 * frame start begins a Performance timing, and each finish ends it and writes the running average
 * to the label.
 */
using System;
using System.Windows.Forms;
using PrideLix.EventBroker;
using PrideLix.Utility;
using TalsaTor.Controls;
using TalsaTor.Core.Rendering;
using TalsaTor.Interfaces;
using TalsaTor.Interfaces.Plugin;

namespace TalsaTor.Tools.Diagnostics
{
    /// <summary>
    /// Shows how long the active map window takes to draw a frame.
    /// </summary>
    public class RenderDiagnosticsControl : InternalUserControl, IPluginControl
    {
        readonly Performance m_performance = new Performance();
        readonly Label m_label = new Label { Dock = DockStyle.Fill, Text = "No frames drawn" };
        IMapRenderer m_renderer;

        public RenderDiagnosticsControl()
        {
            Text = "Render Timing";
            Controls.Add(m_label);
        }

        public IPlugin Plugin { get; set; }

        public override bool SetController(IController controller)
        {
            var result = base.SetController(controller);
            // This reads Controller after the base call has stored it.
            Watch(Controller.Maps.Active == null ? null : Controller.UIManager.FindWindow(Controller.Maps.Active));
            return result;
        }

        [EventSubscription("event:Window/MapWindow/Active", HandlerStrategy.UserInterface)]
        public void MapWindowActive(object sender, MapFormEventArgs e) => Watch(e?.MapForm);

        /// <summary>Times the frames of this window's renderer from now on.</summary>
        void Watch(IMapView view)
        {
            // The old renderer is unhooked first, so at most one renderer feeds the timings and a
            // replaced window stops calling into this control.
            if (m_renderer != null)
            {
                m_renderer.FrameStart -= FrameStart;
                m_renderer.FrameFinish -= FrameFinish;
            }
            m_renderer = view?.Renderer;
            if (m_renderer == null) return;
            m_renderer.FrameStart += FrameStart;
            m_renderer.FrameFinish += FrameFinish;
        }

        void FrameStart(object sender, IRenderContext e) => m_performance.Start();

        void FrameFinish(object sender, IRenderContext e)
        {
            m_performance.End();
            // The renderer raises FrameFinish, so the label is set through InvokeIfRequired rather
            // than directly.
            m_label.InvokeIfRequired(x => x.Text = string.Format("Average frame: {0:0.0} ms", m_performance.Average), false);
        }

        protected override void OnClosing(FormClosingEventArgs e)
        {
            // Detaching on close stops a live renderer from updating a closed control.
            Watch(null);
            base.OnClosing(e);
        }
    }
}
