/*
 * Tests the System Status tool windows by docking each one in a shown form, driving its Update
 * method and reading back which lamps or text boxes it shows. The three lamp windows share
 * CheckLamps, which drives a window's Update through 32 single-bit words and then some combined
 * words. After each call it compares the sorted captions of lit LEDBulb controls with the
 * bit-to-caption tables below. The status-bytes test instead fills every counter of one
 * Bridge_status_t and matches each labelled text box to its value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DigitalRune.Windows.Docking;
using JalvaTor.Helpers.UIControls;
using JalvaTor.SystemStatus;
using ScanPackHelper;
using Xunit;

namespace JalvaTor.Tests
{
    public class SystemStatusTests
    {
        // Event and wait event word: bit -> lamp caption (the other bits have no lamp).
        static readonly Dictionary<int, string> EventBits = new Dictionary<int, string>
        {
            { 0, "XY Position" }, { 1, "Timer" }, { 2, "Start" }, { 3, "nStop/Enable" }, { 4, "Power OK" },
            { 5, "Interlock OK" }, { 8, "GPI0/STROBE" }, { 9, "GPI1" }, { 16, "In View X" }, { 17, "In View Y" },
            { 18, "In View Z" }, { 19, "Coordination Done" }, { 20, "ENC Reset A" }, { 21, "ENC Reset B" },
            { 22, "ENC Reset C" }, { 24, "Move Done A" }, { 25, "Move Done B" }, { 26, "Move Done C" }
        };

        static readonly Dictionary<int, string> WarningBits = new Dictionary<int, string>
        {
            { 0, "Stalled" }, { 1, "Waiting" }, { 2, "CMDError" }, { 3, "FIFO Underrun" },
            { 4, "FIFO Overrun" }, { 5, "FIFO Empty" }, { 6, "FIFO Full" }, { 7, "Clipping" }
        };

        /// <summary>
        /// Walks the control tree depth-first and yields every control of type T at any depth, each
        /// parent before its own descendants, so lamps nested in panels or docked content are
        /// found.
        /// </summary>
        static IEnumerable<T> All<T>(Control c) where T : Control
        {
            return c.Controls.Cast<Control>().SelectMany(x => (x is T ? new[] { (T)x } : new T[0]).Concat(All<T>(x)));
        }

        /// <summary>
        /// Sorting the captions makes the comparison independent of layout order; a lamp counts
        /// only if its On flag is set.
        /// </summary>
        static string[] Lit(Control window)
        {
            return All<LEDBulb>(window).Where(b => b.On).Select(b => b.TextString).OrderBy(t => t).ToArray();
        }

        // Docks the window in a DockPanel of a shown form, as the System Status window does.
        static Form Host(ToolWindow window, DockState state = DockState.DockRight)
        {
            // The form is shown before the window is docked; CheckLamps disposes it through its
            // using block.
            var form = new Form { Width = 800, Height = 600 };
            var dockPanel = new DockPanel { Dock = DockStyle.Fill };
            form.Controls.Add(dockPanel);
            form.Show();
            window.Show(dockPanel, state);
            return form;
        }

        static void CheckLamps(ToolWindow window, Action<uint> update, Dictionary<int, string> bits)
        {
            using (Host(window))
            {
                // Each single-bit word must light exactly its mapped caption or nothing. This also
                // proves the previous bit's lamp went off, since nothing clears it between calls.
                for (int bit = 0; bit < 32; bit++)
                {
                    update(1u << bit);
                    Assert.Equal(bits.ContainsKey(bit) ? new[] { bits[bit] } : new string[0], Lit(window));
                }
                // For WarningBits this ORs bits 0 to 7 into 0xFF; for EventBits it sets the
                // eighteen mapped bits.
                uint word = bits.Keys.Aggregate(0u, (w, b) => w | 1u << b);
                // After ORing in the constant mask, the lit set must still be exactly the table's
                // captions.
                update(word | 0xF80000C0u);
                Assert.Equal(bits.Values.OrderBy(t => t), Lit(window));
                // Clearing the lowest mapped bit (bit 0 in both tables, "XY Position" or
                // "Stalled") must turn off just that lamp, leaving Count minus one lit.
                int first = bits.Keys.Min();
                update(word & ~(1u << first));
                Assert.DoesNotContain(bits[first], Lit(window));
                Assert.Equal(bits.Count - 1, Lit(window).Length);
                update(0);
                Assert.Empty(Lit(window));
            }
        }

        [Fact]
        public void EventStatusLightsExactlyTheSetBits()
        {
            var window = new SystemStatusEventStatusWindow();
            CheckLamps(window, window.Update, EventBits);
        }

        [Fact]
        public void WaitEventStatusLightsExactlyTheSetBits()
        {
            var window = new SystemStatusWaitEventStatusWindow();
            CheckLamps(window, window.Update, EventBits);
        }

        [Fact]
        public void WarningLightsExactlyTheSetBits()
        {
            var window = new SystemStatusWarningWindow();
            CheckLamps(window, window.Update, WarningBits);
        }

        [Fact]
        public void StatusBytesShowsEachCounterInItsBox()
        {
            var window = new SystemStatusStatusBytesWindow();
            using (Host(window))
            {
                window.Update(new Bridge_status_t
                {
                    OutObjectCount = 11, OutByteCount = 22, OutJobCount = 33, OutFrameCount = 44, JobID = 55,
                    ObjectID = 66, FrameID = 77, IssuedObjectID = 88, OutStalled = 99
                });
                // ToDictionary throws on a repeated label, and the whole-dictionary comparison
                // fails on any missing or extra box.
                var shown = All<TextBoxWithLabel>(window).ToDictionary(b => b.Label, b => b.TextBox);
                Assert.Equal(new Dictionary<string, string>
                {
                    { "Out Object", "11" }, { "Out Byte", "22" }, { "Out Job", "33" }, { "Out Frame", "44" }, { "Job ID", "55" },
                    { "Object ID", "66" }, { "Frame ID", "77" }, { "Issued Ob ID", "88" }, { "Out Stalled", "99" }
                }, shown);
            }
        }
    }
}
