namespace CADWelding
{
    using System;
    using System.Linq;

    using devDept.Eyeshot;

    /// <summary>
    /// The job's CAD view. Raises ElementSelected when the operator picks in it: once for each
    /// entity then selected, or once with no entity when the pick selected nothing.
    /// </summary>
    public class CadWelding : ViewportLayout
    {
        public event EventHandler<ElementSelectedEventArgs> ElementSelected;

        protected override void OnSelectionChanged(EventArgs e)
        {
            base.OnSelectionChanged(e);
            var selected = Entities.Where(en => en.Selected).ToList();
            if (selected.Count == 0)
                ElementSelected?.Invoke(this, new ElementSelectedEventArgs(null));
            foreach (var entity in selected)
                ElementSelected?.Invoke(this, new ElementSelectedEventArgs(entity));
        }
    }
}
