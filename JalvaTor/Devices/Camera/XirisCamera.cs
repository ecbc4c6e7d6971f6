/*
 * Drives a camera through XirisWeldSDK behind ICamera. Setup hooks detector events that fill a
 * selector dialog, and on OK creates the SDK camera for the chosen IP address. Connect hooks
 * CameraReady, which then hooks BufferReady. Each buffer is cloned into LastCapturedFrame under
 * lockObject and flipped as set. It then either wakes a waiting CaptureFrame in software-trigger
 * mode or goes to the display in free-run mode. bProcessingFrame, triggerMode, waitCompleteEvent
 * and LastCapturedFrame are shared between the frame callback and callers, and CaptureFrame only
 * gets a frame after SetTriggerMode(true).
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using PvDotNet;
using System.Drawing;
using System.Threading;
using JalvaTor.Camera;
using JalvaTor.Helpers;


namespace JalvaTor.Devices.Camera
{    
    public class XirisCamera : ICamera
    {
        bool isConnected;
        bool isLive;
        bool isSetupComplete = false;
        bool flipHorizontal = false;
        bool flipVertical = false;
        float xOffset;
        float yOffset;
        bool triggerMode = false; //true = SOFTWARE TRIGGER; false = FREE RUN ACQUIRE
        /// <summary>
        /// Set only when the selector returns OK; Connect passes it to the SDK, and the disconnect
        /// handler compares against it.
        /// </summary>
        string ipAddress = "";
        string macAddress = ""; 
        /// <summary>
        /// Non-null only while CaptureFrame waits; the frame callback sets it when it holds a
        /// triggered frame.
        /// </summary>
        AutoResetEvent waitCompleteEvent;

        SenTech_GigEControl ui = new SenTech_GigEControl();
        public event GenericDelegate<string> PropertyChangedEvent;

        /// <summary>
        /// Starts as a 1x1 bitmap so the first callback has something to dispose; after that it is
        /// replaced by a clone of each frame under lockObject.
        /// </summary>
        System.Drawing.Bitmap LastCapturedFrame = new System.Drawing.Bitmap(1, 1);
        XirisWeldSDK.Camera connectedCamera;
        /// <summary>
        /// True while the callback works on a frame; live frames seen while it is true are dropped,
        /// and SetTriggerMode(true) sleeps until it is false.
        /// </summary>
        bool bProcessingFrame = false;
        readonly object lockObject = new object();
        
        /// <summary>
        /// Maps IP address to MAC address for each camera already added to the selector, so a
        /// camera detected again is not listed twice.
        /// </summary>
        Dictionary<string, string> detectedCameras = new Dictionary<string, string>();
        XirisCameraSelector cameraSelector = new XirisCameraSelector();

        public XirisCamera()
        {
        }

        public bool Setup() {
            XirisWeldSDK.CameraDetector.Instance.CameraDetected += CameraDetector_CameraDetected;
            XirisWeldSDK.CameraDetector.Instance.LogMessage += Instance_LogMessage;
            XirisWeldSDK.CameraDetector.Instance.CameraDisconnected += CameraDetector_CameraDisconnected;
            
            // On cancel connectedCamera keeps its value (null the first time), so Connect and
            // Start then return false, yet setup is still reported complete.
            if (cameraSelector.ShowDialog() == DialogResult.OK)
            {
                connectedCamera = new XirisWeldSDK.Camera();
                ipAddress = cameraSelector.IPAddress;
            }

            isSetupComplete = true;
            return true;
        }
        public bool Connect()
        {
            // Starts from a disconnected state; Disconnect returns at once when not connected.
            Disconnect();

            try
            {
                if (connectedCamera == null)
                {
                    return false;
                }

                //Subscribe to camera events, once however often Connect is called.
                connectedCamera.CameraReady -= Camera_CameraReady;
                connectedCamera.CameraReady += Camera_CameraReady;
                // The SDK's CameraReady event then attaches the frame handler.
                connectedCamera.Connect(ipAddress);
                ui.Camera = this;
            }
            catch (Exception ex)
            {
                // A failure is shown to the user and leaves the camera disconnected; isConnected
                // is still false here, so this Disconnect returns at once.
                MessageBox.Show(ex.Message);
                Disconnect();
                return false;
            }

            isConnected = true;
            return true;
        }

        public bool Disconnect()
        {
            // Already disconnected counts as success.
            if (isConnected == false)
            {
                return true;
            }

            if (connectedCamera == null)
            {
                return false;
            }

            // Acquisition is stopped before the link is closed, and only if it was started.
            if (isLive)
            {
                connectedCamera.Stop();
            }

            connectedCamera.Disconnect();
            

            //Clear display picturebox.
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
            // Calling Start while live returns true without restarting.
            if (isLive)
            {
                return true;
            }

            if (connectedCamera == null)
            {
                return false;
            }
            // Connects on demand, so Start works straight after Setup.
            if (!isConnected)
            {
                if (!Connect())
                {
                    return false;
                }
            }
            

            //Clear display picturebox.
            ui.Display.Image = null;
            
            connectedCamera.Start();
            
            // Start always leaves free-run mode, whatever trigger mode was set before; this call
            // also disposes the last frame.
            SetTriggerMode(false);
            isLive = true;

            return true;
        }

        public bool Stop()
        {
            // Stops acquisition whenever a camera exists, live or not, and keeps the connection
            // open.
            if (connectedCamera != null)
            {
                connectedCamera.Stop();
            }
            isLive = false;
            return true;

        }
        #region Camera Events

        //Display the frames shown during live video feed or call the event telling us we can now process a captured frame into a picture.
        void Camera_BufferReady(object sender, XirisWeldSDK.CameraBufferReadyEventArgs e)
        {
            try
            {
                // This check is outside the lock, so live frames arriving while one is still being
                // handled are dropped instead of queued. A frame in trigger mode was asked for by
                // CaptureFrame, so it waits for the lock instead.
                if (bProcessingFrame && !triggerMode)//No use processing frames if we're still processing from the previous one.
                    return;

                lock (lockObject)
                {
                    bProcessingFrame = true;

                    // The Bitmap returned earlier by CaptureFrame is this same object, so it is
                    // disposed here when the next frame arrives.
                    LastCapturedFrame.Dispose();
                    LastCapturedFrame = (Bitmap)e.Image.Clone();
                   
                    // Rotate180FlipX amounts to a vertical flip; with both flags set, the two
                    // flips together give a 180° rotation.
                    if (FlipVertical)
                    {
                        LastCapturedFrame.RotateFlip(RotateFlipType.Rotate180FlipX);
                    }
                    if (FlipHorizontal)
                    {
                        LastCapturedFrame.RotateFlip(RotateFlipType.RotateNoneFlipX);
                    }

                    // Waking the event lets CaptureFrame return LastCapturedFrame, which the lock
                    // has just finished writing.
                    if (waitCompleteEvent != null && triggerMode)//callbacker whilst capturing a frame
                    {
                        waitCompleteEvent.Set();
                        bProcessingFrame = false;
                    }
                    else if (ui.Created && !ui.IsDisposed && !triggerMode)//Continuous live feed
                    {
                        // BeginInvoke runs the display update on the control's UI thread without
                        // waiting for it, so that thread can wait for this frame (SetTriggerMode).
                        Bitmap frame = (Bitmap)LastCapturedFrame.Clone();
                        ui.BeginInvoke(new MethodInvoker(delegate()
                        {
                            // A frame that comes after Stop or Disconnect is not shown.
                            if (!isLive)
                            {
                                frame.Dispose();
                                return;
                            }
                            // The old image is disposed only after the new one is assigned, so the
                            // display never holds a disposed Bitmap.
                            Image shown = ui.Display.Image;
                            ui.Display.Image = frame;
                            ui.Display.Refresh();
                            shown?.Dispose();
                        }));
                        bProcessingFrame = false;
                    }
                    else
                    {
                        // Nobody waits for this frame and the view is not there yet: the next
                        // frame is still handled.
                        bProcessingFrame = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is only logged, and the flag is reset so later frames are still
                // handled.
                Trace.WriteLine("Something went wrong here!!" + ex.Message);
                bProcessingFrame = false;
            }
        }

        void CameraDetector_CameraDetected(object sender, XirisWeldSDK.CameraDetector.CameraEventArgs e)
        {
            // Detection can repeat for a known camera, so only new IP addresses that can be
            // connected are added. Invoke runs AddCamera on the selector's thread and waits before
            // the address is recorded.
            if (!detectedCameras.ContainsKey(e.CameraIPAddress) && e.CanConnect)
            {
                cameraSelector.Invoke(new MethodInvoker(delegate()
                {
                    cameraSelector.AddCamera(e.CameraIPAddress, e.CameraMACAddress);
                }));
                detectedCameras.Add(e.CameraIPAddress, e.CameraMACAddress);
            }            
        }

        void CameraDetector_CameraDisconnected(object sender, XirisWeldSDK.CameraDetector.CameraEventArgs e)
        {
            // Other cameras on the network do not concern this one.
            if (e.CameraIPAddress != ipAddress)
            {
                return;
            }
            // Only the flags are cleared and the SDK camera is left as is, so a later Start
            // reconnects because isConnected is false.
            this.isLive = false;
            this.isConnected = false;
            MessageBox.Show(Properties.Resources.CameraDisconnected);
        }

        
        void Camera_CameraReady(object sender, XirisWeldSDK.CameraReadyEventArgs e)
        {
            if (e.IsReady)
            {
                // Removing before adding keeps one BufferReady subscription if the ready event
                // fires more than once.
                connectedCamera.BufferReady -= Camera_BufferReady;
                connectedCamera.BufferReady += Camera_BufferReady;
                connectedCamera.MinimumInputRange = 32;
            }
             
        }

        /// <summary>
        /// Detector log messages are received and discarded.
        /// </summary>
        void Instance_LogMessage(object sender, XirisWeldSDK.CameraDetector.CameraDetectorLogMessage e)
        {
        }

        public void SetTriggerMode(bool mode)
        {
            bool TRIGGER_MODE = true;

            if (connectedCamera == null)
            {
                return;
            }

            // Set before the SDK mode changes, so the frame callback handles following frames
            // under the new mode.
            triggerMode = mode;

            if (mode == true)
            {
                if (mode == TRIGGER_MODE)
                {
                    connectedCamera.TriggerMode = XirisWeldSDK.Camera.TriggerModes.Software;
                    // Polls every 100 ms until any frame in progress is finished, so the first
                    // triggered frame is not mixed with a free-run one.
                    while(bProcessingFrame)
                    {
                        System.Threading.Thread.Sleep(100);
                    }
                }
            }
            else
            {
                connectedCamera.TriggerMode = XirisWeldSDK.Camera.TriggerModes.Continous;
            }
            // Discards the last frame whenever the mode changes, under the lock the frame callback
            // holds while it replaces the frame.
            lock (lockObject)
            {
                this.LastCapturedFrame.Dispose();
            }
        }
        public System.Drawing.Bitmap CaptureFrame()
        {
            if (connectedCamera == null)
            {
                return null;
            }

            //Get a single frame when triggered.
            waitCompleteEvent = new AutoResetEvent(false);

            //Take a pic
            connectedCamera.SoftTriggerNow();//triggers a callback that will release the lock

            // Waits up to 3000 ms; on timeout it returns null, as it does with no camera. In
            // free-run mode the callback never sets the event, so this always times out.
            if (!waitCompleteEvent.WaitOne(3000))
            {
                waitCompleteEvent.Dispose();
                waitCompleteEvent = null;
                return null;
            }
            waitCompleteEvent.Dispose();
            waitCompleteEvent = null;

            // Returns the shared field itself, not a copy.
            return this.LastCapturedFrame;
        }
        #endregion

        #region external object access

        public bool IsConnected
        {
            get { return isConnected; }
        }
        public bool IsLive
        {
            get { return isLive; }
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
                // The frame callback reads this for every frame; the control gets the same value.
                flipVertical = value;
                ui.FlipVertical = flipVertical;
                // AsyncFire runs only when there are subscribers, and it is passed the property
                // name.
                if (PropertyChangedEvent != null)
                    EventHelper.AsyncFire(PropertyChangedEvent, "FlipVertical");
            }
        }
        public string MACAddress
        {
            get
            {
                return macAddress;
            }
            set
            {                
                macAddress = value;
                if (PropertyChangedEvent != null)
                    EventHelper.AsyncFire(PropertyChangedEvent, "MACAddress");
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
                if (PropertyChangedEvent != null)
                    EventHelper.AsyncFire(PropertyChangedEvent, "FlipHorizontal");
            }
        }

        /// <summary>
        /// Gain never reaches the camera: the getter returns 0 in both branches, and the setter
        /// only raises the change event while live.
        /// </summary>
        public int DigitalGain
        {
            get
            {
                if (isLive == false)
                {
                    return 0;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (isLive == false)
                {
                    return;
                }
                else
                {
                    if (PropertyChangedEvent != null)
                        EventHelper.AsyncFire(PropertyChangedEvent, "DigitalGain");
                }
            }
        }

        /// <summary>
        /// Exposure is not stored or sent to the camera: while live the value is only traced and
        /// the event raised; when not live the set is ignored.
        /// </summary>
        public int ExposureTime
        {
            get
            {
                if (isLive == false)
                {
                    return 0;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (isLive == false)
                {
                    return;
                }
                else
                {
                    Trace.WriteLine(value.ToString());
                    if (PropertyChangedEvent != null)
                        EventHelper.AsyncFire(PropertyChangedEvent, "ExposureTime");
                }
            }
        }

        /// <summary>
        /// Offsets are stored only while live; a set made while stopped is dropped without an
        /// event.
        /// </summary>
        public float XOffset
        {
            get { return xOffset; }
            set
            {
                if (isLive == false)
                {
                    return;
                }
                xOffset = value;
                if (PropertyChangedEvent != null)
                    EventHelper.AsyncFire(PropertyChangedEvent, "XOffset");
            }
        }

        public float YOffset
        {
            get { return yOffset; }
            set
            {
                if (isLive == false)
                {
                    return;
                }
                yOffset = value;

                if (PropertyChangedEvent != null)
                    EventHelper.AsyncFire(PropertyChangedEvent, "YOffset");
            }
        }

        /// <summary>
        /// Write-only: copies the MAC address without raising PropertyChangedEvent, and hands
        /// exposure, gain and flips to the control; no other field here is assigned.
        /// </summary>
        public EVRARIAWeldConfig EVRARIAWeldConfig
        {
            set
            {
                macAddress = value.CameraSettings.MACAddress;
                ui.UpdateUIValues(
                    value.CameraSettings.ExposureTime, 
                    value.CameraSettings.DigitalGain,
                    value.CameraSettings.FlipVertical,
                    value.CameraSettings.FlipHorizontal);
            }
        }
        #endregion
    }
}
