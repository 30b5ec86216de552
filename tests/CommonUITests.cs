/*
 * Windows Forms behaviour is checked on a dedicated STA thread. One theory checks that MessageForm
 * returns the answer of the button clicked from a timer. Two test import plugins are registered
 * with a freshly wired main window: one checks the values on the progress form while it is up and
 * that the form is disposed afterwards, the other that an OutputWindow shown during import keeps
 * every line written to it. OnStaThread rethrows any exception from the body and fails the test if
 * the thread has not finished within 30 seconds.
 */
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
        internal static void OnStaThread(Action body)
        {
            Exception error = null;
            // The finally switches AutoInstall back on, because MainWindowWith turns it off, so a
            // later test does not start with it disabled.
            var thread = new Thread(() => { try { body(); } catch (Exception e) { error = e; } finally { WindowsFormsSynchronizationContext.AutoInstall = true; } });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // A body that never returns, such as a dialog nobody closes, fails here after 30
            // seconds instead of hanging the run.
            Assert.True(thread.Join(30000));
            // A failed assertion inside the body ends up here too, as the inner exception.
            if (error != null) throw new Exception("UI thread failed", error);
        }

        /// <summary>
        /// Esc on a Yes/No form must answer No, and Enter on an OK/Cancel form must answer OK.
        /// </summary>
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
                // The timer ticks on this STA thread while the modal form runs its message loop,
                // so the handler can reach the open form.
                timer.Tick += (s, e) =>
                {
                    var form = Application.OpenForms.OfType<MessageForm>().FirstOrDefault();
                    // Until the form is open the tick does nothing, and the timer tries again 100
                    // ms later.
                    if (form == null) return;
                    // The timer is stopped before the click so that the button is pressed only
                    // once.
                    timer.Stop();
                    ((Button)(accept ? form.AcceptButton : form.CancelButton)).PerformClick();
                };
                timer.Start();
                // Show blocks until the timer's click closes the form.
                result = MessageForm.Show(null, "Question", "Carry on?", MessageFormIcons.Question, buttons);
                timer.Dispose();
            });
            Assert.Equal(expected, result);
        }

        private class ReadingImport : ImportPluginBase
        {
            public ReadingImport() : base("{8C0D2B0E-5F4B-4C55-9A43-3E2B5D1C7A10}", "Reading Import", "Test import") { }
            public bool Stop;
            public ProgressFormAppRun Form;
            public object[] Shown;

            protected override List<ILayer> ImportInternal(IController controller, string connection, bool ui = true)
            {
                // As the GPX converter does through the plugin's IHandleProgress.
                Stop = ((IHandleProgress)this).Increment(30, "reading");
                Form = Progress as ProgressFormAppRun;
                // Value and SecondaryLabel are read while the form is still up, because after
                // Import returns it is disposed.
                Shown = new object[] { Form?.Value, Form?.SecondaryLabel };
                return new List<ILayer>();
            }
        }

        /// <summary>
        /// The main window, shown, with its UI manager and the plugin on a broker of this test alone. The broker
        /// calls them on this thread: Mono's forms context sends to the first UI thread, gone with an earlier test.
        /// </summary>
        internal static TalsaTor2.MainForm MainWindowWith(object plugin = null)
        {
            WindowsFormsSynchronizationContext.AutoInstall = false;
            var main = new TalsaTor2.MainForm();
            // The UI manager is taken off the original controller before the new one is installed,
            // then registered again on the new one.
            main.Controller.Unregister(main.UIManager);
            main.Controller = new TalsaTor.Controller.Controller(main, main.UIManager);
            main.Controller.Register(main.UIManager);
            main.Controller.Register(main);
            if (plugin != null) main.Controller.Register(plugin);
            main.Show();
            return main;
        }

        [Fact]
        public void Import_ReportsProgressToTheUIManagersFormWhichClosesAfter()
        {
            var plugin = new ReadingImport();
            OnStaThread(() =>
            {
                using (var main = MainWindowWith(plugin))
                    Assert.NotNull(plugin.Import(main.Controller, "track.gpx"));
            });
            Assert.False(plugin.Stop);
            Assert.Equal(new object[] { 30, "reading" }, plugin.Shown);
            // Import must have closed the progress form by the time it returns.
            Assert.True(plugin.Form.IsDisposed);
        }

        private class LoggingImport : ImportPluginBase
        {
            public LoggingImport() : base("{8C0D2B0E-5F4B-4C55-9A43-3E2B5D1C7A11}", "Logging Import", "Test import") { }
            public int Lines;

            protected override List<ILayer> ImportInternal(IController controller, string connection, bool ui = true)
            {
                // As Import DEM writes the tools' output while the progress form is up.
                using (var window = new OutputWindow())
                {
                    window.Show(controller.MainForm);
                    for (var i = 0; i < 100; i++)
                        window.WriteLine("line {0} of the output", i);
                    // Single also checks that the window holds exactly one RichTextBox. The lines
                    // are counted before the using disposes the window.
                    Lines = window.Controls.OfType<RichTextBox>().Single().Lines.Length;
                }
                return new List<ILayer>();
            }
        }

        [Fact]
        public void OutputWindow_TakesEveryLineWhileTheProgressFormIsUp()
        {
            var plugin = new LoggingImport();
            OnStaThread(() =>
            {
                using (var main = MainWindowWith(plugin))
                    Assert.NotNull(plugin.Import(main.Controller, "track.dem"));
            });
            // The expected 101 is one more than the 100 lines written by LoggingImport.
            Assert.Equal(101, plugin.Lines);
        }
    }
}
