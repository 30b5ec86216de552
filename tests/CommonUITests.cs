namespace TalsaTor.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    using TalsaTor.CommonUI;
    using TalsaTor.Interfaces;
    using Xunit;

    public class CommonUITests
    {
        private static void OnStaThread(Action body)
        {
            Exception error = null;
            var thread = new Thread(() => { try { body(); } catch (Exception e) { error = e; } });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(30000));
            if (error != null) throw new Exception("UI thread failed", error);
        }

        [Theory]
        [InlineData(MessageFormButtons.YesNo, false, DialogResult.No)]
        [InlineData(MessageFormButtons.OKCancel, true, DialogResult.OK)]
        public void MessageForm_ReturnsTheClickedButtonsAnswer(MessageFormButtons buttons, bool accept, DialogResult expected)
        {
            var result = DialogResult.None;
            OnStaThread(() =>
            {
                // Clicks the form's Enter or Esc button once it is open, as a user would.
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    var form = Application.OpenForms.OfType<MessageForm>().FirstOrDefault();
                    if (form == null) return;
                    timer.Stop();
                    ((Button)(accept ? form.AcceptButton : form.CancelButton)).PerformClick();
                };
                timer.Start();
                result = MessageForm.Show(null, "Question", "Carry on?", MessageFormIcons.Question, buttons);
                timer.Dispose();
            });
            Assert.Equal(expected, result);
        }

        private class ReadingImport : ImportPluginBase
        {
            public ReadingImport() : base("{8C0D2B0E-5F4B-4C55-9A43-3E2B5D1C7A10}", "Reading Import", "Test import") { }
            public bool Stop;

            protected override List<ILayer> ImportInternal(IController controller, string connection, bool ui = true)
            {
                // As the GPX converter does through the plugin's IHandleProgress.
                Stop = ((IHandleProgress)this).Increment(30, "reading");
                return new List<ILayer>();
            }
        }

        [Fact]
        public void Import_ReportsProgressToTheFormTheStartSubscriberSupplies()
        {
            OnStaThread(() =>
            {
                var plugin = new ReadingImport();
                ProgressFormAppRun form = null;
                var ended = 0;
                // As UIManager answers event:Progress/Start and event:Progress/End.
                plugin.StartProgress += (s, e) => e.Form = form = (ProgressFormAppRun)new ProgressFormAppRun().Initialize(e.Parameters);
                plugin.EndProgress += (s, e) => ended++;

                var layers = plugin.Import(new TalsaTor.Controller.Controller(null, null), "track.gpx");

                Assert.NotNull(layers);
                Assert.False(plugin.Stop);
                Assert.Equal(30, form.Value);
                Assert.Equal("reading", form.SecondaryLabel);
                Assert.Equal(1, ended);
                form.Dispose();
            });
        }
    }
}
