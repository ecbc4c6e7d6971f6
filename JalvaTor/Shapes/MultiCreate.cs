/*
 * Shows a modal dialog for a grid: row and column counts, row and column spacing, and an X/Y/Z
 * start point. The properties keep no fields of their own. Each one reads or writes the text of
 * one labelled box, parsing on get and formatting on set. A caller can set values before
 * ShowDialog, then read them after it returns OK. Each read parses again, so reads are best
 * wrapped once in a try block.
 */
using System.Drawing;
using System.Windows.Forms;

namespace JalvaTor.Shapes
{
    /// <summary>
    /// Dialog that holds the grid inputs as text. Create only sets DialogResult, so nothing is
    /// checked before it closes, and bad input shows up only when a caller reads a property. With
    /// the control box hidden, only Create, Cancel, Enter or Escape close it.
    /// </summary>
    public class MultiCreate : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Each labelled box backs exactly one property below, and each is created in
        /// InitializeComponent.
        /// </summary>
        JalvaTor.Helpers.UIControls.TextBoxWithLabel textBoxWithLabelRows;
        JalvaTor.Helpers.UIControls.TextBoxWithLabel textBoxWithLabelColumns;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        JalvaTor.Helpers.UIControls.TextBoxWithLabel textBoxWithLabelColumnDistance;
        JalvaTor.Helpers.UIControls.TextBoxWithLabel textBoxWithLabelRowDistance;
        private System.Windows.Forms.GroupBox groupBoxStartAt;
        /// <summary>
        /// These three are children of groupBoxStartAt, so their locations are relative to that
        /// box.
        /// </summary>
        JalvaTor.Helpers.UIControls.TextBoxWithLabel textBoxWithLabelStartAtZ;
        JalvaTor.Helpers.UIControls.TextBoxWithLabel textBoxWithLabelStartAtY;
        JalvaTor.Helpers.UIControls.TextBoxWithLabel textBoxWithLabelStartAtX;

        public int Rows
        {
            get
            {
                // The text is parsed on every read. Empty or non-numeric text throws
                // FormatException, and zero or negative counts come back as typed.
                return int.Parse(textBoxWithLabelRows.TextBox);
            }
            set
            {
                // The new text shows at once, so a value set before showing is what the user
                // starts editing.
                textBoxWithLabelRows.TextBox = value.ToString();
            }
        }

        public int Columns
        {
            get
            {
                // The default integer style rejects text such as "5.0" with FormatException. Text
                // past int range, such as "3000000000", throws OverflowException.
                return int.Parse(textBoxWithLabelColumns.TextBox);
            }
            set
            {
                textBoxWithLabelColumns.TextBox = value.ToString();
            }
        }

        public float RowDistance
        {
            get
            {
                // Parsing here and ToString in the setters both use the current culture. Text a
                // setter writes therefore has the separators this getter expects, and typed text
                // such as "10.0" is read with that culture's separators. The designer's defaults
                // are whole numbers, which read the same in every culture.
                return float.Parse(textBoxWithLabelRowDistance.TextBox);
            }
            set
            {
                textBoxWithLabelRowDistance.TextBox = value.ToString();
            }
        }

        public float ColumnDistance
        {
            get
            {
                return float.Parse(textBoxWithLabelColumnDistance.TextBox);
            }
            set
            {
                textBoxWithLabelColumnDistance.TextBox = value.ToString();
            }
        }

        public float StartAtX
        {
            get
            {
                // The default float style accepts a sign, decimals, exponents and thousands
                // separators. With a culture using commas for thousands, "-1,000" reads as -1000.
                return float.Parse(textBoxWithLabelStartAtX.TextBox);
            }
            set
            {
                textBoxWithLabelStartAtX.TextBox = value.ToString();
            }
        }

        public float StartAtY
        {
            get
            {
                return float.Parse(textBoxWithLabelStartAtY.TextBox);
            }
            set
            {
                // No range check is made, so any parsable coordinate, including negatives, is kept
                // as typed.
                textBoxWithLabelStartAtY.TextBox = value.ToString();
            }
        }

        public float StartAtZ
        {
            get
            {
                return float.Parse(textBoxWithLabelStartAtZ.TextBox);
            }
            set
            {
                textBoxWithLabelStartAtZ.TextBox = value.ToString();
            }
        }

        /// <summary>
        /// InitializeComponent must run before any property is used, because every property
        /// dereferences a field assigned there.
        /// </summary>
        public MultiCreate()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // When called from a finalizer, disposing is false and managed objects are left alone.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base call disposes the child controls and the window handle in both cases.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            textBoxWithLabelRows = new Helpers.UIControls.TextBoxWithLabel();
            textBoxWithLabelColumns = new Helpers.UIControls.TextBoxWithLabel();
            buttonOK = new System.Windows.Forms.Button();
            buttonCancel = new System.Windows.Forms.Button();
            textBoxWithLabelColumnDistance = new Helpers.UIControls.TextBoxWithLabel();
            textBoxWithLabelRowDistance = new Helpers.UIControls.TextBoxWithLabel();
            groupBoxStartAt = new System.Windows.Forms.GroupBox();
            textBoxWithLabelStartAtZ = new JalvaTor.Helpers.UIControls.TextBoxWithLabel();
            textBoxWithLabelStartAtY = new JalvaTor.Helpers.UIControls.TextBoxWithLabel();
            textBoxWithLabelStartAtX = new JalvaTor.Helpers.UIControls.TextBoxWithLabel();
            groupBoxStartAt.SuspendLayout();
            SuspendLayout();
            // 
            // textBoxWithLabelRows
            // 
            textBoxWithLabelRows.BackColor = System.Drawing.Color.Transparent;
            textBoxWithLabelRows.Label = "Rows";
            textBoxWithLabelRows.Location = new System.Drawing.Point(13, 15);
            textBoxWithLabelRows.Margin = new System.Windows.Forms.Padding(5);
            textBoxWithLabelRows.Name = "textBoxWithLabelRows";
            textBoxWithLabelRows.ReadOnly = false;
            textBoxWithLabelRows.Size = new System.Drawing.Size(168, 27);
            textBoxWithLabelRows.TabIndex = 0;
            textBoxWithLabelRows.TextBox = "5";
            textBoxWithLabelRows.TextBoxBackColor = System.Drawing.Color.White;
            textBoxWithLabelRows.TextBoxBorder = System.Windows.Forms.BorderStyle.None;
            textBoxWithLabelRows.TextBoxPercentage = 20F;
            // 
            // textBoxWithLabelColumns
            // 
            textBoxWithLabelColumns.BackColor = System.Drawing.Color.Transparent;
            textBoxWithLabelColumns.Label = "Columns";
            textBoxWithLabelColumns.Location = new System.Drawing.Point(13, 84);
            textBoxWithLabelColumns.Margin = new System.Windows.Forms.Padding(5);
            textBoxWithLabelColumns.Name = "textBoxWithLabelColumns";
            textBoxWithLabelColumns.ReadOnly = false;
            textBoxWithLabelColumns.Size = new System.Drawing.Size(168, 27);
            textBoxWithLabelColumns.TabIndex = 1;
            textBoxWithLabelColumns.TextBox = "5";
            textBoxWithLabelColumns.TextBoxBackColor = System.Drawing.Color.White;
            textBoxWithLabelColumns.TextBoxBorder = System.Windows.Forms.BorderStyle.None;
            textBoxWithLabelColumns.TextBoxPercentage = 20F;
            // 
            // buttonOK
            // 
            buttonOK.BackColor = System.Drawing.Color.Gold;
            buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            buttonOK.Location = new System.Drawing.Point(39, 169);
            buttonOK.Margin = new System.Windows.Forms.Padding(4);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new System.Drawing.Size(100, 28);
            buttonOK.TabIndex = 2;
            buttonOK.Text = "Create";
            buttonOK.UseVisualStyleBackColor = false;
            // 
            // buttonCancel
            // 
            buttonCancel.BackColor = System.Drawing.Color.Gold;
            buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            buttonCancel.Location = new System.Drawing.Point(167, 169);
            buttonCancel.Margin = new System.Windows.Forms.Padding(4);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new System.Drawing.Size(100, 28);
            buttonCancel.TabIndex = 3;
            buttonCancel.Text = "Cancel";
            buttonCancel.UseVisualStyleBackColor = false;
            // 
            // textBoxWithLabelColumnDistance
            // 
            textBoxWithLabelColumnDistance.BackColor = System.Drawing.Color.Transparent;
            textBoxWithLabelColumnDistance.Label = "Column Distance";
            textBoxWithLabelColumnDistance.Location = new System.Drawing.Point(13, 118);
            textBoxWithLabelColumnDistance.Margin = new System.Windows.Forms.Padding(5);
            textBoxWithLabelColumnDistance.Name = "textBoxWithLabelColumnDistance";
            textBoxWithLabelColumnDistance.ReadOnly = false;
            textBoxWithLabelColumnDistance.Size = new System.Drawing.Size(168, 27);
            textBoxWithLabelColumnDistance.TabIndex = 5;
            textBoxWithLabelColumnDistance.TextBox = "10";
            textBoxWithLabelColumnDistance.TextBoxBackColor = System.Drawing.Color.White;
            textBoxWithLabelColumnDistance.TextBoxBorder = System.Windows.Forms.BorderStyle.None;
            textBoxWithLabelColumnDistance.TextBoxPercentage = 20F;
            // 
            // textBoxWithLabelRowDistance
            // 
            textBoxWithLabelRowDistance.BackColor = System.Drawing.Color.Transparent;
            textBoxWithLabelRowDistance.Label = "Row Distance";
            textBoxWithLabelRowDistance.Location = new System.Drawing.Point(13, 49);
            textBoxWithLabelRowDistance.Margin = new System.Windows.Forms.Padding(5);
            textBoxWithLabelRowDistance.Name = "textBoxWithLabelRowDistance";
            textBoxWithLabelRowDistance.ReadOnly = false;
            textBoxWithLabelRowDistance.Size = new System.Drawing.Size(168, 27);
            textBoxWithLabelRowDistance.TabIndex = 4;
            textBoxWithLabelRowDistance.TextBox = "10";
            textBoxWithLabelRowDistance.TextBoxBackColor = System.Drawing.Color.White;
            textBoxWithLabelRowDistance.TextBoxBorder = System.Windows.Forms.BorderStyle.None;
            textBoxWithLabelRowDistance.TextBoxPercentage = 20F;
            // 
            // groupBoxStartAt
            // 
            groupBoxStartAt.Controls.Add(textBoxWithLabelStartAtZ);
            groupBoxStartAt.Controls.Add(textBoxWithLabelStartAtY);
            groupBoxStartAt.Controls.Add(textBoxWithLabelStartAtX);
            groupBoxStartAt.Location = new System.Drawing.Point(189, 15);
            groupBoxStartAt.Margin = new System.Windows.Forms.Padding(4);
            groupBoxStartAt.Name = "groupBoxStartAt";
            groupBoxStartAt.Padding = new System.Windows.Forms.Padding(4);
            groupBoxStartAt.Size = new System.Drawing.Size(93, 130);
            groupBoxStartAt.TabIndex = 6;
            groupBoxStartAt.TabStop = false;
            groupBoxStartAt.Text = "Start At";
            // 
            // textBoxWithLabelStartAtZ
            // 
            textBoxWithLabelStartAtZ.BackColor = System.Drawing.Color.Transparent;
            textBoxWithLabelStartAtZ.Label = "Z";
            textBoxWithLabelStartAtZ.Location = new System.Drawing.Point(8, 92);
            textBoxWithLabelStartAtZ.Margin = new System.Windows.Forms.Padding(5);
            textBoxWithLabelStartAtZ.Name = "textBoxWithLabelStartAtZ";
            textBoxWithLabelStartAtZ.ReadOnly = false;
            textBoxWithLabelStartAtZ.Size = new System.Drawing.Size(69, 27);
            textBoxWithLabelStartAtZ.TabIndex = 3;
            textBoxWithLabelStartAtZ.TextBox = "0";
            textBoxWithLabelStartAtZ.TextBoxBackColor = System.Drawing.Color.White;
            textBoxWithLabelStartAtZ.TextBoxBorder = System.Windows.Forms.BorderStyle.None;
            textBoxWithLabelStartAtZ.TextBoxPercentage = 90F;
            // 
            // textBoxWithLabelStartAtY
            // 
            textBoxWithLabelStartAtY.BackColor = System.Drawing.Color.Transparent;
            textBoxWithLabelStartAtY.Label = "Y";
            textBoxWithLabelStartAtY.Location = new System.Drawing.Point(8, 58);
            textBoxWithLabelStartAtY.Margin = new System.Windows.Forms.Padding(5);
            textBoxWithLabelStartAtY.Name = "textBoxWithLabelStartAtY";
            textBoxWithLabelStartAtY.ReadOnly = false;
            textBoxWithLabelStartAtY.Size = new System.Drawing.Size(69, 27);
            textBoxWithLabelStartAtY.TabIndex = 2;
            textBoxWithLabelStartAtY.TextBox = "0";
            textBoxWithLabelStartAtY.TextBoxBackColor = System.Drawing.Color.White;
            textBoxWithLabelStartAtY.TextBoxBorder = System.Windows.Forms.BorderStyle.None;
            textBoxWithLabelStartAtY.TextBoxPercentage = 90F;
            // 
            // textBoxWithLabelStartAtX
            // 
            textBoxWithLabelStartAtX.BackColor = System.Drawing.Color.Transparent;
            textBoxWithLabelStartAtX.Label = "X";
            textBoxWithLabelStartAtX.Location = new System.Drawing.Point(8, 23);
            textBoxWithLabelStartAtX.Margin = new System.Windows.Forms.Padding(5);
            textBoxWithLabelStartAtX.Name = "textBoxWithLabelStartAtX";
            textBoxWithLabelStartAtX.ReadOnly = false;
            textBoxWithLabelStartAtX.Size = new System.Drawing.Size(69, 27);
            textBoxWithLabelStartAtX.TabIndex = 1;
            textBoxWithLabelStartAtX.TextBox = "0";
            textBoxWithLabelStartAtX.TextBoxBackColor = System.Drawing.Color.White;
            textBoxWithLabelStartAtX.TextBoxBorder = System.Windows.Forms.BorderStyle.None;
            textBoxWithLabelStartAtX.TextBoxPercentage = 90F;
            // 
            // MultiCreate
            // 
            AcceptButton = buttonOK;
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            CancelButton = buttonCancel;
            ClientSize = new System.Drawing.Size(309, 213);
            ControlBox = false;
            Controls.Add(groupBoxStartAt);
            Controls.Add(textBoxWithLabelColumnDistance);
            Controls.Add(textBoxWithLabelRowDistance);
            Controls.Add(buttonCancel);
            Controls.Add(buttonOK);
            Controls.Add(textBoxWithLabelColumns);
            Controls.Add(textBoxWithLabelRows);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            Margin = new System.Windows.Forms.Padding(4);
            Name = "MultiCreate";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Multi Create";
            TopMost = true;
            groupBoxStartAt.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion Windows Form Designer generated code
    }
}
