/*
 * Each camera type the factory builds is taken through Setup, a new configuration, Connect and
 * Start, with every result asserted in Started, so a run stops at the first step that fails.
 * Setup's dialog is answered by a WinForms timer that sets OK on the first open modal form the
 * given predicate accepts. LiveTriggerStop then shows the live view, changes exposure and gain,
 * captures one triggered frame on a pool thread while the test thread waits up to 10 s, and stops
 * and disconnects. RunOnBusyUiThread instead blocks a separate STA thread's message loop, so
 * disconnecting or switching trigger mode has to end while a live frame waits for that thread.
 */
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
        private static readonly Func<Form, bool> DevicePicked = f => f is PvDeviceFinderForm;
        /// <summary>
        /// The Xiris selector is accepted only once its IPAddress is no longer empty, so OK is not
        /// set on it before an address is in place; any PvDeviceFinderForm is accepted at once.
        /// </summary>
        private static readonly Func<Form, bool> XirisPicked = f => f is XirisCameraSelector && ((XirisCameraSelector)f).IPAddress != "";

        /// <summary>Setup with the operator answering the dialog with OK once accept(dialog) holds.</summary>
        private static bool Setup(ICamera camera, Func<Form, bool> accept)
        {
            // A WinForms timer raises Tick through the message loop of the thread that started it,
            // and the modal dialog that camera.Setup opens runs such a loop, so the ticks still
            // fire while Setup blocks.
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

        /// <summary>The camera set up, connected and started, as CameraWindow.Start does it.</summary>
        private static ICamera Started(CameraType type, Func<Form, bool> accept)
        {
            var camera = (ICamera)Factory.Construct(type);
            Assert.True(Setup(camera, accept));
            Assert.True(camera.IsSetupComplete);
            // The configuration is assigned after setup has completed and before Connect.
            camera.EVRARIAWeldConfig = new EVRARIAWeldConfig();
            Assert.True(camera.Connect());
            Assert.True(camera.IsConnected);
            Assert.True(camera.Start());
            return camera;
        }

        /// <summary>
        /// Shows the live view on a UI thread of its own, keeps that thread busy for 300 ms, so that a
        /// live frame waits for it, and then runs action there; false if action has not ended in 5 s.
        /// </summary>
        private static bool RunOnBusyUiThread(ICamera camera, Action action)
        {
            var done = new ManualResetEventSlim();
            // WinForms needs an STA thread (set below), and IsBackground keeps a thread that never
            // finishes from holding the process open after Wait gives up.
            var thread = new Thread(() =>
            {
                var window = new Form();
                window.Controls.Add(camera.GetUI());
                // The sleep blocks this thread's message loop, so a frame the camera sends to the
                // view has to wait. action then runs on the same thread, and done is set before
                // Close so that Wait sees it.
                window.Shown += (s, e) => { Thread.Sleep(300); action(); done.Set(); window.Close(); };
                Application.Run(window);
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // Wait returns false once 5000 ms have passed without done being set, and the callers
            // assert that as a hang.
            return done.Wait(5000);
        }

        private static void LiveTriggerStop(CameraType type, Func<Form, bool> accept)
        {
            var camera = Started(type, accept);
            var changed = new List<string>();
            camera.PropertyChangedEvent += name => { lock (changed) changed.Add(name); };
            using (var window = new Form())
            {
                // frames that arrive before the view is shown must not stop the live view
                Thread.Sleep(300);
                // The cast expects GetUI to return a SenTech_GigEControl for both the SenTech and
                // the Xiris camera.
                var ui = (SenTech_GigEControl)camera.GetUI();
                window.Controls.Add(ui);
                window.Show();
                PumpUntil(() => ui.Display.Image != null);
                Assert.True(camera.IsLive);
                Assert.Equal(new Size(640, 480), ui.Display.Image.Size);

                camera.ExposureTime = 500;
                camera.DigitalGain = 4;
                // changed is locked both where the handler adds to it and where it is read,
                // because the property events may be raised on another thread.
                PumpUntil(() => { lock (changed) return changed.Contains("ExposureTime") && changed.Contains("DigitalGain"); });
                Assert.Contains("ExposureTime", changed);
                Assert.Contains("DigitalGain", changed);

                // showing the configuration's values in the view leaves the camera's as they are
                int exposure = camera.ExposureTime;
                // The exposure read just before this assignment must still be reported after it.
                camera.EVRARIAWeldConfig = new EVRARIAWeldConfig { CameraSettings = { ExposureTime = 500 } };
                Assert.Equal(exposure, camera.ExposureTime);

                // A scan runs off the UI thread, which keeps drawing live frames meanwhile.
                Task<Size> capture = Task.Run(() =>
                {
                    camera.SetTriggerMode(true);
                    Bitmap frame = camera.CaptureFrame();
                    return frame == null ? Size.Empty : frame.Size;
                });
                PumpUntil(() => capture.IsCompleted, 10000);
                // IsCompleted is asserted before Result is read, so a capture that hangs fails
                // here instead of blocking the run.
                Assert.True(capture.IsCompleted);
                Assert.Equal(new Size(640, 480), capture.Result);
                camera.SetTriggerMode(false);

                Assert.True(camera.Stop());
                Assert.False(camera.IsLive);
                // The condition is never true, so this waits the whole 300 ms before Disconnect.
                PumpUntil(() => false, 300);
                Assert.True(camera.Disconnect());
                Assert.False(camera.IsConnected);
            }
        }

        [Fact]
        public void SenTechGigE_LiveTriggerStop()
        {
            LiveTriggerStop(CameraType.SenTech_GigE, DevicePicked);
        }

        [Fact]
        public void XirisCamera_LiveTriggerStop()
        {
            LiveTriggerStop(CameraType.XirisCamera, XirisPicked);
        }

        [Fact]
        public void SenTechGigE_DisconnectWhileALiveFrameWaitsForTheUiThread_Ends()
        {
            var camera = Started(CameraType.SenTech_GigE, DevicePicked);
            Assert.True(RunOnBusyUiThread(camera, () => camera.Disconnect()));
            Assert.False(camera.IsConnected);
        }

        [Fact]
        public void XirisCamera_TriggerModeWhileALiveFrameWaitsForTheUiThread_Ends()
        {
            var camera = Started(CameraType.XirisCamera, XirisPicked);
            Assert.True(RunOnBusyUiThread(camera, () => { camera.SetTriggerMode(true); camera.Disconnect(); }));
            Assert.False(camera.IsConnected);
        }

        [Fact]
        public void XirisCamera_StartAfterDisconnect_GoesLiveAgainWithOneFrameHandler()
        {
            var camera = Started(CameraType.XirisCamera, XirisPicked);
            using (var window = new Form())
            {
                var ui = (SenTech_GigEControl)camera.GetUI();
                window.Controls.Add(ui);
                window.Show();
                Assert.True(PumpUntil(() => ui.Display.Image != null));
                Assert.True(camera.Disconnect());
                PumpUntil(() => false, 300);
                // Clearing the image means the next check can pass only on a frame drawn after the
                // restart.
                ui.Display.Image = null;
                // Start is called with no Connect in between, and the camera is expected to go
                // live again.
                Assert.True(camera.Start());
                Assert.True(PumpUntil(() => ui.Display.Image != null));
                // each connect subscribes the frame handler once
                var sdk = Field<XirisWeldSDK.Camera>(camera, "connectedCamera");
                // A second entry in BufferReady would mean the reconnect added the frame handler
                // again.
                Assert.Single(Field<Delegate>(sdk, "BufferReady").GetInvocationList());
                Assert.True(camera.Disconnect());
            }
        }

        [Fact]
        public void EVRARIADemo_ConnectThenStart_GoesLive()
        {
            // The demo camera is connected and started without a Setup call.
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
