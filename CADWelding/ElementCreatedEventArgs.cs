/*
 * Event data for a newly created element. It carries either an Eyeshot entity or the element's DXF
 * bytes, plus a tag.
 */
namespace CADWelding
{
    using System;

    using devDept.Eyeshot.Entities;

    public class ElementCreatedEventArgs: EventArgs
    {
        public Entity Entity { get; set; }
        public byte[] ElementDxf { get; set; }
        public string ElementTag { get; set; }

        /// <summary>
        /// to be used after creation, before use.
        /// </summary>
        public ElementCreatedEventArgs(Entity entity, string tag)
        {
            this.Entity = entity;
            this.ElementTag = tag;
        }

        /// <summary>
        /// Leaves Entity null and sets only the DXF bytes and tag, so handlers need to check which
        /// form they got.
        /// </summary>
        public ElementCreatedEventArgs(byte[] elementDxf, string tag)
        {
            this.ElementDxf = elementDxf;
            this.ElementTag = tag;
        }
    }
}
