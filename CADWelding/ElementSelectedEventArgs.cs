/*
 * Event data wrapping the one Eyeshot entity a selection concerns; the entity can be replaced
 * after construction.
 */
namespace CADWelding
{
    using System;

    using devDept.Eyeshot.Entities;

    public class ElementSelectedEventArgs: EventArgs
    {
        public Entity Entity { get; set; }

        public ElementSelectedEventArgs(Entity entity)
        {
            this.Entity = entity;
        }
    }
}
