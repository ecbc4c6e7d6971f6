/*
 * Shows log messages in a three-column list and writes each one to the trace logger. LogEvent maps
 * the message type to a trace level, then adds the row directly or queues it onto the UI thread.
 * AddEntry colours the row by type and keeps at most 5000 rows by dropping the oldest.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DigitalRune.Windows.Docking;
using ThreeDWelding;

namespace JalvaTor.myUserControls
{
    /// <summary>
    /// Docked list of the program's log messages, newest last, with their time and type. The
    /// messages are also written to the log file at the configured level.
    /// </summary>
    public class LogsWindow : ToolWindow
    {
        /// <summary>
        /// When the list holds one row more than this, the first and oldest row is removed.
        /// </summary>
        private const int MaxEntries = 5000;
        private readonly ListView listViewLogs = new ListView();

        public LogsWindow(MainForm mainForm)
        {
            this.Name = "LogsWindow";
            this.Text = this.TabText = "Logs";
            listViewLogs.Dock = DockStyle.Fill;
            listViewLogs.View = View.Details;
            listViewLogs.FullRowSelect = true;
            listViewLogs.Columns.Add("Time", 140);
            listViewLogs.Columns.Add("Type", 70);
            listViewLogs.Columns.Add("Message", 600);
            this.Controls.Add(listViewLogs);
        }

        /// <summary>
        /// Adds a message; may be called from any thread.
        /// </summary>
        public void LogEvent(string message, EventsMsgType type)
        {
            // Error and Fatal trace as Error, Warning as Warning, and Info and Title as
            // Information. The trace is written on the caller's thread before any UI marshalling,
            // so it happens even when the row is only queued.
            Helpers.Log.Logger.TraceEvent(type == EventsMsgType.Error || type == EventsMsgType.Fatal ? TraceEventType.Error
                : type == EventsMsgType.Warning ? TraceEventType.Warning : TraceEventType.Information, this, "", message);
            // Before the window has a handle, BeginInvoke cannot be used, so the row is added
            // directly.
            if (!this.IsHandleCreated)
            {
                AddEntry(message, type);
            }
            else if (this.InvokeRequired)
            {
                // BeginInvoke queues the row without blocking the thread that logged it.
                this.BeginInvoke(new Action<string, EventsMsgType>(AddEntry), message, type);
            }
            else
            {
                AddEntry(message, type);
            }
        }

        private void AddEntry(string message, EventsMsgType type)
        {
            var item = new ListViewItem(new[] { DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), type.ToString(), message });
            if (type == EventsMsgType.Error || type == EventsMsgType.Fatal)
                item.ForeColor = Color.Red;
            else if (type == EventsMsgType.Warning)
                item.ForeColor = Color.DarkOrange;
            else if (type == EventsMsgType.Title)
                item.Font = new Font(listViewLogs.Font, FontStyle.Bold);
            listViewLogs.Items.Add(item);
            if (listViewLogs.Items.Count > MaxEntries)
                listViewLogs.Items.RemoveAt(0);
            item.EnsureVisible();
        }
    }
}
