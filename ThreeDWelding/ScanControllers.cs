/*
 * Shows the scan controllers that the ScanPack library discovers in a grid and lets the user lock
 * (connect) one of them or unlock the one this control locked. Init checks the discovery service,
 * initializes the library once, turns icon resources into byte arrays, builds a DataTable keyed by
 * Name and binds it, then starts a thread-pool wait that times out every second. Each timeout
 * posts a refresh to the UI thread that adds newly reported names, updates the status and icons of
 * rows whose status changed, and removes rows whose names are no longer reported. A cell click
 * stops the monitor, runs the lock, unlock or info action for the clicked column, and then starts
 * the monitor again. DeviceLockedByMe and ScannerHandle hold the locked controller's name and sync
 * domain handle between calls. Results reach the host through LogEvent, ConnectionStatusChanged
 * and ScanControllerInfo.
 */
#define DEBUG

using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Diagnostics;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.ServiceProcess;
using System.Reflection;

namespace ThreeDWelding
{
    /// <summary>
    /// Property bag that GetScanControllerInfo fills and hands to subscribers through
    /// ScanControllerInfoArgs; DisplayName gives component-model consumers, such as a bound grid, a
    /// caption to use instead of the property name.
    /// </summary>
    public class ScanControllerInfo
    {
        [DisplayName("Name")]
        public string Name { get; set; }
        [DisplayName("Model")]
        public string Model { get; set; }
        [DisplayName("Serial Number")]
        public string SerialNo { get; set; }
        [DisplayName("Message")]
        public string Message { get; set; }
        [DisplayName("Power")]
        public float Power { get; set; }
        [DisplayName("IP Address")]
        public string IPAddress { get; set; }
        /// <summary>
        /// Filled with the "0x"-prefixed hex text of the handle that spk_check_scanner returns, for
        /// example 26 becomes "0x1A".
        /// </summary>
        [DisplayName("Status Code")]
        public string StatusCode { get; set; }

        public ScanControllerInfo() { }
    }
    public partial class ScanControllers : UserControl
    {
        /// <summary>
        /// Name of the controller this control has locked, or "" when it holds none. Lock clicks
        /// act only while it is "", unlock clicks act only on the row with this name, and it is
        /// cleared on unlock or when that row disappears.
        /// </summary>
        private string DeviceLockedByMe = "";
        /// <summary>
        /// Set after the first successful library initialization, so a later Init call does not
        /// initialize the library again.
        /// </summary>
        private bool LaserLibInitialized = false;
        /// <summary>
        /// Built once by CreateScannersTable in Init and then only changed by the refresh delegate
        /// and the Name click, both on the UI thread.
        /// </summary>
        private DataTable Scanners_Table = null;

        /// <summary>
        /// Timeout in milliseconds for the registered wait; each timeout triggers one refresh of
        /// the table.
        /// </summary>
        private int checkIpglasersConfigurationInterval = 1000;
        /// <summary>
        /// Reset before each registration and set to stop it; when set, the registered wait fires
        /// with timedOut false instead of running a refresh.
        /// </summary>
        private AutoResetEvent _stop = new AutoResetEvent(false);
        /// <summary>
        /// Holds only the latest registration, which is the one a stop unregisters.
        /// </summary>
        private RegisteredWaitHandle monitorHandle;

        /// <summary>
        /// Name from the last clicked row; after each refresh the grid row with this name is
        /// selected again.
        /// </summary>
        private string scannerNameSelected = string.Empty;

        /// <summary>
        /// State object for the registered wait, so the callback can unregister its own
        /// registration when _stop is signaled.
        /// </summary>
        internal class TaskInfo
        {
            public RegisteredWaitHandle handle = null;
        }

        //images
        private byte[] imgAvail;
        /// <summary>
        /// These icon bytes are loaded in Init; imgAvail, imgBusy and imgBusyByOther go into
        /// StatusImage, while the lock and unlock pairs go into LockButton and UnlockButton as
        /// chosen by CheckLockState.
        /// </summary>
        private byte[] imgBusy;
        private byte[] imgBusyByOther;
        private byte[] imgLock;
        private byte[] imgLockDisable;
        private byte[] imgUnlock;
        private byte[] imgUnlockDisable;

        /// <summary>
        /// Write-only: assigning any value, true or false, stops the monitor.
        /// </summary>
        public bool StopMonitoring 
        { 
            set 
            {
                StartStopEvrariaLasersDiscoveryMonitor(false); 
            }
        }

        /// <summary>
        /// Sync domain handle of the controller locked by this control, or 0 when there is none.
        /// Connect stores the result of GetSyncDomainAndConnect here, so a failed connect resets it
        /// to 0.
        /// </summary>
        public uint ScannerHandle { get; set; }

        //log events:
        public event LogEventHandler LogEvent;
        /// <summary>
        /// Windows service whose status Init checks before initializing the library.
        /// </summary>
        private string BonjourServiceName = "Bonjour Service";
        public event ConnectionStatusChangedHandler ConnectionStatusChanged;
        public event ScanControllerInfoHandler ScanControllerInfo;

        private object o = new object();

        //----------  Constructors ---------------------
        public ScanControllers()
        {
            // Applied after InitializeComponent because dgvScanners must already exist.
            // DoubleBuffered is a protected property, so reflection is used to turn it on and cut
            // the flicker from once-a-second row updates.
            InitializeComponent();
            typeof(DataGridView).InvokeMember("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic |
                                                                BindingFlags.SetProperty, null, dgvScanners,
                                                                new object[] { true });
        }
        //---------------------------------------------

        public bool Init()
        {
            try
            {
                // Only logs when the service is not running; initialization goes on either way. A
                // missing service or a failed status query throws, and the catch below logs that
                // as a warning.
                var ctl = new ServiceController(BonjourServiceName);
                var status = ctl.Status;
                
                if (status != ServiceControllerStatus.Running)
                {
                    FireLogEvent(this, new LogEventArgs(String.Format("Evraria scanners discovery service '{0}' is not running!", BonjourServiceName), EventsMsgType.Fatal));
                    FireLogEvent(this, new LogEventArgs(String.Format("Please restart '{0}' using 'Administrative tools'.\r\n", BonjourServiceName), EventsMsgType.Info));
                }
            }
            catch(Exception ex)
            {
                FireLogEvent(this, new LogEventArgs(String.Format("Error while checking Evraria scanners discovery service status {0} ...", ex.Message), EventsMsgType.Warning));
            }

            //Init laser library
            if (!InitLaserLIB())
            {
                // When library initialization fails, the table is not built, the grid stays
                // unbound and no monitor is started.
                return false;
            }

            // Clears the remembered row, so the first refresh selects nothing.
            scannerNameSelected = string.Empty;

            // ImageToByteArray returns null when an icon cannot be saved, so a failed conversion
            // leaves that icon slot null.
            imgAvail = ImageToByteArray(SyncDomainControl.Properties.Resources.Unlocked);
            imgBusy = ImageToByteArray(SyncDomainControl.Properties.Resources.Locked);
            imgBusyByOther = ImageToByteArray(SyncDomainControl.Properties.Resources.LockedByOther);
            imgLock = ImageToByteArray(SyncDomainControl.Properties.Resources.Lock);
            imgLockDisable = ImageToByteArray(SyncDomainControl.Properties.Resources.LockDisabled);
            imgUnlock = ImageToByteArray(SyncDomainControl.Properties.Resources.Unlock);
            imgUnlockDisable = ImageToByteArray(SyncDomainControl.Properties.Resources.UnlockDisabled);

            // Created only on the first Init, so calling Init again keeps the rows that are
            // already listed.
            if(Scanners_Table == null)
                Scanners_Table = CreateScannersTable();

            // Mono's grid makes no image column for a byte[] column, so the icon columns are added
            // (after Name, as the table has them).
            foreach (string imageColumn in new[] { "StatusImage", "LockButton", "UnlockButton" })
                if (dgvScanners.Columns[imageColumn] == null)
                    dgvScanners.Columns.Add(new DataGridViewImageColumn { Name = imageColumn, DataPropertyName = imageColumn });
            dgvScanners.DataSource = Scanners_Table;
            dgvScanners.Columns["Name"].DisplayIndex = 0;

            // Status text is kept for comparison only, because the StatusImage icon shows it; Info
            // is hidden because CellFormatting copies it into the Name cell tooltip.
            if (dgvScanners.Columns["Status"] != null)
            { 
                dgvScanners.Columns["Status"].Visible = false;
            }
            if (dgvScanners.Columns["StatusImage"] != null)
            { 
                dgvScanners.Columns["StatusImage"].HeaderText = "Status";
            }
            if (dgvScanners.Columns["UnlockButton"] != null)
            {
                dgvScanners.Columns["UnlockButton"].HeaderText = "Unlock";
            }
            if (dgvScanners.Columns["LockButton"] != null)
            {
                dgvScanners.Columns["LockButton"].HeaderText = "Lock";
            }
            if (dgvScanners.Columns["Info"] != null)
            {
                dgvScanners.Columns["Info"].Visible = false;
            }
                                      
            dgvScanners.RowsDefaultCellStyle.BackColor = Color.White;
            dgvScanners.AlternatingRowsDefaultCellStyle.BackColor = Color.WhiteSmoke;

            // Lock, unlock and info requests all come through this handler.
            dgvScanners.CellContentClick += new DataGridViewCellEventHandler(dgvScanners_CellContentClick);

            // Started last because the refresh delegate reads Scanners_Table and the grid, which
            // must already be set up.
            StartStopEvrariaLasersDiscoveryMonitor(true);
            dgvScanners.Focus();
            return true;
        }

        /// <summary>
        /// Stops the monitor first so that no refresh calls into the library after spk_close, and
        /// ignores exceptions from stopping. Returns true only when spk_close succeeds; a failure
        /// code shows an error box, and an exception shows its message and returns false.
        /// </summary>
        public bool Close()
        {
            bool bRc = false;

            try
            {
                StartStopEvrariaLasersDiscoveryMonitor(false);
            }
            catch
            {
            }

            try
            {
                ScanPackHelper.SPK_RC rc = ScanPackHelper.ScanPackLib.spk_close();
                if (rc != ScanPackHelper.SPK_RC.SUCCESS)
                {
                    Error("ScanPackLib.spk_close");
                    return false;
                }
                bRc = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return bRc;
        }

        public void FilterScanners(string filter)
        {
            // The bound grid shows DefaultView, so the filter applies at once. For example "ab"
            // becomes Name LIKE '%ab%'; a null or empty filter gives '%%', which matches every
            // name.
            Scanners_Table.DefaultView.RowFilter = string.Format("Name LIKE '%{0}%'", EscapeLikeValue(filter));
        }

        /// <summary>
        /// Wraps the LIKE wildcards and brackets in brackets so they match literally, and doubles
        /// single quotes so the text stays inside the quoted literal. For example a*b's becomes
        /// a[*]b''s.
        /// </summary>
        private static string EscapeLikeValue(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;

            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                if (c == '*' || c == '%' || c == '[' || c == ']')
                    sb.Append('[').Append(c).Append(']');
                else if (c == '\'')
                    sb.Append("''");
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }

        void dgvScanners_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // The monitor is stopped so that no refresh runs while the click's library calls are
            // in progress; it is started again at the end whatever the click did.
            StartStopEvrariaLasersDiscoveryMonitor(false);

            // Header clicks have a row index of -1 and do nothing besides restarting the monitor.
            if (e.RowIndex >= 0)
            {
                // Remembered for any column, so the next refresh reselects this row.
                scannerNameSelected = dgvScanners.Rows[e.RowIndex].Cells["Name"].Value.ToString();
                string columnName = dgvScanners.Columns[e.ColumnIndex].Name;

                if (columnName == "LockButton")
                {
                   // Only one controller can be locked at a time; a Lock click on any row is
                   // ignored while another lock is held.
                   if (DeviceLockedByMe == "")
                   {    //connect scanner
                       try 
                       {
                           Connect(scannerNameSelected);
                       }
                       catch (Exception ex)
                       {
                           FireLogEvent(this, new LogEventArgs("Exception getting scanner info... " + ex.Message, EventsMsgType.Warning));
                       }
                   }
                }
                else if (columnName == "UnlockButton")
                {
                    // Unlock acts only on the row this control locked; on other rows it does
                    // nothing.
                    if (DeviceLockedByMe == scannerNameSelected)
                    {
                        try
                        {
                            if (DisconnectAndCloseSyncDomain(scannerNameSelected))
                            {
                                // Listeners are told of the disconnect with an empty name, and the
                                // local lock is cleared only when every library step succeeded.
                                FireConnectionStatusChanged(this, new ConnectionStatusChangedArgs(false, ""));
                                DeviceLockedByMe = "";                                                                
                            }
                        }
                        catch (Exception ex)
                        {
                            FireLogEvent(this, new LogEventArgs("Exception disconnecting the scanner... " + ex.Message, EventsMsgType.Warning));
                        }
                    }
                }
                else if (columnName == "Name")
                {
                    string controllerName = dgvScanners.Rows[e.RowIndex].Cells["Name"].Value.ToString();                    
                    // Find searches by the Name primary key. Info becomes an empty string when the
                    // sync domain lookup fails, and CellFormatting then shows Info as the Name
                    // tooltip.
                    DataRow dr = Scanners_Table.Rows.Find(controllerName);
                    dr["Info"] = GetScanControllerInfo(controllerName, ref dr);
                }
                else
                {
                    //do nothing...                    
                }                
            }

            StartStopEvrariaLasersDiscoveryMonitor(true);
        }

        private void dgvScanners_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Status and StatusImage shrink to their displayed contents, while Name takes up the
            // remaining width.
            dgvScanners.Columns["Status"].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            dgvScanners.Columns["StatusImage"].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            dgvScanners.Columns["Name"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        /// <summary>
        /// Steps run in the order get handle, lock, unlock, close. The first failing step logs its
        /// code and returns false, and the later steps are not run. ScannerHandle keeps the fetched
        /// handle until the close succeeds, then it is 0 again.
        /// </summary>
        private bool DisconnectAndCloseSyncDomain(string _name)
        {
            UInt32 syncDomainHandle = 0;
            
            ScanPackHelper.SPK_RC rc=ScanPackHelper.ScanPackLib.spk_get_sync_domain(_name, ref syncDomainHandle);
            if (rc != ScanPackHelper.SPK_RC.SUCCESS)
            {
                FireLogEvent(this, new LogEventArgs(String.Format("Error aquiring sync domain... {0}", _name), EventsMsgType.Warning));
                FireLogEvent(this, new LogEventArgs(ScanPackFailedMessage(rc), EventsMsgType.Warning));
                return false;
            }
            ScannerHandle = syncDomainHandle;            

            rc = ScanPackHelper.ScanPackLib.spk_lock_sync_domain(ScannerHandle);
            if (rc != ScanPackHelper.SPK_RC.SUCCESS)
            {
                FireLogEvent(this, new LogEventArgs(String.Format("Error unlocking sync domain: {0}...", ScannerHandle), EventsMsgType.Warning));
                FireLogEvent(this, new LogEventArgs(ScanPackFailedMessage(rc), EventsMsgType.Warning));
                return false;
            }

            rc = ScanPackHelper.ScanPackLib.spk_unlock_sync_domain(ScannerHandle);
            if (rc != ScanPackHelper.SPK_RC.SUCCESS)
            {
                FireLogEvent(this, new LogEventArgs(String.Format("Error unlocking sync domain: {0}...", ScannerHandle), EventsMsgType.Warning));
                FireLogEvent(this, new LogEventArgs(ScanPackFailedMessage(rc), EventsMsgType.Warning));
                return false;
            }

            rc = ScanPackHelper.ScanPackLib.spk_close_sync_domain(ScannerHandle);
            if (rc != ScanPackHelper.SPK_RC.SUCCESS)
            {
                FireLogEvent(this, new LogEventArgs(String.Format("Error closing sync domain ..."), EventsMsgType.Warning));
                FireLogEvent(this, new LogEventArgs(ScanPackFailedMessage(rc), EventsMsgType.Warning));
                return false;
            }
            ScannerHandle = 0;

            FireLogEvent(this, new LogEventArgs(String.Format("Unlocked {0}", _name), EventsMsgType.Info));                              
            return true;
        }

        /// <summary>
        /// Returns the locked handle, or 0 when fetching or locking fails. ScannerHandle is stored
        /// before the lock attempt, so Connect's assignment of this return value puts it back to 0
        /// on failure.
        /// </summary>
        private uint GetSyncDomainAndConnect(string host_name)
        {
            UInt32 syncDomainHandle = 0;
            ScanPackHelper.SPK_RC rc = ScanPackHelper.ScanPackLib.spk_get_sync_domain(host_name, ref syncDomainHandle);
            if (rc != ScanPackHelper.SPK_RC.SUCCESS)
            {
                FireLogEvent(this, new LogEventArgs("Error getting sync domain handle...", EventsMsgType.Warning));
                FireLogEvent(this, new LogEventArgs(ScanPackFailedMessage(rc), EventsMsgType.Warning));
                return 0;
            }

            // A handle equal to the one already held counts as already connected: the method
            // returns at once with no lock call, log entry or event.
            if (ScannerHandle == syncDomainHandle)
                return ScannerHandle;

            ScannerHandle = syncDomainHandle;

            rc = ScanPackHelper.ScanPackLib.spk_lock_sync_domain(ScannerHandle);
            if (rc != ScanPackHelper.SPK_RC.SUCCESS)
            {
                FireLogEvent(this, new LogEventArgs(String.Format("Error locking sync domain {0} ...", host_name), EventsMsgType.Warning));
                FireLogEvent(this, new LogEventArgs(ScanPackFailedMessage(rc), EventsMsgType.Warning));
                return 0;
            }            

            FireLogEvent(this, new LogEventArgs(String.Format("Locked {0}", host_name), EventsMsgType.Title));                              
            scannerNameSelected = host_name;
            // Listeners learn the connected controller's name only after the lock has succeeded.
            FireConnectionStatusChanged(this, new ConnectionStatusChangedArgs(true, scannerNameSelected));
            return ScannerHandle;
        }

        /// <summary>
        /// Initializes the library at most once per control. A failure code or an exception is
        /// logged as Fatal and returns false, leaving LaserLibInitialized false so that a later
        /// call tries again.
        /// </summary>
        bool InitLaserLIB()
        {
            ScanPackHelper.SPK_RC ret = ScanPackHelper.SPK_RC.SUCCESS;

            try
            {

                if(!LaserLibInitialized)
                {
                    //init laser library
                    ret = ScanPackHelper.ScanPackLib.InitLaserLIB();
                    if (ret != ScanPackHelper.SPK_RC.SUCCESS)
                    {
                        FireLogEvent(this, new LogEventArgs(ScanPackFailedMessage(ret), EventsMsgType.Fatal));
                        return false;
                    }

                    LaserLibInitialized = true;
                }

            }
            catch (Exception ex)
            {
                FireLogEvent(this, new LogEventArgs(String.Format("Application generated an exception: '{0}", ex), EventsMsgType.Fatal));
                return false;
            }

            return true;
        }

        private string ScanPackFailedMessage(ScanPackHelper.SPK_RC rc)
        {
            // Formats the enum through its ToString, giving the member name, or the number when
            // the value has no named member.
            return String.Format("ScanPack failed with error code: {0}", rc);
        }

        #region  User methods

        /// <summary>
        /// Does not check DeviceLockedByMe itself; DeviceLockedByMe is set only when the returned
        /// handle is non-zero.
        /// </summary>
        public void Connect(string scannerName)
        {
            if ((ScannerHandle = GetSyncDomainAndConnect(scannerName)) == 0)
                FireLogEvent(this, new LogEventArgs("Connection failed", EventsMsgType.Warning));
            else
                DeviceLockedByMe = scannerName;
        }

        #endregion
        
        /// <summary>
        /// Each start registers a new repeating wait on _stop with a 1000 ms timeout, and it keeps
        /// firing until _stop is set. Stopping sets the event and unregisters the latest registration,
        /// so a start right after a stop leaves only the new one running.
        /// </summary>
        private void StartStopEvrariaLasersDiscoveryMonitor(bool start)
        {
            // A new TaskInfo is made on every call; only a start puts a registration handle into
            // it.
            TaskInfo ti = new TaskInfo();
            if (start)
            {
                // A previous stop leaves _stop set; without this reset the new wait would fire at
                // once as signaled and unregister itself.
                _stop.Reset();
                // executeOnlyOnce is false, so the callback repeats after every 1000 ms timeout
                // until the wait is unregistered.
                ti.handle = monitorHandle = ThreadPool.RegisterWaitForSingleObject(_stop, new WaitOrTimerCallback(EvrariaLasersDiscoveryMonitorCallback), ti, checkIpglasersConfigurationInterval, false);
            }
            else
            {                
                _stop.Set();
                // Unregister with null returns without waiting for a callback that is already
                // running.
                if (monitorHandle != null) monitorHandle.Unregister(null);
            }
        }

        /// <summary>
        /// Queries description, status, domain info and the last handle for the named controller
        /// without checking the return codes of those four calls. It then builds tab-separated
        /// multi-line text for the tooltip and raises ScanControllerInfo with the same values; it
        /// returns "" when the sync domain lookup fails.
        /// </summary>
        private string GetScanControllerInfo(string name, ref DataRow dr)
        {
            string info = "";
            uint scannerHandle=0;
            ScanPackHelper.SPK_RC ret;

            ret = ScanPackHelper.ScanPackLib.spk_get_sync_domain(name, ref scannerHandle);
            if (ret == ScanPackHelper.SPK_RC.SUCCESS)
            {
                var laserDescription = new ScanPackHelper.LaserDescription();
                ScanPackHelper.ScanPackLib.GetLaserDescription(scannerHandle, out laserDescription);

                var statusRecord = new ScanPackHelper.ScanPackLib.Laser_Status_Record();
                ScanPackHelper.ScanPackLib.GetLaserStatus(scannerHandle, ref statusRecord);

                var syncDomainInfo = new ScanPackHelper.ScanPackLib.SyncDomainInformation();                
                ScanPackHelper.ScanPackLib.spk_get_sync_domain_info(scannerHandle, ref syncDomainInfo);
               
                UInt32 lastHandle = 0;
                ScanPackHelper.ScanPackLib.spk_check_scanner(name, ref lastHandle);
                // X formats in upper-case hex, so 255 gives "0xFF".
                var jobHandleString = "0x" + lastHandle.ToString("X");

                info = String.Format("Model:\t\t{0}\nSerial:\t\t{1}\nMessage:\t{2}\nPower:\t\t{3}\nIP Address:\t{4}\nStatus Code:\t{5}", 
                    laserDescription.Model, 
                    laserDescription.SN, 
                    statusRecord.Message, 
                    statusRecord.Power, 
                    syncDomainInfo.m_LaserIpaddress,
                    jobHandleString);

                ScanControllerInfo newInfo = new ScanControllerInfo() 
                { 
                    Name = name, 
                    Model = laserDescription.Model,
                    SerialNo = laserDescription.SN,
                    Message = statusRecord.Message,
                    Power = statusRecord.Power,
                    IPAddress = syncDomainInfo.m_LaserIpaddress,
                    StatusCode = jobHandleString
                };

                FireScanControllerInfo(this, new ScanControllerInfoArgs(newInfo));
            }

            return info;
        }

        /// <summary>
        /// Sets the button icons for a row. FREE enables Lock and disables Unlock; LOCKED disables
        /// Lock and enables Unlock only when this control holds the lock. Any other status leaves
        /// both cells unchanged, and exceptions are ignored.
        /// </summary>
        void CheckLockState(DataRow dr, string name, ScanPackHelper.CONNECTION_STATUS connectionStatus)
        {
            try
            {
                switch (connectionStatus)
                {
                    case ScanPackHelper.CONNECTION_STATUS.FREE:
                        dr["LockButton"] = imgLock;
                        dr["UnlockButton"] = imgUnlockDisable;
                        break;
                    case ScanPackHelper.CONNECTION_STATUS.LOCKED:
                        dr["LockButton"] = imgLockDisable;
                        if (DeviceLockedByMe == name)
                            dr["UnlockButton"] = imgUnlock;
                        else
                            dr["UnlockButton"] = imgUnlockDisable;
                        break;
                }
            }
            catch (Exception)
            { 
            }
        }

        void EvrariaLasersDiscoveryMonitorCallback(object state, bool timedOut)
        {
            // Guards that skip the work once the control is disposed or has no window handle,
            // since BeginInvoke needs a handle.
            if (IsDisposed) return;
            if (Disposing) return;
            if (!IsHandleCreated) return;

            try
            {
                TaskInfo ti = (TaskInfo)state;
                // Signaled rather than timed out means a stop was requested, so the callback
                // unregisters the registration it belongs to.
                if (!timedOut)
                {
                    if (ti.handle != null)
                        ti.handle.Unregister(null);
                }

                if (timedOut)
                {
                    // The table is bound to the grid, so all changes to it are posted to the UI
                    // thread instead of being made on the pool thread.
                    BeginInvoke((MethodInvoker)delegate
                    {
                        try
                        {
                            //get scanner names
                            ScanPackHelper.SPK_RC rc;
							ScanPackHelper.ScanPackLib.SyncDomainNamesBag names;

                            names = new ScanPackHelper.ScanPackLib.SyncDomainNamesBag();
                            // Asks for at most 256 names; num_names receives the number actually
                            // returned, and only that many entries are read below.
                            UInt32 max_names = 256;
                            UInt32 num_names = 0;

                            rc = ScanPackHelper.ScanPackLib.spk_get_sync_domain_names(ref names, max_names, ref num_names);
                            if (rc != ScanPackHelper.SPK_RC.SUCCESS)
                            {
                                FireLogEvent(this, new LogEventArgs("Getting scanners list error:" + ScanPackFailedMessage(rc) , EventsMsgType.Warning));
                                return;
                            }
                            
                            //add new ....
                            for (int i = 0; i < num_names; i++)
                            {
                                string name = names.sdn[i].name;

                                //row for name already exist? => update;
                                DataRow dr = Scanners_Table.Rows.Find(name);                                
                                if (dr == null)
                                {
                                    DataRow nr = Scanners_Table.NewRow();
                                    nr["Name"] = name;
                                    // Any status other than FREE is stored as "locked"; the
                                    // lower-cased enum names give "free" or "locked".
                                    nr["Status"] = names.sdn[i].ConnectionStatus == (uint)ScanPackHelper.CONNECTION_STATUS.FREE ? ScanPackHelper.CONNECTION_STATUS.FREE.ToString().ToLower() : ScanPackHelper.CONNECTION_STATUS.LOCKED.ToString().ToLower();
                                    // Free shows imgAvail; otherwise imgBusy when this control
                                    // holds the lock, and imgBusyByOther when it does not.
                                    nr["StatusImage"] = names.sdn[i].ConnectionStatus == (uint)ScanPackHelper.CONNECTION_STATUS.FREE ? imgAvail : (names.sdn[i].name == DeviceLockedByMe) ? imgBusy : imgBusyByOther;
                                    Scanners_Table.Rows.Add(nr);
                                    // Commits the new row straight away, so the table keeps no
                                    // pending changes between refreshes.
                                    Scanners_Table.AcceptChanges();
                                    CheckLockState(nr, nr["Name"].ToString(), (ScanPackHelper.CONNECTION_STATUS)names.sdn[i].ConnectionStatus);
                                    Debug.WriteLine(name + ", " + ((ScanPackHelper.CONNECTION_STATUS)names.sdn[i].ConnectionStatus));
                                }
                                else
                                {
                                    Scanners_Table.AcceptChanges();

                                    string status = names.sdn[i].ConnectionStatus == (uint)ScanPackHelper.CONNECTION_STATUS.FREE ? ScanPackHelper.CONNECTION_STATUS.FREE.ToString().ToLower() : ScanPackHelper.CONNECTION_STATUS.LOCKED.ToString().ToLower();
                                    // Existing rows are rewritten only when their status text
                                    // changes, so unchanged rows are left alone on each tick.
                                    if (dr["Status"].ToString().ToLower() != status)
                                    {
                                        dr["Status"] = status;
                                        dr["StatusImage"] = names.sdn[i].ConnectionStatus == (uint)ScanPackHelper.CONNECTION_STATUS.FREE ? imgAvail : (names.sdn[i].name == DeviceLockedByMe) ? imgBusy : imgBusyByOther;
                                        Scanners_Table.AcceptChanges();
                                        CheckLockState(dr, dr["Name"].ToString(), (ScanPackHelper.CONNECTION_STATUS)names.sdn[i].ConnectionStatus);
                                        Debug.WriteLine(name + ", " + ((ScanPackHelper.CONNECTION_STATUS)names.sdn[i].ConnectionStatus));
                                    }
                                }
                            }

                            Scanners_Table.AcceptChanges();

                            //remove ...
                            List<DataRow> toRemove = new List<DataRow>();
                            // Rows are first collected and then removed, because removing from
                            // Rows while enumerating it throws.
                            foreach(DataRow dr in Scanners_Table.Rows)
                            {
                                // A row is queued for removal when the lookup in names.sdn yields
                                // a null or empty name for it.
                                string scanner_name = names.sdn.FirstOrDefault(p => p.name == dr["Name"].ToString()).name;
                                if (String.IsNullOrEmpty(scanner_name))
                                {
                                    toRemove.Add(dr);
                                }
                            }
                            toRemove.ForEach(aToRemove =>
                            {
                                // If the vanished controller was the one this station locked, the
                                // local lock is cleared. No library call is made and no
                                // ConnectionStatusChanged event is fired.
                                if (aToRemove["Name"].ToString() == DeviceLockedByMe)
                                {
                                    //internal disconnect...
                                    DeviceLockedByMe = "";
                                }
                                Scanners_Table.Rows.Remove(aToRemove);
                                Scanners_Table.AcceptChanges();
                            });

                            // The refresh can add and remove rows, so the remembered controller's
                            // row is looked up by name and selected again.
                            if (!String.IsNullOrEmpty(scannerNameSelected))
                            {
                                IEnumerable<DataGridViewRow> selectedRow = from r in dgvScanners.Rows.Cast<DataGridViewRow>()
                                                                           where r.Cells["Name"].Value.ToString().Equals(scannerNameSelected)
                                                                           select r;
                                if (selectedRow.Count() > 0)
                                    selectedRow.First().Selected = true;
                            }
                        }
                        catch(ObjectDisposedException)
                        { //do nothing...
                        }
                        catch(Exception ex)
                        {
                            // Other errors are logged as warnings; the repeating wait stays
                            // registered, so the next tick tries again.
                            FireLogEvent(this, new LogEventArgs(String.Format("Error during datasource monitoring: {0}", ex.Message), EventsMsgType.Warning));
                        }
                        finally
                        { 
                        }
                    });
                }
            }
            catch (ObjectDisposedException)
            {
                //do nothing...
            }
            catch (ConstraintException)
            { 
             //do nothing...  
            }
        }

        //-----datatable-----
        private DataTable CreateScannersTable()
        {
            // Name is the primary key, so Rows.Find works and adding a duplicate name throws a
            // ConstraintException. The default view sorts by name. Any failure returns null.
            try
            {
                DataTable table = new DataTable();
                table.Columns.Add("Name", typeof(String));
                table.Columns.Add("Status", typeof(String));
                table.Columns.Add("Info", typeof(String));
                // The grid shows these byte[] columns through image columns (added in Init), which
                // is why the icons are stored as bytes.
                table.Columns.Add("StatusImage", typeof(byte[]));
                table.Columns.Add("LockButton", typeof(byte[]));
                table.Columns.Add("UnlockButton", typeof(byte[]));
                table.DefaultView.Sort = "Name ASC";
                table.PrimaryKey = new DataColumn[] { table.Columns["Name"] };
                return table;
            }
            catch
            {
                return null;
            }
        }

        //---------events handling/firing -----
        private void FireLogEvent(object source, LogEventArgs e)
        {
            // Handlers run synchronously on the caller's thread, which is the UI thread for calls
            // made from the refresh delegate and click handler. Nothing is raised when there are
            // no subscribers.
            if (LogEvent != null)
                LogEvent(source, e);
        }

        private void FireConnectionStatusChanged(object source, ConnectionStatusChangedArgs e) 
        {
            if (ConnectionStatusChanged != null)
                ConnectionStatusChanged(source, e);
        }

        private void FireScanControllerInfo(object source, ScanControllerInfoArgs e)
        {
            if (ScanControllerInfo != null)
                ScanControllerInfo(source, e);
        }

        //---------------------------------------
        private byte[] ImageToByteArray(Icon icon)
        {
            // Icon.Save writes icon-format bytes into the stream; any failure yields null.
            try
            {
                using (var ms = new System.IO.MemoryStream())
                {
                    icon.Save(ms);
                    return ms.ToArray();
                }
            }
            catch
            {
                return null;
            }
        }

        private void Error(string message)
        {
            // Shows a modal box, so the calling code waits until the user closes it.
            MessageBox.Show(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        void dgvScanners_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // DBNull in an unset Info cell is not null and turns into an empty tooltip; once Info
            // holds text, the Name cell shows it on hover.
            if (dgvScanners.Rows[e.RowIndex].Cells["Info"].Value != null)
                dgvScanners.Rows[e.RowIndex].Cells["Name"].ToolTipText = dgvScanners.Rows[e.RowIndex].Cells["Info"].Value.ToString();
        }
        void dgvScanners_CellStateChanged(object sender, DataGridViewCellStateChangedEventArgs e)
        {
            // Every state change deselects the affected cell, so clicks do not leave a highlighted
            // cell behind.
            e.Cell.Selected = false;
        }
    }

//---------- EventArgs -------------
    public class ConnectionStatusChangedArgs : EventArgs
    {
        /// <summary>
        /// Connected is true together with the controller name after a lock, and false with ""
        /// after an unlock; values are read back through the getter methods.
        /// </summary>
        private bool Connected;
        private string LastConnected;

        public ConnectionStatusChangedArgs(bool connected, string lastConnected)
        {
            Connected = connected;            
            LastConnected = lastConnected;
        }

        public bool GetConnected() { return Connected; }

        public string GetLastConnected() { return LastConnected; }
    }
    
    /// <summary>
    /// Wraps the ScanControllerInfo built by GetScanControllerInfo; the default instance is
    /// replaced by the constructor argument.
    /// </summary>
    public class ScanControllerInfoArgs : EventArgs
    {
        private ScanControllerInfo info = new ScanControllerInfo();
        public ScanControllerInfoArgs(ScanControllerInfo _info){ info = _info; }

        public ScanControllerInfo GetScanControllerInfo() { return info; }
    }
    
    /// <summary>
    /// Carries the log text and its severity for LogEvent subscribers.
    /// </summary>
    public class LogEventArgs : EventArgs
    {
        private string LogText;
        private EventsMsgType MessageType;

        public LogEventArgs(string msg, EventsMsgType msgType)
        {
            LogText = msg; 
            MessageType = msgType;
        }

        public string GetLogText() { return LogText; }

        public EventsMsgType GetMessageType() { return MessageType; }
    }
}
