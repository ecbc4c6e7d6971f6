// Stand-in for the ScanPackHelper scan-head / laser controller SDK (a device): a plain simulated
// controller. InitLaserLIB finds the controllers named, comma-separated, in the environment
// variable SCANPACK_CONTROLLERS (none when unset). Each keeps its lock, job and settings; output
// goes into a FIFO that drains in the time its path length and speed imply, and every output is
// recorded in the order it was received.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace ScanPackHelper
{
    public enum SPK_RC { SUCCESS = 0, NOT_INITIALIZED, UNKNOWN_NAME, INVALID_HANDLE, NOT_LOCKED, NO_JOB, INVALID_PARAMETER, ABORTED }

    public enum CONNECTION_STATUS : uint { FREE = 0, LOCKED = 1 }

    public class LaserDescription
    {
        public string Model;
        public string SN;
    }

    public struct Point_3d_type { public float x, y, z; }

    public struct Linesegment_type { public Point_3d_type Start, End; }

    /// <summary>3x4 transform: a point p maps to (Xx*x + Xy*y + Xz*z + Dx, Yx*x + ..., Zx*x + ...).</summary>
    public struct Xform_3d_type { public double Dx, Dy, Dz, Xx, Yx, Zx, Xy, Yy, Zy, Xz, Yz, Zz; }

    /// <summary>What a simulated controller received: "vectors", "points" or "wait".</summary>
    public class OutputRecord
    {
        public string Kind;
        public Point_3d_type[] Points;
        public object Parameters;
        public bool Guide;
        public double Seconds;
    }

    /// <summary>The state of one simulated controller.</summary>
    public class SimulatedController
    {
        public string Name;
        public bool Locked, InJob, Guide, Aborted;
        public uint LastHandle, PortA, JobCount, ObjectCount, PointCount;
        public UserUnits Units;
        public ScanPackLib.Coordination_params_type Coordination;
        public Xform_3d_type Work2World;
        public Point_3d_type Position;
        public readonly List<OutputRecord> Received = new List<OutputRecord>();
        internal DateTime BusyUntil = DateTime.MinValue;
        internal float Power;
    }

    public static class ScanPackLib
    {
        public struct SyncDomainName { public string name; public uint ConnectionStatus; }
        public struct SyncDomainNamesBag { public SyncDomainName[] sdn; }
        public struct Laser_Status_Record { public string Message; public float Power; }
        public struct SyncDomainInformation { public string m_LaserIpaddress; }
        /// <summary>Mode 0: none; 3: simple robot (points go through the work-to-world transform).</summary>
        public struct Coordination_params_type { public uint Mode; }
        public struct Vector_params_type
        {
            public float Velocity, Power, PulseWidth, PulseFreq;
            public float KeyHoleTime, KeyHoleDelay, KeyHolePower, KeyHolePulseWidth, KeyHolePulseFreq;
            public uint WobbleType;
            public float WobbleFreq, WobbleAmplitude, WobbleDelay;
        }
        public struct Point_params_type
        {
            public float Time, Power, PulseWidth, PulseFreq;
            public uint WobbleType;
            public float WobbleFreq, WobbleAmplitude, WobbleDelay;
        }

        /// <summary>Half the side of the simulated heads' square field, in millimetres.</summary>
        const float HalfField = 50f;
        static readonly object sync = new object();
        static List<SimulatedController> controllers;
        static readonly Dictionary<uint, SimulatedController> handles = new Dictionary<uint, SimulatedController>();
        static uint nextHandle;

        public static SimulatedController GetSimulatedController(string name)
        {
            lock (sync) return controllers?.FirstOrDefault(c => c.Name == name);
        }

        public static SPK_RC InitLaserLIB()
        {
            string setting = Environment.GetEnvironmentVariable("SCANPACK_CONTROLLERS") ?? "";
            lock (sync)
            {
                controllers = setting.Split(',').Select(n => n.Trim()).Where(n => n != "").Distinct()
                    .Select(n => new SimulatedController { Name = n }).ToList();
                handles.Clear();
            }
            return SPK_RC.SUCCESS;
        }

        public static SPK_RC spk_close()
        {
            lock (sync)
            {
                if (controllers == null) return SPK_RC.NOT_INITIALIZED;
                controllers = null;
                handles.Clear();
            }
            return SPK_RC.SUCCESS;
        }

        public static SPK_RC spk_get_sync_domain_names(ref SyncDomainNamesBag names, uint maxNames, ref uint numNames)
        {
            lock (sync)
            {
                if (controllers == null) return SPK_RC.NOT_INITIALIZED;
                names.sdn = new SyncDomainName[maxNames];
                numNames = (uint)Math.Min(maxNames, controllers.Count);
                for (int i = 0; i < numNames; i++)
                    names.sdn[i] = new SyncDomainName { name = controllers[i].Name, ConnectionStatus = (uint)(controllers[i].Locked ? CONNECTION_STATUS.LOCKED : CONNECTION_STATUS.FREE) };
            }
            return SPK_RC.SUCCESS;
        }

        /// <summary>Opens a new handle on the named controller.</summary>
        public static SPK_RC spk_get_sync_domain(string name, ref uint handle)
        {
            lock (sync)
            {
                if (controllers == null) return SPK_RC.NOT_INITIALIZED;
                SimulatedController c = controllers.FirstOrDefault(p => p.Name == name);
                if (c == null) return SPK_RC.UNKNOWN_NAME;
                handle = c.LastHandle = ++nextHandle;
                handles[handle] = c;
            }
            return SPK_RC.SUCCESS;
        }

        public static SPK_RC spk_lock_sync_domain(uint handle) { return Do(handle, false, c => c.Locked = true); }

        public static SPK_RC spk_unlock_sync_domain(uint handle) { return Do(handle, false, c => c.Locked = false); }

        public static SPK_RC spk_close_sync_domain(uint handle)
        {
            lock (sync) return handles.Remove(handle) ? SPK_RC.SUCCESS : SPK_RC.INVALID_HANDLE;
        }

        public static SPK_RC spk_get_sync_domain_info(uint handle, ref SyncDomainInformation info)
        {
            SimulatedController c = Find(handle);
            if (c == null) return SPK_RC.INVALID_HANDLE;
            info.m_LaserIpaddress = "simulated:" + c.Name;
            return SPK_RC.SUCCESS;
        }

        /// <summary>Gives the last handle opened on the named controller.</summary>
        public static SPK_RC spk_check_scanner(string name, ref uint lastHandle)
        {
            SimulatedController c = GetSimulatedController(name);
            if (c == null) return SPK_RC.UNKNOWN_NAME;
            lastHandle = c.LastHandle;
            return SPK_RC.SUCCESS;
        }

        public static SPK_RC GetLaserDescription(uint handle, out LaserDescription description)
        {
            description = new LaserDescription();
            SimulatedController c = Find(handle);
            if (c == null) return SPK_RC.INVALID_HANDLE;
            description.Model = "Simulated scan head";
            description.SN = "SIM-" + c.Name;
            return SPK_RC.SUCCESS;
        }

        /// <summary>Emitting while the FIFO drains: the power of the last output, none with the guide laser.</summary>
        public static SPK_RC GetLaserStatus(uint handle, ref Laser_Status_Record record)
        {
            SimulatedController c = Find(handle);
            if (c == null) return SPK_RC.INVALID_HANDLE;
            bool busy = DateTime.Now < c.BusyUntil;
            record.Message = busy ? (c.Guide ? "Guide laser" : "Emission") : "Ready";
            record.Power = busy && !c.Guide ? c.Power : 0f;
            return SPK_RC.SUCCESS;
        }

        /// <summary>result = a * b: b is applied first, then a.</summary>
        public static SPK_RC spk_mult_xform(ref Xform_3d_type a, ref Xform_3d_type b, ref Xform_3d_type result)
        {
            double[] p = Rows(a), q = Rows(b), r = new double[12];
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 4; j++)
                    r[i * 4 + j] = p[i * 4] * q[j] + p[i * 4 + 1] * q[4 + j] + p[i * 4 + 2] * q[8 + j] + (j == 3 ? p[i * 4 + 3] : 0);
            result = new Xform_3d_type { Xx = r[0], Xy = r[1], Xz = r[2], Dx = r[3], Yx = r[4], Yy = r[5], Yz = r[6], Dy = r[7], Zx = r[8], Zy = r[9], Zz = r[10], Dz = r[11] };
            return SPK_RC.SUCCESS;
        }

        // ---- output (the handle's controller must be locked) ----

        public static SPK_RC spk_start_job(uint handle, UserUnits units)
        {
            return Do(handle, true, c => { c.InJob = true; c.Aborted = false; c.Units = units; c.JobCount++; });
        }

        /// <summary>Waits for the FIFO to drain, then ends the job.</summary>
        public static SPK_RC spk_end_job(uint handle)
        {
            SPK_RC rc = spk_wait_fifo_empty(handle);
            SPK_RC end = Do(handle, true, c => c.InJob = false);
            return end != SPK_RC.SUCCESS ? end : rc;
        }

        public static SPK_RC spk_set_guide_laser(uint handle, bool on) { return Do(handle, true, c => c.Guide = on); }

        public static SPK_RC spk_get_coordination_params(uint handle, ref Coordination_params_type prms)
        {
            SimulatedController c = Find(handle);
            if (c == null) return SPK_RC.INVALID_HANDLE;
            prms = c.Coordination;
            return SPK_RC.SUCCESS;
        }

        public static SPK_RC spk_set_coordination_params(uint handle, ref Coordination_params_type prms)
        {
            Coordination_params_type p = prms;
            return Do(handle, true, c => c.Coordination = p);
        }

        public static SPK_RC spk_set_work2world_xform(uint handle, ref Xform_3d_type xform)
        {
            Xform_3d_type x = xform;
            return Do(handle, true, c => c.Work2World = x);
        }

        /// <summary>A polyline: keyhole time plus path length over velocity.</summary>
        public static SPK_RC spk_output_vectors(uint handle, Point_3d_type[] points, uint count, ref Vector_params_type prms)
        {
            if (prms.Velocity <= 0 || count > points.Length) return SPK_RC.INVALID_PARAMETER;
            double length = 0;
            for (int i = 1; i < count; i++)
                length += Math.Sqrt(Math.Pow(points[i].x - points[i - 1].x, 2) + Math.Pow(points[i].y - points[i - 1].y, 2) + Math.Pow(points[i].z - points[i - 1].z, 2));
            return Enqueue(handle, "vectors", points, count, prms, prms.Power, prms.KeyHoleTime + length / prms.Velocity);
        }

        /// <summary>Spot welds: the weld time at each point.</summary>
        public static SPK_RC spk_output_points(uint handle, Point_3d_type[] points, uint count, ref Point_params_type prms)
        {
            if (prms.Time < 0 || count > points.Length) return SPK_RC.INVALID_PARAMETER;
            return Enqueue(handle, "points", points, count, prms, prms.Power, count * (double)prms.Time);
        }

        public static SPK_RC spk_wait(uint handle, float seconds)
        {
            return Enqueue(handle, "wait", new Point_3d_type[0], 0, null, 0f, Math.Max(0, seconds));
        }

        public static SPK_RC spk_wait_fifo_empty(uint handle)
        {
            SimulatedController c = Find(handle);
            if (c == null) return SPK_RC.INVALID_HANDLE;
            lock (c)
            {
                for (TimeSpan left; (left = c.BusyUntil - DateTime.Now) > TimeSpan.Zero;)
                    Monitor.Wait(c, left);
                return c.Aborted ? SPK_RC.ABORTED : SPK_RC.SUCCESS;
            }
        }

        /// <summary>Stops the output at once and drops the FIFO; later output of the job is refused.</summary>
        public static SPK_RC spk_exit_output(uint handle)
        {
            return Do(handle, true, c => { c.Aborted = true; c.BusyUntil = DateTime.Now; Monitor.PulseAll(c); });
        }

        public static SPK_RC spk_get_port_a(uint handle, uint port, ref uint value)
        {
            SimulatedController c = Find(handle);
            if (c == null) return SPK_RC.INVALID_HANDLE;
            value = c.PortA;
            return SPK_RC.SUCCESS;
        }

        /// <summary>The head's field, in millimetres.</summary>
        public static SPK_RC spk_get_canvas_size(uint handle, ref Linesegment_type canvas)
        {
            if (Find(handle) == null) return SPK_RC.INVALID_HANDLE;
            float h = HalfField;
            canvas.Start = new Point_3d_type { x = -h, y = -h, z = -h / 5 };
            canvas.End = new Point_3d_type { x = h, y = h, z = h / 5 };
            return SPK_RC.SUCCESS;
        }

        // ---- simulation ----

        static SimulatedController Find(uint handle)
        {
            lock (sync) return handles.TryGetValue(handle, out SimulatedController c) ? c : null;
        }

        /// <summary>Points the scan head at a place of the field without output.</summary>
        public static SPK_RC spk_jump(uint handle, Point_3d_type point) { return Do(handle, true, c => c.Position = point); }

        /// <summary>
        /// Status words of a controller: event status (power and interlock OK, enabled, in view,
        /// start while in a job, coordination done when coordinated, move done when idle), the
        /// events output waits on (move done while busy) and warnings (waiting while busy, FIFO
        /// empty when idle).
        /// </summary>
        public static SPK_RC spk_get_status(uint handle, ref uint eventStatus, ref uint waitEventStatus, ref uint warnings)
        {
            uint events = 0, waits = 0, warns = 0;
            SPK_RC rc = Do(handle, false, c =>
            {
                bool busy = c.BusyUntil > DateTime.Now;
                events = (1u << 4) | (1u << 5) | (1u << 3) | (7u << 16) | (c.InJob ? 1u << 2 : 0) | (c.Coordination.Mode != 0 ? 1u << 19 : 0) | (busy ? 0 : 7u << 24);
                waits = busy ? 7u << 24 : 0;
                warns = busy ? 2u : 32u;
            });
            eventStatus = events;
            waitEventStatus = waits;
            warnings = warns;
            return rc;
        }

        /// <summary>
        /// Output counters of a controller: jobs started, objects (vector or point lists) and
        /// points output, 12 bytes a point.
        /// </summary>
        public static SPK_RC spk_get_bridge_status(uint handle, ref Bridge_status_t status)
        {
            var result = new Bridge_status_t();
            SPK_RC rc = Do(handle, false, c =>
            {
                result.OutJobCount = result.JobID = c.JobCount;
                result.OutObjectCount = result.ObjectID = result.IssuedObjectID = c.ObjectCount;
                result.OutFrameCount = result.FrameID = c.PointCount;
                result.OutByteCount = c.PointCount * 12;
            });
            status = result;
            return rc;
        }

        static SPK_RC Do(uint handle, bool needLock, Action<SimulatedController> action)
        {
            SimulatedController c = Find(handle);
            if (c == null) return SPK_RC.INVALID_HANDLE;
            if (needLock && !c.Locked) return SPK_RC.NOT_LOCKED;
            lock (c) action(c);
            return SPK_RC.SUCCESS;
        }

        static SPK_RC Enqueue(uint handle, string kind, Point_3d_type[] points, uint count, object prms, float power, double seconds)
        {
            SimulatedController c = Find(handle);
            if (c == null) return SPK_RC.INVALID_HANDLE;
            lock (c)
            {
                if (!c.Locked) return SPK_RC.NOT_LOCKED;
                if (!c.InJob) return SPK_RC.NO_JOB;
                if (c.Aborted) return SPK_RC.ABORTED;
                Xform_3d_type x = c.Work2World;
                double[] m = Rows(x);
                Point_3d_type[] world = points.Take((int)count).Select(p => c.Coordination.Mode == 0 ? p : new Point_3d_type
                {
                    x = (float)(m[0] * p.x + m[1] * p.y + m[2] * p.z + m[3]),
                    y = (float)(m[4] * p.x + m[5] * p.y + m[6] * p.z + m[7]),
                    z = (float)(m[8] * p.x + m[9] * p.y + m[10] * p.z + m[11])
                }).ToArray();
                c.Received.Add(new OutputRecord { Kind = kind, Points = world, Parameters = prms, Guide = c.Guide, Seconds = seconds });
                // the newest outputs are kept; the counters keep counting
                if (c.Received.Count > 1000)
                    c.Received.RemoveAt(0);
                c.ObjectCount++;
                c.PointCount += (uint)world.Length;
                DateTime start = c.BusyUntil > DateTime.Now ? c.BusyUntil : DateTime.Now;
                c.BusyUntil = start + TimeSpan.FromSeconds(seconds);
                c.Power = power;
            }
            return SPK_RC.SUCCESS;
        }

        static double[] Rows(Xform_3d_type t)
        {
            return new[] { t.Xx, t.Xy, t.Xz, t.Dx, t.Yx, t.Yy, t.Yz, t.Dy, t.Zx, t.Zy, t.Zz, t.Dz };
        }
    }
}
