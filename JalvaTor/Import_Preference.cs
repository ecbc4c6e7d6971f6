/*
 * Lets the user adjust an imported block reference in place: checking move-to-centre shifts it so
 * its bounding box centre lands on the origin, and checking size-to-fit scales it in X and Y to
 * the welding surface span, with or without keeping the aspect ratio. Each toggle transforms the
 * block reference at once and redraws the viewport, while unchecking applies the inverse kept in
 * the two vector fields, which both handlers update.
 */
using System;
using System.Windows.Forms;
using DigitalRune.Windows.Docking;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Eyeshot;

namespace JalvaTor
{
    public partial class Import_Preference : Form
    {
        private BlockReference blockReference;
        private ViewportLayout viewportLayout;
        /// <summary>
        /// Holds the translation last applied by move-to-centre so that unchecking can reverse it.
        /// </summary>
        private Vector3D moveToCenterVector = new Vector3D();
        /// <summary>
        /// Holds the scale factors last applied, or their reciprocals after size-to-fit is
        /// unchecked.
        /// </summary>
        private Vector3D sizeToFitVector = new Vector3D();
        private ScanPackHelper.UserUnits jobUnit = ScanPackHelper.UserUnits.mm;

        private EVRARIAWeldConfig.WeldingSurfaceClass WeldingSurface;

        public Import_Preference(devDept.Eyeshot.ViewportLayout vp, devDept.Eyeshot.Entities.BlockReference br, ScanPackHelper.UserUnits unit, EVRARIAWeldConfig.WeldingSurfaceClass weldingSurface)
        {
            viewportLayout = vp;
            blockReference = br;
            jobUnit = unit;
            InitializeComponent();
            JalvaTor.Helpers.ResourceLib.RegisterLocalizableForm(this);
            WeldingSurface = weldingSurface;
        }

        private void checkBoxCloseOpenEnds_CheckedChanged(object sender, EventArgs e)
        {
            MessageBox.Show("Not Supported!");
        }

        private void checkBoxDeleteDuplicates_CheckedChanged(object sender, EventArgs e)
        {
            MessageBox.Show("Not Supported!");
        }

        private void checkBoxShrinkToFit_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void checkBoxMoveToCenter_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Only closes the form; every transformation was already applied to the block
            // reference when its box was toggled.
            this.Close();
        }

        private void buttonDeleteDuplicates_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Not Supported!");
        }

        private void buttonCloseOpenEnds_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Not Supported!");
        }

        private void checkBoxMoveToTheCEnter_CheckedChanged(object sender, EventArgs e)
        {
            Transformation transformation = new Transformation();

            if (checkBoxMoveToTheCEnter.Checked == true)
            {
                // The shift is minus the box centre (min plus half the size): BoxMin.X 10 and
                // BoxSize.X 40 give -20 - 10 = -30, moving the centre at 30 to 0. It is computed
                // from the current box each time, so re-checking does not depend on the stored
                // vector.
                moveToCenterVector = new Vector3D(
                    -blockReference.BoxSize.X / 2 - blockReference.BoxMin.X, 
                    -blockReference.BoxSize.Y / 2 - blockReference.BoxMin.Y, 
                    -blockReference.BoxSize.Z / 2 - blockReference.BoxMin.Z);
                transformation.Translation(moveToCenterVector);
                blockReference.TransformBy(transformation);
            }
            else if(checkBoxMoveToTheCEnter.Checked == false)
            {
                // Undo negates the stored shift in place, so it reverses the one applied by the
                // previous check, as size-to-fit has scaled it since.
                moveToCenterVector.Negate();
                transformation.Translation(moveToCenterVector);
                blockReference.TransformBy(transformation);
            }
            
            // Regenerates the entities after the transform, then redraws the viewport.
            this.viewportLayout.Entities.Regen();
            this.viewportLayout.Refresh();
        }

        private void checkBoxSizeToFit_CheckedChanged(object sender, EventArgs e)
        {
            Transformation transformation = new Transformation();

            if (checkBoxSizeToFit.Checked == true)
            {
                // The four welding-surface limits are run through DimensionConverter with mm and
                // the job unit before being compared with the box size.
                float xStart = (float)JalvaTor.Units.DimensionConverter.ConvertDimension(ScanPackHelper.UserUnits.mm, WeldingSurface.XStart, jobUnit);
                float xEnd = (float)JalvaTor.Units.DimensionConverter.ConvertDimension(ScanPackHelper.UserUnits.mm, WeldingSurface.XEnd, jobUnit);
                float yStart = (float)JalvaTor.Units.DimensionConverter.ConvertDimension(ScanPackHelper.UserUnits.mm, WeldingSurface.YStart, jobUnit);
                float yEnd = (float)JalvaTor.Units.DimensionConverter.ConvertDimension(ScanPackHelper.UserUnits.mm, WeldingSurface.YEnd, jobUnit);
                // Abs keeps the span positive whichever limit is larger.
                float weldWidth = Math.Abs(xEnd - xStart);
                float weldHeight = Math.Abs(yEnd - yStart);

                if (checkBoxAspectRatio.Checked == true)
                {
                    // The smaller factor makes the box fit both spans: a 200 by 100 surface and a
                    // 400 by 100 box give 0.5 and 1, so 0.5 is used for both and the box becomes
                    // 200 by 50. Z keeps factor 1.
                    double ratio = Math.Min(weldWidth/ blockReference.BoxSize.X, weldHeight/blockReference.BoxSize.Y);

                    sizeToFitVector = new Vector3D(ratio, ratio, 1.0000);
                }
                else
                {
                    // Each axis gets its own factor, so the box matches the span exactly and may
                    // be distorted.
                    sizeToFitVector = new Vector3D(weldWidth / blockReference.BoxSize.X, weldHeight / blockReference.BoxSize.Y, 1.0);
                }
                transformation.Scale(sizeToFitVector);
                blockReference.TransformBy(transformation);
            }
            else if (checkBoxSizeToFit.Checked == false)
            {
                // Reciprocals undo the last scale, so 0.5 becomes 2. The field then holds these
                // reciprocals, which are also applied to the stored shift below.
                sizeToFitVector = new Vector3D(1.0/sizeToFitVector.X, 1.0/sizeToFitVector.Y, 1.0/sizeToFitVector.Z);
                transformation.Scale(sizeToFitVector);
                blockReference.TransformBy(transformation);
            }
            // The scaling about the origin scales the applied move-to-centre shift as well.
            moveToCenterVector = new Vector3D(moveToCenterVector.X * sizeToFitVector.X, moveToCenterVector.Y * sizeToFitVector.Y, moveToCenterVector.Z * sizeToFitVector.Z);
            this.viewportLayout.Entities.Regen();
            this.viewportLayout.Refresh();
        }
    }
}
