using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Geometry;
using JalvaTor.Helpers;
using ScanPackHelper;
using ThreeDWelding;

namespace JalvaTor.Welding
{
    public enum WeldingState { Idle, Busy }

    public class WeldEventArgs : EventArgs
    {
        private readonly string eventString;
        public WeldEventArgs(string eventString) { this.eventString = eventString; }
        public string GetEventString() { return eventString; }
    }

    public class WeldingStateEventArgs : EventArgs
    {
        private readonly WeldingState weldingState;
        public WeldingStateEventArgs(WeldingState weldingState) { this.weldingState = weldingState; }
        public WeldingState GetWeldingState() { return weldingState; }
    }

    public delegate void StringEventHandler(object source, WeldEventArgs e);

    public delegate void WeldingStateEventHandler(object source, WeldingStateEventArgs e);

    /// <summary>
    /// Welds through the scan-head controller this station locked (ScannerHandle). StartJobPrep
    /// raises Busy and EndJob raises Idle; Weld outputs one weld and waits until it is done.
    /// SDK failures are logged as warnings and returned as false.
    /// </summary>
    public class ScanPack
    {
        public event StringEventHandler WeldEvent;
        public event WeldingStateEventHandler WeldingStateEvent;
        public event LogEventHandler LogEvent;

        /// <summary>
        /// Handle of the locked controller (ScanControllers.ScannerHandle); 0 when none.
        /// </summary>
        public uint ScannerHandle { get; set; }

        /// <summary>
        /// How the current weld is output; Weld takes it from the weld's shape.
        /// </summary>
        public OperatingMode VectorsOrPoints { get; set; }

        /// <summary>
        /// The guide laser traces the welds instead of the process laser; sent at StartJobPrep.
        /// </summary>
        public bool DefaultLaser { private get; set; }

        /// <summary>
        /// The controller cut the current job's output short (ExitOutput); StartJobPrep clears it.
        /// </summary>
        public bool OutputAborted { get; private set; }

        private bool dryRun;
        private Point3D offset = new Point3D();

        /// <summary>
        /// Dry run outputs the welds with the laser off.
        /// </summary>
        public void DryRun(bool on) { dryRun = on; }

        /// <summary>
        /// Moves the following welds by the given X, Y and Z.
        /// </summary>
        public void ApplyXForm(Point3D xform) { offset = new Point3D(xform.X, xform.Y, xform.Z); }

        public bool StartJobPrep(UserUnits jobUnit)
        {
            OutputAborted = false;
            if (!Check(ScanPackLib.spk_start_job(ScannerHandle, jobUnit), "Starting the job")
                || !Check(ScanPackLib.spk_set_guide_laser(ScannerHandle, DefaultLaser), "Guide laser"))
                return false;
            WeldingStateEvent?.Invoke(this, new WeldingStateEventArgs(WeldingState.Busy));
            return true;
        }

        /// <summary>
        /// Waits until the output is done, ends the job and raises Idle (also when the job failed).
        /// </summary>
        public void EndJob()
        {
            Check(ScanPackLib.spk_end_job(ScannerHandle), "Ending the job");
            WeldingStateEvent?.Invoke(this, new WeldingStateEventArgs(WeldingState.Idle));
        }

        /// <summary>
        /// Outputs one weld inside a started job with its parameters (or the fast-mode ones) and
        /// waits until it is done: vectors stroke by stroke, or all its points as spots. False when
        /// it failed or was aborted.
        /// </summary>
        public bool Weld(WeldingObject weldingObject)
        {
            WeldingData data = weldingObject.ActiveWeldingData;
            List<Point_3d_type[]> strokes = weldingObject.WeldShape.PlacedStrokes().Select(s => s.Select(p => new Point_3d_type { x = (float)(p.X + offset.X), y = (float)(p.Y + offset.Y), z = (float)(p.Z + offset.Z) }).ToArray()).ToList();
            float laser = dryRun ? 0f : 1f;
            SPK_RC rc = SPK_RC.SUCCESS;
            VectorsOrPoints = weldingObject.WeldShape.OperatingMode;
            WeldEvent?.Invoke(this, new WeldEventArgs(weldingObject.Name));
            if (VectorsOrPoints == OperatingMode.Vectors)
            {
                VectorsWeldingData v = data.Vectors;
                KeyHoleProperties k = v.KeyHoleOn ? v.KeyHole : new KeyHoleProperties();
                WobbleVectorsProperties w = v.WobbleOn ? v.Wobble : new WobbleVectorsProperties();
                var prms = new ScanPackLib.Vector_params_type
                {
                    Velocity = v.Vectors.WeldVelocity, Power = laser * v.Vectors.WeldLaserPower, PulseWidth = v.Vectors.WeldPulseWidth, PulseFreq = v.Vectors.WeldPulseFreq,
                    KeyHoleTime = k.KeyHoleTime, KeyHoleDelay = k.KeyHoleDelay, KeyHolePower = laser * k.KeyHoleLaserPower, KeyHolePulseWidth = k.KeyHolePulseWidth, KeyHolePulseFreq = k.KeyHolePulseFreq,
                    WobbleType = (uint)w.WobbleType, WobbleFreq = w.WobbleFreq, WobbleAmplitude = w.WobbleAmplitude, WobbleDelay = w.WobbleTimeDelay
                };
                for (int i = 0; i < strokes.Count && rc == SPK_RC.SUCCESS; i++)
                    rc = ScanPackLib.spk_output_vectors(ScannerHandle, strokes[i], (uint)strokes[i].Length, ref prms);
            }
            else
            {
                PointsWeldingData p = data.Points;
                WobblePointsProperties w = p.WobbleOn ? p.Wobble : new WobblePointsProperties();
                var prms = new ScanPackLib.Point_params_type
                {
                    Time = p.Points.PointsWeldTime, Power = laser * p.Points.PointsWeldLaserPower, PulseWidth = p.Points.PointsWeldPulseWidth, PulseFreq = p.Points.PointsWeldPulseFreq,
                    WobbleType = (uint)w.WobbleType, WobbleFreq = w.PointsWobbleFreq, WobbleAmplitude = w.PointsWobbleAmplitude, WobbleDelay = w.PointsWobbleTimeDelay
                };
                Point_3d_type[] points = strokes.SelectMany(s => s).ToArray();
                rc = ScanPackLib.spk_output_points(ScannerHandle, points, (uint)points.Length, ref prms);
            }
            return Check(rc, "Output of " + weldingObject.Name) && Check(ScanPackLib.spk_wait_fifo_empty(ScannerHandle), "Output of " + weldingObject.Name);
        }

        /// <summary>
        /// Aborts the output at once; the rest of the job is refused until the next StartJobPrep.
        /// </summary>
        public void ExitOutput()
        {
            if (Check(ScanPackLib.spk_exit_output(ScannerHandle), "Abort"))
                LogEvent?.Invoke(this, new LogEventArgs("Output aborted", EventsMsgType.Info));
        }

        public bool GetCanvasSize(ref Linesegment_type canvas)
        {
            return Check(ScanPackLib.spk_get_canvas_size(ScannerHandle, ref canvas), "Getting the canvas size");
        }

        public void GetCoordinationParameteres(ref ScanPackLib.Coordination_params_type prms)
        {
            Check(ScanPackLib.spk_get_coordination_params(ScannerHandle, ref prms), "Getting the coordination parameters");
        }

        public void SetCoordinationParameteres(ref ScanPackLib.Coordination_params_type prms)
        {
            Check(ScanPackLib.spk_set_coordination_params(ScannerHandle, ref prms), "Setting the coordination parameters");
        }

        public void SetCoOrdinationModeOff()
        {
            var prms = new ScanPackLib.Coordination_params_type { Mode = 0 };
            SetCoordinationParameteres(ref prms);
        }

        public void SetWork2WorldXform(ref Xform_3d_type xform)
        {
            Check(ScanPackLib.spk_set_work2world_xform(ScannerHandle, ref xform), "Setting the work to world transform");
        }

        /// <summary>
        /// Queues a pause of the given seconds in the output.
        /// </summary>
        public void Wait(float seconds)
        {
            Check(ScanPackLib.spk_wait(ScannerHandle, seconds), "Wait");
        }

        public void WaitForFIFOToBeEmpty()
        {
            Check(ScanPackLib.spk_wait_fifo_empty(ScannerHandle), "Waiting for the output");
        }

        /// <summary>
        /// Reads a digital input port; not logged, as it is polled.
        /// </summary>
        public bool GetPortA(uint port, ref uint value)
        {
            return ScanPackLib.spk_get_port_a(ScannerHandle, port, ref value) == SPK_RC.SUCCESS;
        }

        /// <summary>
        /// Points the scan head at a place of the field (the camera looks through it).
        /// </summary>
        public bool JumpTo(double x, double y)
        {
            return Check(ScanPackLib.spk_jump(ScannerHandle, new Point_3d_type { x = (float)x, y = (float)y }), "Pointing the scan head");
        }

        private bool Check(SPK_RC rc, string what)
        {
            OutputAborted |= rc == SPK_RC.ABORTED;
            if (rc != SPK_RC.SUCCESS)
                LogEvent?.Invoke(this, new LogEventArgs(string.Format("{0} failed: {1}", what, rc), EventsMsgType.Warning));
            return rc == SPK_RC.SUCCESS;
        }
    }
}
