using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace JalvaTor.Tests
{
    /// <summary>What the test classes share: pumping the message loop, and reading a control's private fields.</summary>
    internal static class TestSupport
    {
        /// <summary>Pumps the message loop until the condition holds or ms have passed; returns the condition.</summary>
        public static bool PumpUntil(Func<bool> condition, int ms = 5000)
        {
            for (DateTime end = DateTime.Now.AddMilliseconds(ms); !condition() && DateTime.Now < end; Thread.Sleep(20))
                Application.DoEvents();
            return condition();
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }
    }
}
