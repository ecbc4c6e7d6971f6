// Stand-in for DigitalRune.Windows.Docking (a commercial WinForms docking library, not available here):
// the dockable forms, their states and the layout callback, only as the program calls them.
using System;
using System.Windows.Forms;

namespace DigitalRune.Windows.Docking
{
    /// <summary>Where a form may be docked; both spellings of the sides are the same values.</summary>
    [Flags]
    public enum DockAreas
    {
        Float = 1,
        DockLeft = 2,
        DockRight = 4,
        DockTop = 8,
        DockBottom = 16,
        Document = 32,
        Left = DockLeft,
        Right = DockRight,
        Top = DockTop,
        Bottom = DockBottom
    }

    /// <summary>Where a form is shown; each auto-hide state is its docked state minus 5.</summary>
    public enum DockState
    {
        Unknown = 0,
        Float = 1,
        DockTopAutoHide = 2,
        DockLeftAutoHide = 3,
        DockBottomAutoHide = 4,
        DockRightAutoHide = 5,
        Document = 6,
        DockTop = 7,
        DockLeft = 8,
        DockBottom = 9,
        DockRight = 10,
        Hidden = 11
    }

    /// <summary>The part of an existing pane a new pane takes.</summary>
    public enum DockPaneAlignment
    {
        Top,
        Bottom,
        Left,
        Right
    }

    /// <summary>A form a layout callback hands back.</summary>
    public interface IDockableForm
    {
    }

    /// <summary>Gives the form saved under a persist string, or null to leave it out.</summary>
    public delegate IDockableForm DeserializeDockContent(string persistString);

    /// <summary>Same as <see cref="DeserializeDockContent"/>.</summary>
    public delegate IDockableForm DeserializeDockableForm(string persistString);

    /// <summary>A form shown inside a <see cref="DockPanel"/> as a tab of a <see cref="DockPane"/>.</summary>
    public class DockableForm : Form, IDockableForm
    {
        private string tabText;
        internal bool IsHidden { get; set; }

        public DockableForm()
        {
            DockAreas = DockAreas.Float | DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop | DockAreas.DockBottom | DockAreas.Document;
        }

        public DockAreas DockAreas { get; set; }

        public bool HideOnClose { get; set; }

        public DockPane Pane { get; private set; }

        public string TabText
        {
            get { return tabText ?? Text; }
            set { tabText = value; if (Pane != null) Pane.Sync(); }
        }

        internal string PersistString { get { return GetPersistString(); } }

        protected virtual string GetPersistString()
        {
            return GetType().ToString();
        }

        /// <summary>Shows the form where it was last (sliding an auto-hide one out), or as a document the first time.</summary>
        public void Show(DockPanel dockPanel)
        {
            if (Pane != null && Pane.DockPanel == dockPanel)
            {
                Place(Pane);
                if (DockPanel.IsAutoHide(Pane.State))
                    dockPanel.ShowFlyout(this);
            }
            else
                Show(dockPanel, (DockAreas & DockAreas.Document) != 0 ? DockState.Document : DockState.Float);
        }

        /// <summary>Shows the form as a tab of the panel's pane in that state (a new pane if none).</summary>
        public void Show(DockPanel dockPanel, DockState dockState)
        {
            if (dockState == DockState.Hidden)
            {
                IsHidden = true;
                if (Pane != null)
                {
                    Pane.Sync();
                    Pane.DockPanel.Changed();
                }
            }
            else
                Place(dockPanel.PaneFor(dockState));
        }

        /// <summary>Shows the form in a new pane taking <paramref name="proportion"/> of <paramref name="pane"/> at that side.</summary>
        public void Show(DockPane pane, DockPaneAlignment alignment, double proportion)
        {
            Place(pane.DockPanel.Split(pane, alignment, proportion));
        }

        internal void Place(DockPane pane)
        {
            if (Pane != pane)
            {
                if (Pane != null)
                    Pane.Remove(this);
                Pane = pane;
                pane.Forms.Add(this);
            }
            TopLevel = false;
            FormBorderStyle = FormBorderStyle.None;
            Dock = DockStyle.Fill;
            IsHidden = false;
            pane.Active = this;
            pane.Sync();
            pane.DockPanel.Changed();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (!e.Cancel && HideOnClose && e.CloseReason == CloseReason.UserClosing && Pane != null)
            {
                e.Cancel = true;
                Show(Pane.DockPanel, DockState.Hidden);
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (Pane != null)
            {
                var pane = Pane;
                Pane = null;
                pane.Remove(this);
            }
        }
    }

    /// <summary>A dockable tool window (Jobs, Logs, status windows ...).</summary>
    public class ToolWindow : DockableForm
    {
    }
}
