/*
 * Stores the width, depth and height given at construction, with virtual containment checks that
 * subclasses can override.
 */
using System;
using System.Collections.Generic;
using devDept.Geometry;

namespace TelmeTix
{
    public class ToolWorkVolume
    {
        public ToolWorkVolume(double width, double depth, double height)
        {
            w = width;
            d = depth;
            h = height; 
        }

        double w;
        double d;
        double h;

        /// <summary>
        /// The base version returns false for any point, including null.
        /// </summary>
        public virtual Boolean IsPointInside(Point3D pt)
        {
            return false;
        }

        public virtual Boolean ArePointsInside(List<Point3D> pts)
        {
            return false;
        }
    }

  
}
