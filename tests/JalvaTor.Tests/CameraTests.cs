using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using JalvaTor.Camera;
using JalvaTor.Devices.Camera;
using JalvaTor.Factories;
using PvGUIDotNet;
using Xunit;
using static JalvaTor.Tests.TestSupport;

namespace JalvaTor.Tests
{
    /// <summary>Each camera made by the factory and driven by the calls CameraWindow makes.</summary>
    public class CameraTests
    {
        /// <summary>Setup with the operator answering the dialog with OK once accept(dialog) holds.</summary>
        private static bool Setup(ICamera camera, Func<Form, bool> accept)
        {
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms)
                        if (f.Modal && accept(f)) { f.DialogResult = DialogResult.OK; break; }
                };
                timer.Start();
                return camera.Setup();
            }
        }

        private static void LiveTriggerStop(CameraType type, Func<Form, bool> accept)
        {
            var camera = (ICamera)Factory.Construct(type);
            var changed = new List<string>();
            camera.PropertyChangedEvent += name => { lock (changed) changed.Add(name); };
            using (var window = new Form())
            {
                Assert.True(Setup(camera, accept));
                Assert.True(camera.IsSetupComplete);
                camera.EVRARIAWeldConfig = new EVRARIAWeldConfig();
                Assert.True(camera.Connect());
                Assert.True(camera.IsConnected);
                Assert.True(camera.Start());
                // frames that arrive before the view is shown must not stop the live view
                Thread.Sleep(300);
                var ui = (SenTech_GigEControl)camera.GetUI();
                window.Controls.Add(ui);
                window.Show();
                PumpUntil(() => ui.Display.Image != null);
                Assert.True(camera.IsLive);
                Assert.Equal(new Size(640, 480), ui.Display.Image.Size);

                camera.ExposureTime = 500;
                camera.DigitalGain = 4;
                PumpUntil(() => { lock (changed) return changed.Contains("ExposureTime") && changed.Contains("DigitalGain"); });
                Assert.Contains("ExposureTime", changed);
                Assert.Contains("DigitalGain", changed);

                // A scan runs off the UI thread, which keeps drawing live frames meanwhile.
                Task<Size> capture = Task.Run(() =>
                {
                    camera.SetTriggerMode(true);
                    Bitmap frame = camera.CaptureFrame();
                    return frame == null ? Size.Empty : frame.Size;
                });
                PumpUntil(() => capture.IsCompleted, 10000);
                Assert.True(capture.IsCompleted);
                Assert.Equal(new Size(640, 480), capture.Result);
                camera.SetTriggerMode(false);

                Assert.True(camera.Stop());
                Assert.False(camera.IsLive);
                PumpUntil(() => false, 300);
                Assert.True(camera.Disconnect());
                Assert.False(camera.IsConnected);
            }
        }

        [Fact]
        public void SenTechGigE_LiveTriggerStop()
        {
            LiveTriggerStop(CameraType.SenTech_GigE, f => f is PvDeviceFinderForm);
        }

        [Fact]
        public void XirisCamera_LiveTriggerStop()
        {
            LiveTriggerStop(CameraType.XirisCamera, f => f is XirisCameraSelector && ((XirisCameraSelector)f).IPAddress != "");
        }

        [Fact]
        public void EVRARIADemo_ConnectThenStart_GoesLive()
        {
            var camera = (ICamera)Factory.Construct(CameraType.EVRARIADemo);
            Assert.True(camera.Connect());
            Assert.True(camera.IsConnected);
            Assert.True(camera.Start());
            Assert.True(camera.IsLive);
            Assert.True(camera.Disconnect());
            Assert.False(camera.IsConnected);
        }
    }
}
