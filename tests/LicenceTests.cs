/*
 * Tests the licence key. One test checks that a KeyString survives a round trip through its bytes.
 * The other checks that the key prompt refuses bad keys: a WinForms timer, ticking inside the
 * dialog's modal loop, enters the keys, clicks the buttons and closes the message boxes the prompt
 * raises.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PrideLix.Licence;
using PrideLix.Utility;
using TalsaTor.Management;
using Xunit;

namespace TalsaTor.Tests
{
    public class LicenceTests
    {
        [Fact]
        public void KeyStringKeepsExpiryAndFlagsThroughItsBytes()
        {
            var key = new KeyString(new DateTime(2030, 1, 5)) { IsProfessional = true };
            var read = KeyString.FromBytes(key.ToBytes());

            Assert.Equal(new DateTime(2030, 1, 5), read.Expires);
            // A key built from only an expiry date and the professional flag is expected to read
            // back as demo and professional, but not industrial.
            Assert.True(read.IsDemo && read.IsProfessional && !read.IsIndustrial);
            Assert.Equal("2516", read.VersionString);
            Assert.True(read == key);
        }

        /// <summary>
        /// The key prompt: a malformed key and a plain, unencrypted KeyString are both refused with a
        /// message, and the dialog stays open until Cancel.
        /// </summary>
        [Fact]
        public void KeyPromptRefusesMalformedAndPlainKeys()
        {
            var plain = Base32.ToBase32String(new KeyString(DateTime.Now.AddYears(1)) { IsProfessional = true }.ToBytes());
            var keys = new Queue<string>(new[] { "ABCD-EFGH", plain });
            var refused = 0;
            using (var form = new PromptForKeyForm())
            using (var timer = new Timer { Interval = 300 })
            {
                timer.Tick += (s, e) =>
                {
                    var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form && f.Visible);
                    if (box != null)
                    {
                        // A message box counts as a refusal only while the prompt is still visible
                        // behind it.
                        refused += form.Visible ? 1 : 0;
                        box.Close();
                    }
                    else if (keys.Count > 0)
                    {
                        form.Key = keys.Dequeue();
                        // The click is posted so the tick handler returns before Accept raises its
                        // message box; the timer keeps ticking inside that box's modal loop, so
                        // the next tick finds it and closes it.
                        form.BeginInvoke(new Action(((Button)form.AcceptButton).PerformClick));
                    }
                    else
                    {
                        timer.Stop();
                        ((Button)form.CancelButton).PerformClick();
                    }
                };
                timer.Start();
                // ShowDialog blocks here, and all the timer's work runs in its message loop. The
                // loop ends when the timer clicks Cancel after both keys are used.
                Assert.Equal(DialogResult.Cancel, form.ShowDialog());
            }
            Assert.Equal(2, refused);
        }
    }
}
