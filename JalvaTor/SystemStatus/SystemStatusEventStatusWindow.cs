/*
 * Shows a dockable tool window whose LED bulbs mirror single bits of a 32-bit event status word
 * passed to Update; each call resets all eighteen bulbs from that word alone.
 */
using System.Windows.Forms;

namespace JalvaTor.SystemStatus
{
    public partial class SystemStatusEventStatusWindow : DigitalRune.Windows.Docking.ToolWindow
    {
        public SystemStatusEventStatusWindow()
        {
            // Must run before any Update call, since Update dereferences the bulb fields created
            // here.
            InitializeComponent();
        }

        /// <summary>
        /// Bits 6-7, 10-15, 23 and 27-31 have no bulb and are ignored; for example, 0x01000011
        /// lights Move Done A (bit 24), Power OK (bit 4) and XY Position (bit 0).
        /// </summary>
        public void Update(uint bits)
        {
            // These hex masks are bits 26, 25 and 24.
            ledBulbMoveDoneC.On = (bits & (0x4000000)) > 0 ? true : false;
            ledBulbMoveDoneB.On = (bits & (0x2000000)) > 0 ? true : false;
            ledBulbMoveDoneA.On = (bits & (0x1000000)) > 0 ? true : false;

            // Bits 22 to 20; these bulbs are hidden but still track their bits.
            ledBulbENCResetC.On = (bits & (0X400000)) > 0 ? true : false;
            ledBulbENCResetB.On = (bits & (0X200000)) > 0 ? true : false;
            ledBulbENCResetA.On = (bits & (0X100000)) > 0 ? true : false;

            ledBulbCoordinationDone.On = (bits & (1 << 19)) > 0 ? true : false;
                
            ledBulbInViewZ.On = (bits & (1 << 18)) > 0 ? true : false;
            ledBulbInViewY.On = (bits & (1 << 17)) > 0 ? true : false;
            ledBulbInViewX.On = (bits & (1 << 16)) > 0 ? true : false;

            ledBulbGPI1.On = (bits & (1 << 9)) > 0 ? true : false;
            ledBulbGPI0.On = (bits & (1 << 8)) > 0 ? true : false;

            ledBulbInterlockOK.On = (bits & (1 << 5)) > 0 ? true : false;
            ledBulbPowerOK.On = (bits & (1 << 4)) > 0 ? true : false;

            ledBulbStop.On = (bits & (1 << 3)) > 0 ? true : false;

            ledBulbStart.On = (bits & (1 << 2)) > 0 ? true : false;
            ledBulbTimer.On = (bits & (1 << 1)) > 0 ? true : false;
            ledBulbXYPosition.On = (bits & (1 << 0)) > 0 ? true : false;
        }
    }
}
