using System;
using System.Diagnostics;
using System.IO;

namespace JalvaTor.Helpers.Log
{
    /// <summary>
    /// The program's log file: one file a day, "appName_yyyyMMdd.log" in the folder given to
    /// Initialize, written only for the events the configured level lets through.
    /// </summary>
    public static class Logger
    {
        private static TraceSource traceSource;

        public static void Initialize(string appName, SourceLevels level, string folder)
        {
            Close();
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, appName + "_" + DateTime.Now.ToString("yyyyMMdd") + ".log");
            traceSource = new TraceSource(appName, level);
            traceSource.Listeners.Clear();
            traceSource.Listeners.Add(new TextWriterTraceListener(path) { TraceOutputOptions = TraceOptions.None });
        }

        /// <summary>Logs an information line naming the source's type and, if given, its method.</summary>
        public static void TraceInformation(object source, string method, string message)
        {
            TraceEvent(TraceEventType.Information, source, method, message);
        }

        /// <summary>Logs a line of that type, when the configured level lets it through.</summary>
        public static void TraceEvent(TraceEventType type, object source, string method, string message)
        {
            if (traceSource != null)
            {
                string from = source == null ? "" : source.GetType().Name + (string.IsNullOrEmpty(method) ? "" : "." + method);
                traceSource.TraceEvent(type, 0, string.Format("{0:yyyy-MM-dd HH:mm:ss} {1}: {2}", DateTime.Now, from, message));
                traceSource.Flush();
            }
        }

        public static void Close()
        {
            if (traceSource != null)
            {
                traceSource.Close();
                traceSource = null;
            }
        }
    }
}
