/*
 * A dockable window that takes an ICamera through setup, connection and live streaming, and shows
 * the camera's own UserControl as its content. Connect runs Setup when needed, hands the main
 * form's weld config to the camera and then connects. Start connects on demand, starts streaming,
 * fills the window with the camera view and copies the stored settings back onto the camera. After
 * Init subscribes, camera property changes are written into the main form's CameraSettings until
 * Disconnect unsubscribes. Setup, Connect, Disconnect, Start and Stop catch exceptions and report
 * them through an operator dialog instead of throwing.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DigitalRune.Windows.Docking;
using JalvaTor.Devices.Camera;
using JalvaTor.Helpers;
using JalvaTor.Properties;

#endregion

namespace JalvaTor
{
    public class CameraWindow : ToolWindow
    {
        #region Fields

        /// <summary>
        /// Holds EVRARIAWeldConfig: Start reads camera settings from it, and the property-change
        /// handler writes into it.
        /// </summary>
        private MainForm mainForm;

        private IContainer components;

        #endregion

        #region Properties

        /// <summary>
        ///     Camera variable
        /// </summary>
        public ICamera Camera { get; set; }

        /// <summary>
        ///     Check whether the camera is live or not
        /// </summary>
        public bool IsLive { get; set; }

        #endregion

        #region Constructors

        public CameraWindow(MainForm mainform)
        {
            mainForm = mainform;

            InitializeComponent();

            //Register the localizable component
            ResourceLib.RegisterLocalizableForm(this);

            // This window-level flag is set by Start and cleared by Stop and Disconnect, but Start
            // and Stop make their own decisions from Camera.IsLive.
            IsLive = false;
        }

        #endregion

        #region Methods

        public void Init()
        {
            // Disconnect removes this handler, so Init has to run again after a disconnect if
            // later changes should still reach the config.
            Camera.PropertyChangedEvent += Camera_PropertyChangedEvent;
        }

        /// <summary>
        ///     Setup camera from camera config info
        /// </summary>
        public void Setup()
        {
            try
            {
                Camera.Setup();
            }
            catch (Exception ex)
            {
                OperatorInputDialog.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        ///     Connect Camera to IPC
        /// </summary>
        public void Connect()
        {
            try
            {
                // If setup is still incomplete after Setup, the connect step is skipped with no
                // further message beyond any that Setup showed.
                if (!Camera.IsSetupComplete)
                {
                    Setup();
                }

                if (Camera.IsSetupComplete)
                {
                    // The config reference is assigned on every Connect call, before
                    // Camera.Connect runs.
                    Camera.EVRARIAWeldConfig = mainForm.EVRARIAWeldConfig;
                    if (!Camera.Connect())
                    {
                        OperatorInputDialog.ShowOperatorInputDialog(MessageBoxButtons.OK, MessageBoxIcon.Error, Properties.Resources.CameraConnectFailed);
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                OperatorInputDialog.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// Dispatches on the property name string; any name that is not listed is ignored. For
        /// example, "ExposureTime" copies Camera.ExposureTime into CameraSettings. MACAddress is
        /// stored here, but Start does not restore it.
        /// </summary>
        private void Camera_PropertyChangedEvent(string propertyName)
        {
            switch (propertyName)
            {
                case "ExposureTime":
                    mainForm.EVRARIAWeldConfig.CameraSettings.ExposureTime = Camera.ExposureTime;
                    break;
                case "DigitalGain":
                    mainForm.EVRARIAWeldConfig.CameraSettings.DigitalGain = Camera.DigitalGain;
                    break;
                case "FlipVertical":
                    mainForm.EVRARIAWeldConfig.CameraSettings.FlipVertical = Camera.FlipVertical;
                    break;
                case "FlipHorizontal":
                    mainForm.EVRARIAWeldConfig.CameraSettings.FlipHorizontal = Camera.FlipHorizontal;
                    break;
                case "XOffset":
                    mainForm.EVRARIAWeldConfig.CameraSettings.XOffset = Camera.XOffset;
                    break;
                case "YOffset":
                    mainForm.EVRARIAWeldConfig.CameraSettings.YOffset = Camera.YOffset;
                    break;
                case "MACAddress":
                    mainForm.EVRARIAWeldConfig.CameraSettings.MACAddress = Camera.MACAddress;
                    break;
            }
        }

        /// <summary>
        ///     Disconnect camera from IPC
        /// </summary>
        public void Disconnect()
        {
            try
            {
                // When the camera is not connected, this does nothing: IsLive keeps its value and
                // the handler stays attached.
                if (Camera.IsConnected)
                {
                    Camera.Disconnect();
                    IsLive = false;
                    Camera.PropertyChangedEvent -= Camera_PropertyChangedEvent;
                }
            }
            catch (Exception ex)
            {
                OperatorInputDialog.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        ///     Show camera live from camera to IPC
        /// </summary>
        public void Start()
        {
            try
            {
                if (!Camera.IsConnected)
                {
                    Connect();
                }

                // A second check is needed because Connect catches its own failures and shows its
                // own message; a failed connection ends Start here.
                if (!Camera.IsConnected)
                {
                    return;
                }

                // When the camera is already live, Start does nothing, so its UserControl is not
                // added to Controls a second time.
                if (!Camera.IsLive)
                {
                    if (Camera.Start())
                    {
                        //Show Live Image
                        UserControl ctrl = Camera.GetUI();
                        //First, add the UserControl to the forms Controls collection
                        Controls.Add(ctrl);
                        ctrl.Dock = DockStyle.Fill;

                        // IsLive is set before the settings are restored, so if a setter throws,
                        // the view stays shown and the catch below reports the error.
                        IsLive = true;

                        //Restore camera settings
                        Camera.ExposureTime = mainForm.EVRARIAWeldConfig.CameraSettings.ExposureTime;
                        Camera.DigitalGain = mainForm.EVRARIAWeldConfig.CameraSettings.DigitalGain;
                        Camera.FlipHorizontal = mainForm.EVRARIAWeldConfig.CameraSettings.FlipHorizontal;
                        Camera.FlipVertical = mainForm.EVRARIAWeldConfig.CameraSettings.FlipVertical;
                        Camera.XOffset = mainForm.EVRARIAWeldConfig.CameraSettings.XOffset;
                        Camera.YOffset = mainForm.EVRARIAWeldConfig.CameraSettings.YOffset;
                    }
                    else
                    {
                        OperatorInputDialog.ShowOperatorInputDialog(MessageBoxButtons.OK, MessageBoxIcon.Error, Properties.Resources.CameraStartFailed); 
                    }
                }
            }
            catch (Exception ex)
            {
                OperatorInputDialog.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        ///     Hide camera live from camera to IPC
        /// </summary>
        public void Stop()
        {
            try
            {
                if (Camera.IsLive)
                {
                    // The view is removed and IsLive cleared only when Stop returns true; a false
                    // result leaves the view in place and shows no message. Removal relies on
                    // GetUI returning the same control that Start added.
                    if (Camera.Stop())
                    {
                        Controls.Remove(Camera.GetUI());
                        IsLive = false;
                    }
                }
            }
            catch (Exception ex)
            {
                OperatorInputDialog.ShowExceptionMessage(ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Applies the localized form resources and lets the window float, dock on any side or dock
        /// as a document.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CameraWindow));
            SuspendLayout();
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.Control;
            DockAreas = DockAreas.Float | DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop | DockAreas.DockBottom | DockAreas.Document;
            Name = "CameraWindow";
            ResumeLayout(false);
        }

        #endregion
    }
}
