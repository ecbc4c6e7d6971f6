// Stand-in for the Xiris weld camera SDK (a camera, simulated): a detector reporting the camera,
// and the camera sending a moving gray gradient, free running or on a software trigger.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Threading;

namespace XirisWeldSDK
{
    /// <summary>Looks for cameras once a second, from the first CameraDetected subscription on.</summary>
    public class CameraDetector
    {
        public static readonly CameraDetector Instance = new CameraDetector();
        /// <summary>The simulation has one camera on the loopback.</summary>
        internal static readonly CameraEventArgs[] Cameras = { new CameraEventArgs { CameraIPAddress = "127.0.0.1", CameraMACAddress = "00:0c:d5:00:00:01", CanConnect = true } };
        private EventHandler<CameraEventArgs> cameraDetected;
        private Timer timer;

#pragma warning disable 67 // the simulated camera never drops off the network
        public event EventHandler<CameraEventArgs> CameraDisconnected;
#pragma warning restore 67
        public event EventHandler<CameraDetectorLogMessage> LogMessage;

        public event EventHandler<CameraEventArgs> CameraDetected
        {
            add
            {
                cameraDetected += value;
                if (timer == null) timer = new Timer(s => Search(), null, 500, 1000);
            }
            remove { cameraDetected -= value; }
        }

        private void Search()
        {
            try
            {
                LogMessage?.Invoke(this, new CameraDetectorLogMessage { Message = "Searching for cameras" });
                foreach (CameraEventArgs camera in Cameras) cameraDetected?.Invoke(this, camera);
            }
            catch (Exception ex)
            {
                LogMessage?.Invoke(this, new CameraDetectorLogMessage { Message = ex.Message });
            }
        }

        public class CameraEventArgs : EventArgs
        {
            public string CameraIPAddress { get; internal set; }
            public string CameraMACAddress { get; internal set; }
            public bool CanConnect { get; internal set; }
        }

        public class CameraDetectorLogMessage : EventArgs
        {
            public string Message { get; internal set; }
        }
    }

    public class CameraReadyEventArgs : EventArgs
    {
        public bool IsReady { get; internal set; }
    }

    public class CameraBufferReadyEventArgs : EventArgs
    {
        public Image Image { get; internal set; }
    }

    /// <summary>
    /// A 640x480 camera: once started it sends a frame every 100 ms in Continous mode, or one per
    /// SoftTriggerNow in Software mode. Gray levels below MinimumInputRange show black.
    /// </summary>
    public class Camera
    {
        public enum TriggerModes { Software, Continous }

        private const int Width = 640, Height = 480;
        private Timer timer;
        private bool connected;
        private int frameNumber;

        public event EventHandler<CameraReadyEventArgs> CameraReady;
        public event EventHandler<CameraBufferReadyEventArgs> BufferReady;

        public TriggerModes TriggerMode { get; set; }
        public int MinimumInputRange { get; set; }

        public void Connect(string ipAddress)
        {
            if (Array.Find(CameraDetector.Cameras, c => c.CameraIPAddress == ipAddress) == null) throw new InvalidOperationException("No camera at " + ipAddress);
            connected = true;
            CameraReady?.Invoke(this, new CameraReadyEventArgs { IsReady = true });
        }

        public void Disconnect()
        {
            Stop();
            connected = false;
        }

        public void Start()
        {
            if (!connected) throw new InvalidOperationException("Camera not connected");
            if (timer == null) timer = new Timer(s => Send(TriggerModes.Continous), null, 0, 100);
        }

        public void Stop()
        {
            if (timer != null) timer.Dispose();
            timer = null;
        }

        public void SoftTriggerNow()
        {
            if (timer != null && TriggerMode == TriggerModes.Software) ThreadPool.QueueUserWorkItem(s => Send(TriggerModes.Software));
        }

        /// <summary>A gradient moving right by 8 pixels a frame; dropped if the mode changed meanwhile.</summary>
        private void Send(TriggerModes mode)
        {
            if (TriggerMode != mode) return;
            int shift = Interlocked.Increment(ref frameNumber) * 8, min = MinimumInputRange;
            int[] argb = new int[Width * Height];
            for (int x = 0; x < Width; x++)
            {
                int level = (x + shift) % Width * 255 / Width;
                int g = level < min ? 0 : (level - min) * 255 / Math.Max(1, 255 - min);
                for (int y = 0; y < Height; y++) argb[y * Width + x] = unchecked((int)0xFF000000) | g << 16 | g << 8 | g;
            }
            using (var image = new Bitmap(Width, Height, PixelFormat.Format32bppArgb))
            {
                BitmapData data = image.LockBits(new Rectangle(0, 0, Width, Height), ImageLockMode.WriteOnly, image.PixelFormat);
                Marshal.Copy(argb, 0, data.Scan0, argb.Length);
                image.UnlockBits(data);
                if (TriggerMode == mode) BufferReady?.Invoke(this, new CameraBufferReadyEventArgs { Image = image });
            }
        }
    }
}
