using System;
using System.Linq;

namespace JalvaTor.Factories
{
    /// <summary>Camera classes the configuration can choose; each member names its class.</summary>
    public enum CameraType { None, EVRARIADemo, SenTech_GigE, XirisCamera }

    /// <summary>Robot classes the configuration can choose; each member names its class.</summary>
    public enum RobotType { None, FanucRobot }

    public static class Factory
    {
        /// <summary>
        /// Creates an instance of the class of this program that the enum value names.
        /// </summary>
        public static object Construct<T>(T value)
        {
            var name = value.ToString();
            var type = typeof(Factory).Assembly.GetTypes().First(t => t.Name == name && !t.IsAbstract);
            return Activator.CreateInstance(type);
        }
    }
}
