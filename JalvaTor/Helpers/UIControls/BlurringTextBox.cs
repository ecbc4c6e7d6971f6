using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using SyncDomain.Utils;
using System.Drawing.Design;
using JalvaTor.Helpers;

namespace JalvaTor.Helpers.UIControls
{
	/// <summary>
	/// Text box with a single border that passes a colour and a timeout to Utils.BlurringFunc on
	/// each text change.
	/// </summary>
	public class BlurringTextBox : TextBox
	{
		private IContainer components;        // Required designer variable.
		private Color m_colorToRetain = Color.White;
		private Color m_colorToChange = Color.Orange;
		private int m_timeOut = 1000;

		public BlurringTextBox()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Sets or gets the Color to be retained after the timeout
		/// </summary>
		[Category("Appearance")]
		[Description("Sets or gets the Color to be retained after the timeout")]
		public Color ColorToRetain
		{
			get { return m_colorToRetain; }
			set { m_colorToRetain = value; }
		}
		/// <summary>
		/// Sets or gets the Color to be Changed on the text change
		/// </summary>
		[Category("Appearance")]
		[Description("Sets or gets the Color to be Changed on the text change")]
		public Color ColorToChange
		{
			get { return m_colorToChange; }
			set { m_colorToChange = value; }
		}

		/// <summary>
		/// Sets or gets the timeout after which the color has to be retained (seconds)
		/// </summary>
		[Category("Appearance")]
		[Description("Sets or gets the timeout after which the color has to be retained (seconds)")]
		public int Timeout
		{
			get { return m_timeOut; }
			set { m_timeOut = value; }
		}

		/// <summary>
		/// Skipped until the handle exists, so text set before the control is shown does not flash.
		/// </summary>
		private void BlurringTextBox_TextChanged(object sender, EventArgs e)
		{
			if (this.IsHandleCreated)
			{
				// Timeout and ColorToChange are read on every change, so new values apply from the
				// next text change.
				EventHelper.AsyncFire(Utils.BlurringFunc, this, m_timeOut, m_colorToChange);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			// 
			// BlurringTextBox
			//
			this.SuspendLayout();
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TextChanged += new System.EventHandler(BlurringTextBox_TextChanged);
			this.ResumeLayout(false);
		}
	}
}
