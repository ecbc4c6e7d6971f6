using System.Drawing;
using System.Windows.Forms;
using JalvaTor.Helpers;

namespace JalvaTor
{
    /// <summary>
    /// A camera the camera window drives: setup, connect, live view, and single frames on a
    /// software trigger. PropertyChangedEvent carries the name of a setting that changed.
    /// </summary>
    public interface ICamera
    {
        EVRARIAWeldConfig EVRARIAWeldConfig { set; }

        bool IsConnected { get; }
        bool IsLive { get; }
        bool IsSetupComplete { get; }

        int ExposureTime { get; set; }
        int DigitalGain { get; set; }
        bool FlipVertical { get; set; }
        bool FlipHorizontal { get; set; }
        float XOffset { get; set; }
        float YOffset { get; set; }
        string MACAddress { get; set; }

        event GenericDelegate<string> PropertyChangedEvent;

        bool Setup();
        bool Connect();
        bool Disconnect();
        bool Start();
        bool Stop();

        /// <summary>The control showing the live image.</summary>
        UserControl GetUI();

        /// <summary>Switches between single frames on a software trigger (true) and free running.</summary>
        void SetTriggerMode(bool mode);

        /// <summary>Triggers one frame in trigger mode; null when none comes in time.</summary>
        Bitmap CaptureFrame();
    }
}
