/*
 * Hosts a docked WebBrowser and exposes it as Display, so callers load and drive their own content
 * in it. While it is being built, the control writes a browser-emulation value for the running
 * executable into the current user's registry.
 */
namespace JalvaTor.Camera
{
    using System;
    using System.Windows.Forms;

    public partial class EVRARIADemoControl : UserControl
    {
        #region Constructors

        public EVRARIADemoControl()
        {
            this.InitializeComponent();
            this.UseLatestIE();
        }

        #endregion Constructors

        #region Properties

        public WebBrowser Display => this.webBrowserEVRARIADemo;

        #endregion Properties

        #region Methods

        private void UseLatestIE()
        {
            try
            {
                string appName = System.Diagnostics.Process.GetCurrentProcess().ProcessName + ".exe";
                // Opens the FEATURE_BROWSER_EMULATION key for writing, or creates it if it is
                // missing; the create call can still return null, which is checked below.
                var subKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION", Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree) ??
                           Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION");

                if (subKey != null)
                {
                    // The value name is the process name plus ".exe", so it applies to whichever
                    // executable hosts this control.
                    subKey.SetValue(appName, 9999, Microsoft.Win32.RegistryValueKind.DWord);
                    subKey.Close();
                }
            }
            catch (Exception)
            {
                // Any failure here only shows a note, and construction goes on.
                MessageBox.Show("NOTE: you need to run this under no UAC", "");
            }
        }
        #endregion Methods
    }
}
