namespace ThreeDWelding
{
	partial class ScanControllers
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvScanners = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgvScanners)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvScanners
            // 
            this.dgvScanners.AllowUserToAddRows = false;
            this.dgvScanners.AllowUserToDeleteRows = false;
            this.dgvScanners.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvScanners.BackgroundColor = System.Drawing.Color.White;
            this.dgvScanners.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Maroon;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvScanners.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvScanners.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.Gold;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvScanners.DefaultCellStyle = dataGridViewCellStyle6;
            this.dgvScanners.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvScanners.Location = new System.Drawing.Point(0, 0);
            this.dgvScanners.MultiSelect = false;
            this.dgvScanners.Name = "dgvScanners";
            this.dgvScanners.ReadOnly = true;
            this.dgvScanners.RowHeadersVisible = false;
            this.dgvScanners.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvScanners.Size = new System.Drawing.Size(243, 250);
            this.dgvScanners.TabIndex = 2;
            this.dgvScanners.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvScanners_CellFormatting);
            this.dgvScanners.CellStateChanged += new System.Windows.Forms.DataGridViewCellStateChangedEventHandler(this.dgvScanners_CellStateChanged);
            this.dgvScanners.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgvScanners_DataBindingComplete);
            // 
            // ScanControllers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgvScanners);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "ScanControllers";
            this.Size = new System.Drawing.Size(243, 250);
            ((System.ComponentModel.ISupportInitialize)(this.dgvScanners)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.DataGridView dgvScanners;
	}
}
