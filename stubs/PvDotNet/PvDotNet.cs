// Stand-in for the Pleora eBUS SDK .NET API (a GigE Vision camera, simulated): device, stream,
// pipeline, display thread and GenICam parameters; the camera sends a moving gray gradient.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Threading;

namespace PvDotNet
{
    public class PvException : Exception
    {
        public PvException(string message) : base(message) { }
    }

    /// <summary>Pixel formats by their GenICam code; bits 16-23 hold the bits per pixel.</summary>
    public enum PvPixelType : long { Mono8 = 0x01080001, Mono12 = 0x01100005 }

    public enum PvThreadPriority { PvThreadPriorityHigh }

    public class PvGenInteger
    {
        internal Func<long> Compute;
        private long value;
        public long Value
        {
            get { return Compute != null ? Compute() : value; }
            // Any value is kept here, with no range check. A GenICam integer node refuses values
            // outside its minimum, maximum and increment.
            set { if (Compute != null) throw new PvException("Parameter is read-only"); this.value = value; }
        }
    }

    public class PvGenEnum
    {
        internal Dictionary<string, long> Entries = new Dictionary<string, long>();
        internal string Value;
        public long ValueInt { get { return Entries[Value]; } }
    }

    public class PvGenCommand
    {
        internal Action Action;
        public void Execute() { Action(); }
    }

    /// <summary>A device's or stream's GenICam nodes by name; they keep what is set.</summary>
    public class PvGenParameterArray
    {
        internal readonly Dictionary<string, object> Nodes = new Dictionary<string, object>();

        public PvGenInteger GetInteger(string name) { return Get(name) as PvGenInteger; }
        public PvGenEnum GetEnum(string name) { return Get(name) as PvGenEnum; }
        public PvGenCommand GetCommand(string name) { return Get(name) as PvGenCommand; }

        public void SetIntegerValue(string name, long value) { Need(GetInteger(name), name).Value = value; }

        public void SetEnumValue(string name, string value)
        {
            PvGenEnum e = Need(GetEnum(name), name);
            if (!e.Entries.ContainsKey(value))
            {
                throw new PvException(name + " has no entry " + value);
            }
            e.Value = value;
        }

        public void ExecuteCommand(string name) { Need(GetCommand(name), name).Execute(); }

        private object Get(string name)
        {
            object node;
            return Nodes.TryGetValue(name, out node) ? node : null;
        }

        private static T Need<T>(T node, string name) where T : class
        {
            if (node == null) throw new PvException("No parameter " + name);
            return node;
        }
    }

    /// <summary>A camera found on the network. The simulation has one camera on the loopback.</summary>
    public class PvDeviceInfo
    {
        internal static readonly List<PvDeviceInfo> Found = new List<PvDeviceInfo> { new PvDeviceInfo("127.0.0.1", "00:11:1c:00:00:01") };
        internal readonly SimulatedCamera Camera;

        internal PvDeviceInfo(string ip, string mac)
        {
            IPAddress = ip;
            MACAddress = mac;
            Camera = new SimulatedCamera();
        }

        public string IPAddress { get; private set; }
        public string MACAddress { get; private set; }
        public override string ToString() { return IPAddress + " (" + MACAddress + ")"; }
    }

    public class PvImage
    {
        internal ushort[] Pixels;
        internal PvPixelType PixelType;
        public uint Width { get; internal set; }
        public uint Height { get; internal set; }

        public static uint GetPixelBitCount(PvPixelType type) { return (uint)(((long)type >> 16) & 0xFF); }

        /// <summary>Writes the gray levels, scaled to 8 bits, into a 32 bpp bitmap of the image's size.</summary>
        public void CopyToBitmap(Bitmap bitmap)
        {
            int shift = PixelType == PvPixelType.Mono12 ? 4 : 0;
            int[] argb = new int[Pixels.Length];
            for (int i = 0; i < argb.Length; i++)
            {
                int g = Pixels[i] >> shift;
                argb[i] = unchecked((int)0xFF000000) | g << 16 | g << 8 | g;
            }
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, (int)Width, (int)Height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            Marshal.Copy(argb, 0, data.Scan0, argb.Length);
            bitmap.UnlockBits(data);
        }
    }

    public class PvBuffer
    {
        public PvImage Image { get; internal set; }
    }

    /// <summary>
    /// The camera itself: its parameters, and frames sent to the stream destination, every 100 ms
    /// while acquiring with TriggerMode Off, or one per TriggerSoftware with TriggerMode On.
    /// </summary>
    internal class SimulatedCamera
    {
        internal readonly PvGenParameterArray Parameters = new PvGenParameterArray();
        internal PvDevice Controller;
        internal PvStream Destination;
        private Timer timer;
        private int frameNumber;

        internal SimulatedCamera()
        {
            var n = Parameters.Nodes;
            n["Width"] = new PvGenInteger { Value = 640 };
            n["Height"] = new PvGenInteger { Value = 480 };
            n["ExposureTimeRaw"] = new PvGenInteger { Value = 1000 };
            n["DigitalGain"] = new PvGenInteger();
            var format = new PvGenEnum { Value = "Mono8" };
            var trigger = new PvGenEnum { Value = "Off" };
            foreach (PvPixelType t in Enum.GetValues(typeof(PvPixelType))) format.Entries[t.ToString()] = (long)t;
            trigger.Entries["Off"] = 0;
            trigger.Entries["On"] = 1;
            n["PixelFormat"] = format;
            n["TriggerMode"] = trigger;
            n["PayloadSize"] = new PvGenInteger { Compute = () => Int("Width") * Int("Height") * PvImage.GetPixelBitCount((PvPixelType)format.ValueInt) / 8 };
            n["AcquisitionStart"] = new PvGenCommand { Action = () => { if (timer == null) timer = new Timer(s => { if (Triggered) return; Send(); }, null, 0, 100); } };
            n["AcquisitionStop"] = new PvGenCommand { Action = StopAcquisition };
            n["TriggerSoftware"] = new PvGenCommand { Action = () => { if (timer != null && Triggered) ThreadPool.QueueUserWorkItem(s => Send()); } };
        }

        private bool Triggered { get { return Parameters.GetEnum("TriggerMode").Value == "On"; } }

        private long Int(string name) { return Parameters.GetInteger(name).Value; }

        internal void StopAcquisition()
        {
            if (timer != null) timer.Dispose();
            timer = null;
        }

        /// <summary>A gray gradient moving right by 8 pixels a frame.</summary>
        private void Send()
        {
            PvStream destination = Destination;
            if (destination == null) return;
            int w = (int)Int("Width"), h = (int)Int("Height");
            PvPixelType type = (PvPixelType)Parameters.GetEnum("PixelFormat").ValueInt;
            int max = type == PvPixelType.Mono12 ? 4095 : 255;
            int shift = Interlocked.Increment(ref frameNumber) * 8;
            var image = new PvImage { Width = (uint)w, Height = (uint)h, PixelType = type, Pixels = new ushort[w * h] };
            for (int x = 0; x < w; x++)
            {
                ushort g = (ushort)((x + shift) % w * max / w);
                for (int y = 0; y < h; y++) image.Pixels[y * w + x] = g;
            }
            destination.Receive(new PvBuffer { Image = image });
        }
    }

    public class PvDevice
    {
        private SimulatedCamera camera;

        public bool IsConnected { get { return camera != null; } }
        public PvGenParameterArray GenParameters { get { return camera == null ? null : camera.Parameters; } }

        public void Connect(PvDeviceInfo info)
        {
            PvDeviceInfo found = info == null ? null : PvDeviceInfo.Found.Find(d => d.IPAddress == info.IPAddress);
            if (found == null) throw new PvException("No device answers");
            lock (found.Camera)
            {
                if (found.Camera.Controller != null) throw new PvException("Device is controlled by another application");
                found.Camera.Controller = this;
            }
            camera = found.Camera;
        }

        /// <summary>The simulated link carries whole frames, so there is nothing to negotiate.</summary>
        public void NegotiatePacketSize()
        {
            if (camera == null) throw new PvException("Not connected");
        }

        public void SetStreamDestination(string ipAddress, ushort port)
        {
            camera.Destination = PvStream.Opened.Find(s => s.LocalIPAddress == ipAddress && s.LocalPort == port);
        }

        public void Disconnect()
        {
            camera.StopAcquisition();
            camera.Destination = null;
            camera.Controller = null;
            camera = null;
        }
    }

    public class PvStream
    {
        internal static readonly List<PvStream> Opened = new List<PvStream>();
        private static int nextPort = 49152;
        internal PvPipeline Pipeline;
        private readonly PvGenInteger blockCount = new PvGenInteger();

        public PvStream()
        {
            Parameters = new PvGenParameterArray();
            Parameters.Nodes["BlockCount"] = blockCount;
            Parameters.Nodes["Reset"] = new PvGenCommand { Action = () => blockCount.Value = 0 };
        }

        public PvGenParameterArray Parameters { get; private set; }
        public bool IsOpened { get; private set; }
        public string LocalIPAddress { get; private set; }
        public ushort LocalPort { get; private set; }

        public void Open(string ipAddress)
        {
            if (!PvDeviceInfo.Found.Exists(d => d.IPAddress == ipAddress)) throw new PvException("No device at " + ipAddress);
            LocalIPAddress = "127.0.0.1";
            LocalPort = (ushort)Interlocked.Increment(ref nextPort);
            lock (Opened) Opened.Add(this);
            IsOpened = true;
        }

        public void Close()
        {
            lock (Opened) Opened.Remove(this);
            IsOpened = false;
        }

        internal void Receive(PvBuffer buffer)
        {
            blockCount.Value++;
            PvPipeline pipeline = Pipeline;
            if (pipeline != null) pipeline.Push(buffer);
        }
    }

    /// <summary>Queues the stream's buffers (at most 16; later ones are dropped) while started.</summary>
    public class PvPipeline
    {
        private readonly Queue<PvBuffer> queue = new Queue<PvBuffer>();

        public PvPipeline(PvStream stream) { stream.Pipeline = this; }

        /// <summary>
        /// This stub stores the value but never reads it, so frames of any size are queued whatever
        /// it holds. The SDK's pipeline uses it as the size of the buffers it allocates.
        /// </summary>
        public uint BufferSize { get; set; }
        public bool IsStarted { get; private set; }
        public uint OutputQueueSize { get { lock (queue) return (uint)queue.Count; } }

        public void Start() { IsStarted = true; }
        public void Stop() { IsStarted = false; }
        public void Reset() { lock (queue) queue.Clear(); }

        /// <summary>Takes the oldest buffer, or null when none comes within timeout ms.</summary>
        public bool RetrieveNextBuffer(ref PvBuffer buffer, int timeout = 0)
        {
            lock (queue)
            {
                if (queue.Count == 0) Monitor.Wait(queue, timeout);
                // In this stub a taken buffer leaves the queue at once, and its place counts
                // toward the limit of 16 no more. In the SDK the caller hands the buffer back with
                // ReleaseBuffer, and the pipeline can reuse it only after that.
                buffer = queue.Count > 0 ? queue.Dequeue() : null;
                return buffer != null;
            }
        }

        internal void Push(PvBuffer buffer)
        {
            lock (queue)
            {
                if (!IsStarted || queue.Count >= 16) return;
                queue.Enqueue(buffer);
                Monitor.Pulse(queue);
            }
        }
    }

    public class PvAcquisitionStateManager
    {
        private readonly PvDevice device;

        public PvAcquisitionStateManager(PvDevice device, PvStream stream) { this.device = device; }

        public void Start() { device.GenParameters.ExecuteCommand("AcquisitionStart"); }
        public void Stop() { device.GenParameters.ExecuteCommand("AcquisitionStop"); }
    }

    public delegate void OnBufferDisplayHandler(PvDisplayThread aDisplayThread, PvBuffer aBuffer);

    /// <summary>Takes buffers from a pipeline on its own thread and raises OnBufferDisplay for each.</summary>
    public class PvDisplayThread
    {
        private Thread thread;
        private volatile bool stopping;

        public event OnBufferDisplayHandler OnBufferDisplay;

        public bool IsRunning { get { return thread != null && thread.IsAlive; } }
        public PvThreadPriority Priority { set { thread.Priority = ThreadPriority.AboveNormal; } }

        public void Start(PvPipeline pipeline, PvGenParameterArray parameters)
        {
            stopping = false;
            thread = new Thread(() =>
            {
                while (!stopping)
                {
                    PvBuffer buffer = null;
                    if (pipeline.RetrieveNextBuffer(ref buffer, 100) && OnBufferDisplay != null)
                    {
                        OnBufferDisplay(this, buffer);
                    }
                }
            }) { IsBackground = true };
            thread.Start();
        }

        /// <summary>The simulation keeps no statistics.</summary>
        public void ResetStatistics() { }

        public void Stop(bool wait)
        {
            stopping = true;
            if (wait) WaitComplete();
        }

        public void WaitComplete() { thread.Join(); }
    }
}
