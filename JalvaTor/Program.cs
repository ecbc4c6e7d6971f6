/*
 * Reads startup options from the command line, then runs MainForm as a single instance.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using JalvaTor.Properties;

namespace JalvaTor {
	internal static class Program {
		/// <summary>
		///     The main entry point for the application.
		/// </summary>
		[STAThread]
		private static void Main(string[] args) {
			var scanner = "";
			var job = "";
			var autoStart = false;
			// Options are slash-separated, as in /job:Name; the first piece, which holds the
			// program path, is skipped.
			foreach (var arg in Environment.CommandLine.Split('/').Skip(1).ToArray()) {
				var s = arg.Trim();
				if (s.Contains("job:")) {
					job = s.Replace("job:", "");
				} else if (s.Contains("scanner:")) {
					scanner = s.Replace("scanner:", "");
				} else if (s.Contains("autostart:")) {
					// bool.Parse accepts only true or false in any letter case; other text throws
					// here.
					autoStart = bool.Parse(s.Replace("autostart:", ""));
				}
			}

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			var createdNew = false;
			// Named by the assembly's full name, so a second copy finds the mutex already owned
			// and only shows a message.
			using (new Mutex(true, Assembly.GetExecutingAssembly().FullName, out createdNew)) {
				if (createdNew) {
					Splasher.Show( );
					Application.Run(new MainForm(job, scanner, autoStart));
				} else MessageBox.Show(Properties.Resources.DuplicateInstanceDetected, Application.ProductName);
			}
		}
	}
}
