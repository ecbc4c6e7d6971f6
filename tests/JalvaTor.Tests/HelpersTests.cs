/*
 * A BlurringLabel whose text changes twice in a row must flash its ColorToChange once and then
 * return to its BackColor, with each BackColorChanged recorded in order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using JalvaTor.Helpers.Log;
using JalvaTor.Helpers.UIControls;
using JalvaTor.Units;
using ScanPackHelper;
using Xunit;
using static JalvaTor.Tests.TestSupport;

namespace JalvaTor.Tests
{
    public class HelpersTests
    {
        [Fact]
        public void BlurringLabelFlashesOnTextChangeAndReturnsToRestingColour()
        {
            // Earlier tests' scan controller monitors hold pool threads; both flashes must start at once.
            ThreadPool.SetMinThreads(64, 64);
            using (Form form = new Form())
            {
                BlurringLabel label = new BlurringLabel() { BackColor = Color.White, ColorToChange = Color.Gold, Timeout = 1000 };
                form.Controls.Add(label);
                form.Show();
                List<Color> seen = new List<Color>();
                label.BackColorChanged += (s, e) => seen.Add(label.BackColor);
                label.Text = "Moving";
                // The second change comes while the first flash is still running.
                label.Text = "Done";
                PumpUntil(() => seen.Count > 0 && seen.Last() == Color.White, 3000);
                // The condition is never true, so this waits 300 ms more to catch any late colour
                // change before the list is checked.
                PumpUntil(() => false, 300);
                Assert.Equal(new[] { Color.Gold, Color.White }, seen);
            }
        }
    }
}
