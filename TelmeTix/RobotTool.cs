/*
 * Groups tool data as public fields: transformations, a point, doubles A, B, C and a work volume.
 */
using devDept.Geometry;

namespace TelmeTix
{
    public class RobotTool
    {
        public Transformation def_tcpTut_tcp = new Transformation(); 
        /// <summary>
        /// Null until assigned, unlike the transformation above.
        /// </summary>
        public Transformation rTdef_tcp = null;
        public Point3D rBase = null;
        public double A=0.0;
        public double B=0.0;
        public double C=0.0;
        ToolWorkVolume workVolume=null;
        public ToolWorkVolume TWV
        {
            get { return workVolume; }
            set { workVolume = value; }
        }
    }
}
