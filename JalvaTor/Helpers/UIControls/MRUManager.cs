using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace JalvaTor.Helpers.UIControls
{
    /// <summary>
    /// Recent files under a menu item: one item per file (its text is the full path, newest
    /// first), then a separator and "Clear list". The list is kept between runs in
    /// "RecentFiles.txt" under the user's application data folder for appName.
    /// </summary>
    public class MRUManager
    {
        private const int MaxFiles = 10;
        private readonly ToolStripMenuItem parentMenuItem;
        private readonly EventHandler onRecentFileClick;
        private readonly EventHandler onClearRecentFiles;
        private readonly string storePath;
        private readonly List<string> files;

        public MRUManager(ToolStripMenuItem parentMenuItem, string appName, EventHandler onRecentFileClick, EventHandler onClearRecentFiles)
        {
            this.parentMenuItem = parentMenuItem;
            this.onRecentFileClick = onRecentFileClick;
            this.onClearRecentFiles = onClearRecentFiles;
            storePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), appName, "RecentFiles.txt");
            files = File.Exists(storePath) ? File.ReadAllLines(storePath).Where(f => f.Length > 0).ToList() : new List<string>();
            RefreshMenu();
        }

        /// <summary>Puts the file at the top of the list (moving it if it is there already).</summary>
        public void AddRecentFile(string fileName)
        {
            files.RemoveAll(f => string.Equals(f, fileName, StringComparison.OrdinalIgnoreCase));
            files.Insert(0, fileName);
            if (files.Count > MaxFiles)
            {
                files.RemoveRange(MaxFiles, files.Count - MaxFiles);
            }
            SaveAndRefresh();
        }

        public void RemoveRecentFile(string fileName)
        {
            files.RemoveAll(f => string.Equals(f, fileName, StringComparison.OrdinalIgnoreCase));
            SaveAndRefresh();
        }

        private void ClearRecentFiles(object sender, EventArgs e)
        {
            files.Clear();
            SaveAndRefresh();
            onClearRecentFiles?.Invoke(sender, e);
        }

        private void SaveAndRefresh()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(storePath));
            File.WriteAllLines(storePath, files);
            RefreshMenu();
        }

        private void RefreshMenu()
        {
            parentMenuItem.DropDownItems.Clear();
            foreach (string file in files)
            {
                parentMenuItem.DropDownItems.Add(file, null, onRecentFileClick);
            }
            parentMenuItem.DropDownItems.Add(new ToolStripSeparator());
            ToolStripItem clear = parentMenuItem.DropDownItems.Add("Clear list", null, ClearRecentFiles);
            clear.Enabled = files.Count > 0;
        }
    }
}
