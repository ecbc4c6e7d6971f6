/*
 * Fades the form in when it is created and fades it out before it closes. A single timer drives
 * both directions through a shared opacity level that each tick moves by 0.1, and a flag picks the
 * direction; a close request is cancelled and turned into a fade-out until the level reaches zero.
 */
using System;
using System.Windows.Forms;

namespace JalvaTor.Helpers.UIControls
{
    public partial class EVRARIAForm : Form
    {
        double FadeInEffect;
        bool FadeIn;
        bool Closeable;
        public EVRARIAForm()
        {
            InitializeComponent();
            FadeIn_FadeOut.Enabled = true;
            FadeIn = true;
            this.Opacity = 0;
        }
        private void EVRARIAForm_Load(object sender, EventArgs e)
        {

        }

        private void EVRARIAForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!Closeable)
            {
                // The first close request is cancelled and reversed into a fade-out, which closes
                // the form later.
                e.Cancel = true;
                FadeIn = false;
                FadeIn_FadeOut.Enabled = true;
            }
        }

        private void FadeIn_FadeOut_Tick(object sender, EventArgs e)
        {
            if (FadeIn)
            {
                FadeInEffect += .10;
                DoFadeIn();
            }
            else
            {
                FadeInEffect -= .10;
                DoFadeOut();
            }
        }

        void DoFadeOut()
        {
            if (FadeInEffect <= 1.1 & FadeInEffect > 0)
            {
                this.Opacity = FadeInEffect;
                this.Refresh();
            }
            else if (FadeInEffect <= 0)
            {
                // Set before Close so the resulting FormClosing event is not cancelled again.
                Closeable=true;
                this.Close();
            }
        }

        void DoFadeIn()
        {
            if (FadeInEffect <= 1.1)
            {
                this.Opacity = FadeInEffect;
                this.Refresh();
            }
            else
                FadeIn_FadeOut.Enabled = false;
        }
    }
}
