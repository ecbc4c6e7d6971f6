/*
 * Keeps users from landing on disabled tab pages through mouse clicks, arrow keys and Ctrl+Tab.
 * Each input path finds a candidate page, either by hit-testing tab rectangles with TestTab or by
 * scanning indices with GetNextEnabledTab. It then passes that page to OnSelectedIndexChanging,
 * which raises SelectedIndexChanging and switches the page unless a handler set Cancel. Clicks on
 * disabled tabs are swallowed, and key navigation steps past them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace JalvaTor.Helpers.UIControls
{
	/// <summary>
	/// Tab control that prevents disabled tabs from being selected
	/// </summary>
	internal class RestrictedTabControl : TabControl
	{
		private System.ComponentModel.Container components;

		public RestrictedTabControl()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		/// <summary>
		/// Occurs as a tab is being changed.
		/// </summary>
		[Description("Occurs as a tab is being changed.")]
		public event SelectedTabPageChangeEventHandler SelectedIndexChanging;

		protected override void WndProc(ref Message m)
		{
			// For message 513, Point(int) unpacks LParam as low-word X and high-word Y. A click
			// that hits any tab returns early and never reaches base.WndProc, so the change
			// happens only through OnSelectedIndexChanging.
			if (m.Msg == 513)
			{
				TabPage newTab = TestTab(new Point(m.LParam.ToInt32()));
				if (newTab != null)
				{
					// Cancel tab select if tab is not enabled.
					if (newTab.Enabled == false)
						return;
					var e = new TabPageChangeEventArgs(SelectedTab, newTab);
					OnSelectedIndexChanging(e);
					return;
				}
			}
			base.WndProc(ref m);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Left, Up, Right and Down have consecutive key values, so this range matches exactly
			// the four arrow keys.
			if (e.KeyValue >= (int)Keys.Left && e.KeyValue <= (int)Keys.Down)
			{
				e.Handled = true;
				TabPage newTab = null;
				Rectangle rect = GetTabRect(SelectedIndex);
				Point testPt;
				bool newTabEnabled = false;
				// Probes 3 pixels past the current tab's edge in the arrow's direction. When the
				// hit tab is disabled, rect moves to it, so the next probe steps beyond it.
				do
				{
					if (e.KeyCode == Keys.Left)
					{
						// Left Arrow
						testPt = new Point(rect.Left - 3, rect.Top);
					}
					else if (e.KeyCode == Keys.Up)
					{
						// Up Arrow
						testPt = new Point(rect.Left, rect.Top - 3);
					}
					else if (e.KeyCode == Keys.Right)
					{
						// Right Arrow
						testPt = new Point(rect.Right + 3, rect.Top);
					}
					else
					{
						// Down arrow
						testPt = new Point(rect.Left, rect.Bottom + 3);
					}
					newTab = TestTab(testPt);
					if (newTab != null)
					{
						newTabEnabled = newTab.Enabled;
						rect = GetTabRect(TabPages.IndexOf(newTab));
					}
				} while (newTab != null && newTabEnabled == false);
				// Nothing at the probe point, e.g. past the last tab in a row, so fall back to
				// index order: forward above Up, without wrapping.
				if (newTab == null)
				{
					newTab = GetNextEnabledTab(e.KeyValue > (int)Keys.Up, false);
				}
				if (newTab != null)
				{
					if (newTab != SelectedTab)
					{
						var tabChanging = new TabPageChangeEventArgs(SelectedTab, newTab);
						OnSelectedIndexChanging(tabChanging);
					}
				}
			}
			base.OnKeyDown(e);
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData == (Keys.Tab | Keys.Control) || keyData == (Keys.Tab | Keys.Shift | Keys.Control))
			{
				// Ctrl+Tab moves forward and Ctrl+Shift+Tab moves backward, both with wrapping.
				// Returning true consumes the keystroke even when no other enabled tab exists.
				TabPage newTab = GetNextEnabledTab((keyData & Keys.Shift) == 0, true);
				if (newTab != null)
				{
					if (newTab != SelectedTab)
					{
						var e = new TabPageChangeEventArgs(SelectedTab, newTab);
						OnSelectedIndexChanging(e);
					}
				}
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		protected virtual void OnSelectedIndexChanging(TabPageChangeEventArgs e)
		{
			if (SelectedIndexChanging != null)
			{
				SelectedIndexChanging(this, e);
			}
			// A handler vetoes the switch by setting Cancel; otherwise the selection becomes
			// NextTab.
			if (e.Cancel == false)
				SelectedTab = e.NextTab;
		}

		private TabPage TestTab(Point pt)
		{
			// Returns the first tab whose rectangle contains pt, or null when none does.
			for (int i = 0; i <= TabCount - 1; i++)
			{
				Rectangle rect = GetTabRect(i);
				if (rect.Contains(pt.X, pt.Y))
				{
					return TabPages[i];
				}
			}
			return null;
		}

		/// <summary>
		/// Scans outward from SelectedIndex, skipping disabled pages, and stops before returning to
		/// the current index. For example, with 4 tabs, index 2 selected, tab 3 disabled, forward
		/// and wrap, it checks 3, then 0.
		/// </summary>
		private TabPage GetNextEnabledTab(bool forward, bool wrap)
		{
			if (forward)
			{
				for (int i = SelectedIndex + 1; i <= TabCount - 1; i++)
				{
					if (TabPages[i].Enabled)
					{
						return TabPages[i];
					}
				}
				// Not found, so start at beginning.
				if (wrap)
				{
					for (int i = 0; i <= SelectedIndex - 1; i++)
					{
						if (TabPages[i].Enabled)
						{
							return TabPages[i];
						}
					}
				}
			}
			else
			{
				for (int i = SelectedIndex - 1; i >= 0; i--)
				{
					if (TabPages[i].Enabled)
					{
						return TabPages[i];
					}
				}
				// Not found, so start at end.
				if (wrap)
				{
					for (int i = TabCount - 1; i >= SelectedIndex + 1; i--)
					{
						if (TabPages[i].Enabled)
						{
							return TabPages[i];
						}
					}
				}
			}
			return null;
		}
	}
}
