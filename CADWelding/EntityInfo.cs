namespace CADWelding
{
    using System;

    using devDept.Eyeshot.Entities;
    using devDept.Geometry;
    using devDept.Graphics;

    /// <summary>
    /// Container for storing extended properties information
    /// </summary>
    public class EntityInfo
    {
        public Guid EntityId { get; set; }

        /// <summary>
        /// Links extended properties to an entity through its Guid; the Guid is stored unchanged.
        /// </summary>
        public EntityInfo(Guid guid)
        {
            EntityId = guid;
        }
    }
}
