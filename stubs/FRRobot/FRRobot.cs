// Stand-in for the FANUC PC Developer's Kit COM library FRRobot (a device): a simulated robot.
// Its pose follows the path in the CSV named by the environment variable FRROBOT_PATH (rows
// time_ms,x,y,z,w,p,r; times counted from connect), or stands still at a home pose when unset.
// DO[FRROBOT_START_DO] (default 11) is on while it moves; $FAST_CLOCK counts ms since connect.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;

namespace FRRobot
{
    public enum FREIOTypeConstants { frDOutType = 9 }

    public class FRCRobot
    {
        private static readonly double[] home = { 0, 0, 0, 500, 180, 0, 0 };
        private readonly Stopwatch clock = new Stopwatch();
        private List<double[]> path = new List<double[]>();
        private readonly double[] machinePos = new double[6];
        private bool machinePosEnabled;
        private int startDO = 11;

        public FRCRobot()
        {
            var group = new FRCVars("1");
            var names = new[] { "$MCH_POS_X", "$MCH_POS_Y", "$MCH_POS_Z", "$MCH_POS_W", "$MCH_POS_P", "$MCH_POS_R" };
            for (int i = 0; i < names.Length; i++)
            {
                int axis = i;
                group.Items.Add(new FRCVar(this, names[i], t => MachinePos(t)[axis], null));
            }
            group.Items.Add(new FRCVar(this, "$M_POS_ENB", t => machinePosEnabled, v => machinePosEnabled = (bool)v));
            var scrGrp = new FRCVars("$SCR_GRP");
            scrGrp.Items.Add(group);
            SysVariables = new FRCVars("");
            SysVariables.Items.Add(scrGrp);
            SysVariables.Items.Add(new FRCVar(this, "$FAST_CLOCK", t => (int)t, null));
            IOTypes = new FRCIOTypes(this);
        }

        public bool IsConnected { get; private set; }

        public FRCVars SysVariables { get; }

        public FRCIOTypes IOTypes { get; }

        internal int StartDO { get { return startDO; } }

        /// <summary>Connects to the robot at hostName; the path is read and the clock starts.</summary>
        public void Connect(string hostName)
        {
            if (string.IsNullOrWhiteSpace(hostName))
            {
                return;
            }
            var file = Environment.GetEnvironmentVariable("FRROBOT_PATH");
            var rows = new List<double[]>();
            if (!string.IsNullOrEmpty(file))
            {
                foreach (var line in File.ReadAllLines(file))
                {
                    var f = line.Split(',');
                    double t;
                    if (f.Length >= 7 && double.TryParse(f[0], NumberStyles.Float, CultureInfo.InvariantCulture, out t))
                    {
                        rows.Add(f.Take(7).Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray());
                    }
                }
            }
            path = rows;
            int.TryParse(Environment.GetEnvironmentVariable("FRROBOT_START_DO"), out startDO);
            if (startDO <= 0)
            {
                startDO = 11;
            }
            clock.Restart();
            IsConnected = true;
        }

        public FRCScatteredAccess CreateScatteredAccess(object varList)
        {
            return new FRCScatteredAccess(this, (object[])varList);
        }

        /// <summary>One request to the controller: a short round trip, answered at one clock tick (ms).</summary>
        internal long Request()
        {
            Thread.Sleep(2);
            return clock.ElapsedMilliseconds;
        }

        /// <summary>True while the robot moves along its path at tick t.</summary>
        internal bool Moving(long t)
        {
            return path.Count > 1 && t >= path[0][0] && t <= path[path.Count - 1][0];
        }

        /// <summary>The machine position variables follow the pose only while $M_POS_ENB is on.</summary>
        private double[] MachinePos(long t)
        {
            if (machinePosEnabled)
            {
                Array.Copy(PoseAt(t), 1, machinePos, 0, 6);
            }
            return machinePos;
        }

        /// <summary>The pose at tick t, interpolated along the path.</summary>
        private double[] PoseAt(long t)
        {
            if (path.Count == 0)
            {
                return home;
            }
            int i = path.FindIndex(r => r[0] > t);
            if (i <= 0)
            {
                return path[i == 0 ? 0 : path.Count - 1];
            }
            double[] a = path[i - 1], b = path[i];
            double k = (t - a[0]) / (b[0] - a[0]);
            return a.Select((v, j) => v + (b[j] - v) * k).ToArray();
        }
    }

    /// <summary>A node of the variable tree; enumerates its fields (FRCVars or FRCVar).</summary>
    public class FRCVars : IEnumerable
    {
        internal readonly List<object> Items = new List<object>();

        internal FRCVars(string name) { FieldName = name; }

        public string FieldName { get; }

        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }

    /// <summary>One variable. Reads go to the robot unless NoRefresh is set; writes unless NoUpdate is set.</summary>
    public class FRCVar
    {
        private readonly FRCRobot robot;
        private readonly Func<long, object> read;
        private readonly Action<object> write;
        private object value;

        internal FRCVar(FRCRobot robot, string name, Func<long, object> read, Action<object> write)
        {
            this.robot = robot;
            FieldName = name;
            this.read = read;
            this.write = write;
        }

        public string FieldName { get; }

        public bool NoRefresh { get; set; }

        public bool NoUpdate { get; set; }

        public dynamic Value
        {
            get
            {
                if (!NoRefresh)
                {
                    Refresh();
                }
                return value;
            }
            set
            {
                this.value = value;
                if (!NoUpdate)
                {
                    Update();
                }
            }
        }

        public void Refresh() { Refresh(robot.Request()); }

        internal void Refresh(long t) { value = read(t); }

        public void Update()
        {
            if (write == null)
            {
                throw new InvalidOperationException(FieldName + " is read only");
            }
            robot.Request();
            write(value);
        }
    }

    public class FRCIOTypes
    {
        private readonly FRCIOType digitalOutputs;

        internal FRCIOTypes(FRCRobot robot) { digitalOutputs = new FRCDigitalIOType(robot); }

        public FRCIOType this[FREIOTypeConstants type] { get { return digitalOutputs; } }
    }

    public class FRCIOType { }

    public class FRCDigitalIOType : FRCIOType
    {
        private readonly FRCRobot robot;
        private readonly List<FRCDigitalIOSignal> signals = new List<FRCDigitalIOSignal>();

        internal FRCDigitalIOType(FRCRobot robot) { this.robot = robot; }

        /// <summary>DO[1] to DO[32] (or to the start output, if higher); read as the robot is now.</summary>
        public IEnumerable Signals
        {
            get
            {
                for (int n = signals.Count + 1; n <= Math.Max(32, robot.StartDO); n++)
                {
                    signals.Add(new FRCDigitalIOSignal(robot, n));
                }
                return signals;
            }
        }
    }

    /// <summary>A digital output; only the start output is driven (on while the robot moves).</summary>
    public class FRCDigitalIOSignal
    {
        private readonly FRCRobot robot;
        private bool value;

        internal FRCDigitalIOSignal(FRCRobot robot, int logicalNum)
        {
            this.robot = robot;
            LogicalNum = logicalNum;
        }

        public int LogicalNum { get; }

        public bool NoRefresh { get; set; }

        public dynamic Value
        {
            get
            {
                if (!NoRefresh)
                {
                    Refresh(robot.Request());
                }
                return value;
            }
        }

        internal void Refresh(long t) { value = LogicalNum == robot.StartDO && robot.Moving(t); }
    }

    /// <summary>Reads a batch of variables and signals in one request, all at the same tick.</summary>
    public class FRCScatteredAccess
    {
        private readonly FRCRobot robot;
        private readonly object[] items;

        internal FRCScatteredAccess(FRCRobot robot, object[] items)
        {
            this.robot = robot;
            this.items = items;
        }

        public void Refresh()
        {
            long t = robot.Request();
            foreach (var item in items)
            {
                (item as FRCVar)?.Refresh(t);
                (item as FRCDigitalIOSignal)?.Refresh(t);
            }
        }
    }
}
