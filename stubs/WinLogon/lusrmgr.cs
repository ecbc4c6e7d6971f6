// Stand-in for the Windows Local Users and Groups console (lusrmgr.msc): lists this machine's users
// and groups from /etc/passwd and /etc/group, read-only.
using System;
using System.IO;
using System.Windows.Forms;

static class Lusrmgr
{
	static TabPage Page(string title, string file, params string[] columns)
	{
		var list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
		foreach (var column in columns)
			list.Columns.Add(column, 150);
		foreach (var line in File.ReadAllLines(file))
		{
			var f = line.Split(':');
			if (f.Length < 4)
				continue;
			// passwd: name, uid, full name; group: name, gid, members
			list.Items.Add(new ListViewItem(new[] { f[0], f[2], f.Length > 4 ? f[4] : f[3] }));
		}
		var page = new TabPage(title);
		page.Controls.Add(list);
		return page;
	}

	[STAThread]
	static void Main()
	{
		var tabs = new TabControl { Dock = DockStyle.Fill };
		tabs.TabPages.Add(Page("Users", "/etc/passwd", "Name", "UID", "Full Name"));
		tabs.TabPages.Add(Page("Groups", "/etc/group", "Name", "GID", "Members"));
		var form = new Form { Text = "Local Users and Groups (" + Environment.MachineName + ")", Width = 500, Height = 400 };
		form.Controls.Add(tabs);
		Application.Run(form);
	}
}
