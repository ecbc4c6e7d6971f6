using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace JalvaTor
{
    /// <summary>
    /// The start-up splash: a small borderless window with the product name and a status line,
    /// run on its own thread so it stays painted while the main form loads.
    /// </summary>
    public static class Splasher
    {
        private static Form splash;
        private static Label statusLabel;
        private static Thread thread;
        private static readonly ManualResetEvent shown = new ManualResetEvent(false);

        public static void Show()
        {
            if (thread != null)
            {
                return;
            }
            shown.Reset();
            // Mono posts every WindowsFormsSynchronizationContext callback (a BackgroundWorker's
            // RunWorkerCompleted, say) through one control made on the first thread that uses the
            // class; made here, that is this UI thread and not the splash thread, which ends.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            thread = new Thread(() =>
            {
                splash = new Form()
                {
                    FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.CenterScreen,
                    Size = new Size(360, 120), BackColor = Color.White, ShowInTaskbar = false
                };
                splash.Controls.Add(statusLabel = new Label() { Dock = DockStyle.Bottom, Height = 30, TextAlign = ContentAlignment.MiddleCenter });
                splash.Controls.Add(new Label()
                {
                    Dock = DockStyle.Fill, Text = Application.ProductName, TextAlign = ContentAlignment.MiddleCenter,
                    Font = new Font(FontFamily.GenericSansSerif, 18F, FontStyle.Bold)
                });
                splash.Shown += (s, e) => shown.Set();
                Application.Run(splash);
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            shown.WaitOne();
        }

        /// <summary>Shows a status line; does nothing when no splash is open.</summary>
        public static string Status
        {
            set
            {
                if (thread != null)
                {
                    splash.Invoke(new MethodInvoker(() => statusLabel.Text = value));
                }
            }
        }

        public static void Close()
        {
            if (thread == null)
            {
                return;
            }
            splash.Invoke(new MethodInvoker(splash.Close));
            thread.Join();
            thread = null;
        }
    }
}
