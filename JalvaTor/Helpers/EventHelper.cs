using System;
using System.ComponentModel;
using System.Threading;

namespace JalvaTor.Helpers
{
    /// <summary>
    /// Raises events. A null delegate (no subscriber) does nothing. SyncFire calls each subscriber
    /// before returning, on the subscriber's own thread when it is a control; AsyncFire returns at
    /// once and calls the subscribers on a pool thread.
    /// </summary>
    public static class EventHelper
    {
        public static void SyncFire<T>(this GenericDelegate<T> del, T arg)
        {
            if (del == null)
            {
                return;
            }
            foreach (Delegate d in del.GetInvocationList())
            {
                ISynchronizeInvoke sync = d.Target as ISynchronizeInvoke;
                if (sync != null && sync.InvokeRequired)
                {
                    sync.Invoke(d, new object[] { arg });
                }
                else
                {
                    ((GenericDelegate<T>)d)(arg);
                }
            }
        }

        public static void AsyncFire<T>(this GenericDelegate<T> del, T arg)
        {
            if (del != null)
            {
                ThreadPool.QueueUserWorkItem(state => del(arg));
            }
        }

        public static void AsyncFire<T1, T2, T3>(GenericDelegate<T1, T2, T3> del, T1 arg1, T2 arg2, T3 arg3)
        {
            if (del != null)
            {
                ThreadPool.QueueUserWorkItem(state => del(arg1, arg2, arg3));
            }
        }
    }
}
