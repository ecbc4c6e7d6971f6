using System.Windows.Forms;
using System.Drawing;

using JalvaTor.Camera;
using JalvaTor.Helpers;

namespace JalvaTor.Devices.Camera
{
    public class EVRARIADemo : ICamera
    {
        /// <summary>
        /// The one control instance: GetUI returns it and Start navigates its Display.
        /// </summary>
        EVRARIADemoControl ui = new EVRARIADemoControl();
        bool isConnected=false;
        bool isLive=false;

        public event GenericDelegate<string> PropertyChangedEvent;
        #region ICamera Implementation

        /// <summary>
        /// Connect, Disconnect and Setup always report success.
        /// </summary>
        bool ICamera.Connect()
        {
            isConnected = true;
            return true;
        }
        bool ICamera.Disconnect()
        {
            // Clears both flags in one assignment, so a later Start is needed to go live again.
            isConnected = isLive = false;
            return true;
        }

        bool ICamera.Setup()
        {
            return true;
        }

        /// <summary>
        /// Start marks the camera connected and live.
        /// </summary>
        bool ICamera.Start()
        {
            // Start does not require Connect first; it sets both flags itself.
            isConnected=true;
            isLive=true;
            ui.Display.Navigate("http://www.youtube.com/embed/wbzIlL8Uqws?autoplay=1");

            return true;
        }

        /// <summary>
        /// Clears only the live flag; IsConnected stays true until Disconnect.
        /// </summary>
        bool ICamera.Stop()
        {
            isLive = false;
            return true;
        }

        public System.Drawing.Bitmap CaptureFrame()
        {
            // There is never a frame, so callers of CaptureFrame here must accept null.
            return null;
        }

        public void SetTriggerMode(bool mode)
        {
        }

        public bool IsConnected
        {
            get { return isConnected; }
        }

        public bool IsLive
        {
            get{return isLive;}
        }

        public bool IsSetupComplete 
        { 
            get 
            { 
                return true; 
            } 
        }

        public UserControl GetUI()
        {
            return ui;
        }

        public bool FlipVertical
        {
            get
            {
               // Always true, because the setter stores nothing.
               return true;
            }
            set
            {
            }
        }

        public bool FlipHorizontal
        {
            get
            {
                return true;
            }
            set
            {
            }
        }
       public int DigitalGain
        {
            get
            { return 0; }
            set
            {
               
            }
        }
        public int ExposureTime
        {
            get
            {return 0;}
            set
            {
            }
        }
        public float  XOffset
        {
            get
            {return 0;}
            set
            {
                
            }
        }
        public float YOffset
        {
            get
            {return 0;}
            set
            {
            }
        }
        public EVRARIAWeldConfig EVRARIAWeldConfig
        {
            // Write-only, and the value is dropped.
            set{}
        }
        /// <summary>
        /// The only property that keeps what is assigned to it.
        /// </summary>
        public string MACAddress
        {
            get;
            set;
        }
        #endregion


    }
}
