/*
 * Runs a GigE camera through the PvDotNet device, stream and pipeline objects and shows its frames
 * in a WinForms control. Setup picks a device in a dialog. Connect opens the device and stream,
 * sets 12-bit mono pixels and starts the display thread and pipeline. Start then begins
 * acquisition. Each frame reaches OnBufferDisplay on the display thread, which keeps it as
 * LastCapturedFrame. In live mode a copy with overlays is drawn on the UI thread; in trigger mode
 * the frame releases a waiting CaptureFrame. The isLive and triggerMode flags choose the path, and
 * setters raise PropertyChangedEvent asynchronously.
 */
using System;
using System.Linq;
using PvDotNet;
using System.Windows.Forms;
using System.Threading;
using PvGUIDotNet;
using System.Drawing;
using System.Diagnostics;
using JalvaTor.Camera;
using JalvaTor.Helpers;

namespace JalvaTor.Devices.Camera
{
    public class SenTech_GigE : ICamera
    {
        #region Private Fields
        private bool isConnected;
        private bool isLive;
        private bool isSetupComplete;
        private bool flipHorizontal; 
        private bool flipVertical;
        private float xOffset;
        private float yOffset;
        private bool triggerMode;
        /// <summary>
        /// Stored by Setup and used by Connect, so Setup must succeed before Connect.
        /// </summary>
        private PvDeviceInfo Selected;
        private PvDotNet.PvDevice mDevice = new PvDevice();
        private PvPipeline mPipeline;
        private PvAcquisitionStateManager mAcquisitionManager;
        private PvDisplayThread mDisplayThread;
        private PvStream mStream = new PvStream();
        private SenTech_GigEControl ui = new SenTech_GigEControl();
        /// <summary>
        /// A 1x1 placeholder until the first frame arrives; after that each frame disposes the
        /// previous bitmap and replaces it.
        /// </summary>
        private Bitmap LastCapturedFrame = new Bitmap(1,1);
        /// <summary>
        /// Half-length in pixels of each arm of a point marker, so a marker at X spans X-5 to X+5.
        /// </summary>
        private int pointsCrossHairSize = 5;


        /// <summary>
        /// Non-null only while CaptureFrame is waiting; the display thread signals it when the
        /// triggered frame arrives.
        /// </summary>
        private AutoResetEvent waitCompleteEvent;
        private EVRARIAWeldConfig evrariaWeldConfig;

        #endregion

        #region Constructor

        public SenTech_GigE()
        {
        }

        #endregion 

        #region Public Methods

        public bool Setup()
        {
            // The pipeline, display thread and frame handler are created here, so Connect, Start
            // and SetTriggerMode all depend on Setup having run first.
            mPipeline = new PvPipeline(mStream);
            mDisplayThread = new PvDisplayThread();
            mDisplayThread.OnBufferDisplay += OnBufferDisplay;

            //Ask user to select camera
            PvDeviceFinderForm aDlg = new PvDeviceFinderForm();
            // Cancelling the dialog or choosing nothing leaves Selected and isSetupComplete
            // unchanged and returns false.
            if (aDlg.ShowDialog() == DialogResult.OK && aDlg.Selected != null)
            {
                Selected = aDlg.Selected;
                isSetupComplete = true;
                return true;
            }
            return false;
        }

        public bool Connect()
        {
            try
            {
                mDevice.Connect(Selected);
                mStream.Open(Selected.IPAddress);
                // Packet size is negotiated before the stream destination is set, so the device
                // sends to the stream's local address and port.
                mDevice.NegotiatePacketSize();
                mDevice.SetStreamDestination(mStream.LocalIPAddress, mStream.LocalPort);
                isConnected = true;
                ui.Camera = this;
                mDevice.GenParameters.SetEnumValue("PixelFormat", "Mono12");
            }
            catch (PvException e)
            {
                // isConnected is still false here, which is why Disconnect also checks
                // mDevice.IsConnected before tearing down the part that did connect.
                Disconnect();
                throw e;
            }

            if (mStream.IsOpened)
            {
                // Streaming creates the acquisition manager that Start uses, so Start only works
                // after a successful Connect.
                StartStreaming();
            }
            return true;
        }

        /// <summary>
        /// Returns true straight away when not connected and no device is left connected by a
        /// failed Connect, so repeated calls do nothing. Streaming is stopped before the stream is
        /// closed, and the stream is closed before the device is disconnected.
        /// </summary>
        public bool Disconnect()
        {
            if (!isConnected && !mDevice.IsConnected)
            {
                return true;
            }

            if (mStream.IsOpened)
            {
                // StopStreaming drops the acquisition manager, so a later Stop finds nothing to
                // stop.
                StopStreaming();
                mStream.Close();
            }

            if (mDevice.IsConnected)
            {
                mDevice.Disconnect();
            }
            ui.Display.Image = null;
            isLive = false;
            isConnected = false;
            return true;
        }

        public UserControl GetUI()
        {
            return ui;
        }

        public bool Start()
        {
            if (isLive)
            {
                return true;
            }
            // A result of 0 means the size could not be worked out, and the pipeline keeps its
            // current buffer size.
            uint size = PayloadSize;
            if (size > 0)
            {
                mPipeline.BufferSize = size;
            }
            // The pipeline, the stream statistics and the display statistics are all reset, so
            // counters and queued buffers from an earlier run do not carry over.
            mPipeline.Reset();
            mStream.Parameters.GetCommand("Reset").Execute();
            mDisplayThread.ResetStatistics();
            ui.Display.Image = null;
            mAcquisitionManager.Start();
            // Switching trigger mode off also sets isLive to true and clears the shown image.
            SetTriggerMode(false);
            isLive = true;
            return true;
        }

        public bool Stop()
        {
            // Trigger mode clears isLive while acquisition goes on. After Disconnect there is no
            // manager to stop.
            if (isLive || triggerMode)
            {
                mAcquisitionManager?.Stop();
            }
            isLive = false;
            return true;
        }

        public void SetTriggerMode(bool mode)
        {
            mDevice.GenParameters.SetEnumValue("TriggerMode", mode ? "On" : "Off");
            triggerMode = mode;
            if (mode)
            {
                // After the reset, every buffer still in the output queue is pulled off, so an
                // older live frame is not taken for the triggered one.
                mPipeline.Reset();
                for (int i = 0; i <= mPipeline.OutputQueueSize; i++)
                {
                    PvBuffer aBuf = null;
                    mPipeline.RetrieveNextBuffer(ref aBuf);
                }
            }
            // While triggering, isLive is false. The UI callback then drops live frames, and the
            // DigitalGain, ExposureTime and offset setters do nothing.
            isLive = !mode;
            ui.Display.Image = null;
            LastCapturedFrame.Dispose();
        }

        public Bitmap CaptureFrame()
        {
            LastCapturedFrame.Dispose();
            // The event is created before the trigger is sent, so the display thread finds it
            // non-null when the frame comes in.
            waitCompleteEvent = new AutoResetEvent(false);
            // OnBufferDisplay signals only while triggerMode is on, so this call needs
            // SetTriggerMode(true) first or it will time out.
            mDevice.GenParameters.ExecuteCommand("TriggerSoftware");
            // Waits at most 3000 ms. On timeout the event is dropped and null is returned.
            if (!waitCompleteEvent.WaitOne(3000))
            {
                waitCompleteEvent.Dispose();
                waitCompleteEvent = null;
                return null;
            }
            waitCompleteEvent.Dispose();
            waitCompleteEvent = null;
            // The returned bitmap is the field itself. It stays valid only until the next frame or
            // trigger-mode change disposes it.
            return LastCapturedFrame;
        }

        #endregion

        #region Properties

        public bool IsConnected
        {
            get
            {
                return isConnected;
            }
        }

        public bool IsLive
        {
            get
            {
                return isLive;
            }
        }

        public bool IsSetupComplete
        {
            get
            {
                return isSetupComplete;
            }
        }

        public bool FlipVertical
        {
            get
            {
                return flipVertical;
            }
            set
            {
                flipVertical = value;
                // The flag is pushed to the control and also read for every frame in
                // OnBufferDisplay.
                ui.FlipVertical = flipVertical;
                propertyChangedEvent?.AsyncFire<string>("FlipVertical");
            }
        }

        public bool FlipHorizontal
        {
            get
            {
                return flipHorizontal;
            }
            set
            {
                flipHorizontal = value;
                ui.FlipHorizontal = flipHorizontal;
                propertyChangedEvent?.AsyncFire<string>("FlipHorizontal");
            }
        }

        public int DigitalGain
        {
            get
            {
                // The device is read only while live. Otherwise, or when the device has no such
                // feature, the result is 0.
                if (isLive)
                {
                    PvGenInteger aGint = mDevice.GenParameters.GetInteger("DigitalGain");
                    if (aGint == null)
                    {
                        return 0;
                    }
                    return (int)aGint.Value;
                }
                return 0;
            }
            set
            {
                // Writes made while not live, including in trigger mode, are ignored and raise no
                // event.
                if (isLive)
                {
                    mDevice.GenParameters.SetIntegerValue("DigitalGain", value);
                    propertyChangedEvent?.AsyncFire<string>("DigitalGain");
                }
            }
        }

        public int ExposureTime
        {
            get 
            {
                if (isLive)
                {
                    // The raw exposure register is passed through unchanged, without any
                    // conversion to time units.
                    PvGenInteger aGint = mDevice.GenParameters.GetInteger("ExposureTimeRaw");
                    if (aGint == null)
                    {
                        return 0;
                    }
                    return (int)aGint.Value;
                }
                return 0;
            }
            set 
            {
                if (isLive)
                {
                    Trace.WriteLine(value);
                    mDevice.GenParameters.SetIntegerValue("ExposureTimeRaw", value);
                    propertyChangedEvent?.AsyncFire<string>("ExposureTime");
                }
            }
        }

        /// <summary>
        /// Buffer size in bytes is the larger of the device's PayloadSize and width*height*bits/8,
        /// rounded up to a multiple of 32. For example, 1000x1001 at 16 bits gives 2,002,000 bytes,
        /// which rounds up to 2,002,016.
        /// </summary>
        private uint PayloadSize
        {
            get
            {
                PvGenInteger payloadSize = mDevice.GenParameters.GetInteger("PayloadSize");
                PvGenInteger width = mDevice.GenParameters.GetInteger("Width");
                PvGenInteger height = mDevice.GenParameters.GetInteger("Height");
                PvGenEnum pixelFormat = mDevice.GenParameters.GetEnum("PixelFormat");
                long payloadBytes = 0L;
                if (payloadSize != null)
                {
                    payloadBytes = payloadSize.Value;
                }
                long imageBytes = 0L;
                if (width != null && height != null && pixelFormat != null)
                {
                    long pixelBitCount = PvImage.GetPixelBitCount((PvPixelType)pixelFormat.ValueInt);
                    imageBytes = width.Value * height.Value * pixelBitCount / 8L;
                }
                long bufferSize = Math.Max(payloadBytes, imageBytes);
                // A size of zero, or one that does not fit below uint.MaxValue, gives 0. Start
                // treats 0 as "leave the buffer size alone".
                if (bufferSize > 0L && bufferSize < uint.MaxValue)
                {
                    if (bufferSize % 32L != 0L)
                    {
                        bufferSize = (bufferSize / 32L + 1L) * 32L;
                    }
                    return (uint)bufferSize;
                }
                return 0u;
            }
        }

        public float XOffset
        {
            get
            {
                return xOffset;
            }
            set
            {
                // The value is only stored and announced while live; nothing in this class applies
                // it to the device.
                if (isLive)
                {
                    xOffset = value;
                    propertyChangedEvent?.AsyncFire<string>("XOffset");
                }
            }
        }

        public float YOffset
        {
            get
            {
                return yOffset;
            }
            set
            {
                if (isLive)
                {
                    yOffset = value;
                    propertyChangedEvent?.AsyncFire<string>("YOffset");
                }
            }
        }

        public EVRARIAWeldConfig EVRARIAWeldConfig
        {
            get
            {
                return evrariaWeldConfig;
            }
            set
            {
                // The value must not be null. Its camera settings are copied into the UI controls
                // only and are not written to the device here.
                evrariaWeldConfig = value;
                ui.UpdateUIValues(value.CameraSettings.ExposureTime, value.CameraSettings.DigitalGain, value.CameraSettings.FlipVertical, value.CameraSettings.FlipHorizontal);  
            }
        }

        public string MACAddress
        {
            get;
            set;
        }

       

        #endregion
       
        #region Events
        /// <summary>
        /// Only this class can raise the event. Each setter fires it with the property's name
        /// through AsyncFire.
        /// </summary>
        private event GenericDelegate<string> propertyChangedEvent;
        public event GenericDelegate<string> PropertyChangedEvent
        {
            add
            {
                propertyChangedEvent += value;
            }

            remove
            {
                propertyChangedEvent -= value;
            }
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Runs on the display thread once for each buffer the pipeline delivers.
        /// </summary>
        private void OnBufferDisplay(PvDisplayThread aDisplayThread, PvBuffer aBuffer)
        {
            try
            {
                PvImage image = aBuffer.Image;
                LastCapturedFrame.Dispose();
                LastCapturedFrame = new Bitmap((int)image.Width, (int)image.Height);
                image.CopyToBitmap(LastCapturedFrame);

                if (FlipVertical)
                {
                    // Rotate180FlipX amounts to a vertical flip. With both flags set, the two
                    // flips together turn the image by 180 degrees.
                    LastCapturedFrame.RotateFlip(RotateFlipType.Rotate180FlipX);
                }

                if(FlipHorizontal)
                {
                    LastCapturedFrame.RotateFlip(RotateFlipType.RotateNoneFlipX);
                }

                // In trigger mode a frame only wakes a waiting CaptureFrame and is not drawn. In
                // live mode it is drawn on the UI thread, which this thread does not wait for, so
                // Disconnect on the UI thread can wait for this thread to end.
                if (waitCompleteEvent != null && triggerMode)
                {
                    waitCompleteEvent.Set();
                }
                else if (ui.Created && !ui.IsDisposed && !triggerMode)
                {
                    // Overlays are drawn on a clone so LastCapturedFrame stays free of crosshair
                    // and markers; the clone is made here, before the next frame replaces it.
                    Bitmap frame = (Bitmap)LastCapturedFrame.Clone();
                    // BeginInvoke queues the drawing and returns at once, so the display thread is
                    // not held up by the UI.
                    ui.BeginInvoke(new MethodInvoker(() =>
                    {
                        // A frame that comes after Stop, Disconnect or trigger mode is not shown.
                        if (!isLive)
                        {
                            frame.Dispose();
                            return;
                        }
                        // The old image is kept until the new one is in place, so the control
                        // never points at a disposed bitmap.
                        Image shown = ui.Display.Image;
                        ui.Display.Image = frame;

                        // EVRARIAWeldConfig must be set before live frames arrive (CameraWindow sets
                        // it before Connect); otherwise this throws on the UI thread.
                        if (this.EVRARIAWeldConfig.CameraSettings.CrossHair)
                        {
                            DrawCrossHair(ui.Display.Image);
                        }

                        if(ui.DrawPoint1)
                        {
                            DrawPoint1(ui.Display.Image);
                        }

                        if (ui.DrawPoint2)
                        {
                            DrawPoint2(ui.Display.Image);
                        }

                        ui.Display.Refresh();
                        shown?.Dispose();
                    }));
                }

            }
            catch (Exception ex)
            {
                // Any exception is written to the trace and not rethrown, so a single failing
                // frame does not end the display thread.
                Trace.WriteLine("Something went wrong here!! - " + ex.Message);
            }
        }

        private void StartStreaming()
        {
            // The display thread starts before the pipeline so that it is ready for the first
            // buffer; the acquisition manager exists only from here until StopStreaming.
            mDisplayThread.Start(mPipeline, mDevice.GenParameters);
            mDisplayThread.Priority = PvThreadPriority.PvThreadPriorityHigh;          
            mAcquisitionManager = new PvAcquisitionStateManager(mDevice, mStream);
            mPipeline.Start();
        }

        private void StopStreaming()
        {
            // A second call finds the thread already stopped and returns here.
            if (!mDisplayThread.IsRunning)
            {
                return;
            }

            // Stop(false) only asks the thread to stop. The pipeline is then stopped, and
            // WaitComplete blocks until the thread has ended.
            mDisplayThread.Stop(false);
            mAcquisitionManager = null;
            if(mPipeline.IsStarted)
            {
                mPipeline.Stop();
            }

            mDisplayThread.WaitComplete();
        }

        private void DrawCrossHair(Image image)
        {
            using (Graphics g = Graphics.FromImage(image))
            {
                Pen p = new Pen(this.EVRARIAWeldConfig.CameraSettings.CrossHairColor);
                // The lines pass through the image centre; for a 640x480 image they are drawn at
                // y=240 and x=320.
                g.DrawLine(p, 0, image.Height / 2, image.Width, image.Height / 2);
                g.DrawLine(p, image.Width / 2, 0, image.Width / 2, image.Height);
                p.Dispose();
            }
        }

        private void DrawPoint1(Image image)
        {
            using (Graphics g = Graphics.FromImage(image))
            {
                Pen p = new Pen(Color.Fuchsia);
                // The marker is drawn at the control's point location, in image pixel coordinates,
                // as a plus sign of size pointsCrossHairSize.
                g.DrawLine(p, ui.Point1Location.X - pointsCrossHairSize, ui.Point1Location.Y, ui.Point1Location.X + pointsCrossHairSize, ui.Point1Location.Y);
                g.DrawLine(p, ui.Point1Location.X, ui.Point1Location.Y - pointsCrossHairSize, ui.Point1Location.X, ui.Point1Location.Y + pointsCrossHairSize);
                p.Dispose();
            }
        }

        private void DrawPoint2(Image image)
        {
            using (Graphics g = Graphics.FromImage(image))
            {
                // Same shape as DrawPoint1, in cyan instead of fuchsia, so the two points can be
                // told apart.
                Pen p = new Pen(Color.Cyan);
                g.DrawLine(p, ui.Point2Location.X - pointsCrossHairSize, ui.Point2Location.Y, ui.Point2Location.X + pointsCrossHairSize, ui.Point2Location.Y);
                g.DrawLine(p, ui.Point2Location.X, ui.Point2Location.Y - pointsCrossHairSize, ui.Point2Location.X, ui.Point2Location.Y + pointsCrossHairSize);
                p.Dispose();
            }
        }
        #endregion
    }
}
