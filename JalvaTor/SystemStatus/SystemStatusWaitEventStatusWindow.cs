/*
 * Turns a 32-bit wait event word into on/off states for the LED indicators built by
 * InitializeComponent, one bit per LED. Update reassigns every LED on each call, so no state
 * carries over between calls.
 */
using System.Windows.Forms;
using DigitalRune.Windows.Docking;

namespace JalvaTor.SystemStatus
{
    /// <summary>
    /// A tool window that shows the state of each wait event bit as an LED indicator
    /// </summary>
    public partial class SystemStatusWaitEventStatusWindow : ToolWindow
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public SystemStatusWaitEventStatusWindow()
        {
            // Must run before Update, which reads the LED fields this creates.
            InitializeComponent();
        }


        /// <summary>
        /// Bits 6, 7, 10-15, 23 and 27-31 have no LED and are ignored. For example, 0x01000101
        /// lights Move Done A (bit 24), GPI0 (bit 8) and XY Position (bit 0).
        /// </summary>
        public void Update(uint bits)
        {
            // I/O Points
            ledBulbMoveDoneC.On = ((bits & (1u << 26)) != 0u);
            ledBulbMoveDoneB.On = ((bits & (1u << 25)) != 0u);
            ledBulbMoveDoneA.On = ((bits & (1u << 24)) != 0u);
            // The designer hides the ENC Reset LEDs, as well as Coordination Done, Power OK, Timer
            // and XY Position. Their On state is still set here while they are hidden.
            ledBulbENCResetC.On = ((bits & (1u << 22)) != 0u);
            ledBulbENCResetB.On = ((bits & (1u << 21)) != 0u);
            ledBulbENCResetA.On = ((bits & (1u << 20)) != 0u);
            ledBulbCoordinationDone.On = ((bits & (1u << 19)) != 0u);
            ledBulbInViewZ.On = ((bits & (1u << 18)) != 0u);
            ledBulbInViewY.On = ((bits & (1u << 17)) != 0u);
            ledBulbInViewX.On = ((bits & (1u << 16)) != 0u);
            ledBulbGPI1.On = ((bits & (1u << 9)) != 0u);
            ledBulbGPI0.On = ((bits & (1u << 8)) != 0u);          
            ledBulbInterlockOK.On = ((bits & (1u << 5)) != 0u);
            ledBulbPowerOK.On = ((bits & (1u << 4)) != 0u);          
            ledBulbStop.On = ((bits & (1u << 3)) != 0u);
            ledBulbStart.On = ((bits & (1u << 2)) != 0u);
            ledBulbTimer.On = ((bits & (1u << 1)) != 0u);
            ledBulbXYPosition.On = ((bits & (1u << 0)) != 0u);
        }
    }
}
