using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SyncDomain.Utils;

namespace JalvaTor.Helpers.UIControls
{
	/// <summary>
	/// Label that passes a colour and a timeout to Utils.BlurringFunc on each text change, the same
	/// way as BlurringTextBox.
	/// </summary>
	public class BlurringLabel : Label
	{
		private IContainer components;        // Required designer variable.
		private Color m_colorToRetain = Color.White;
		private Color m_colorToChange = Color.Orange;
		private int m_timeOut = 1000;
		private bool m_isMultiLine;

		public BlurringLabel()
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
		/// Sets or gets the value if the label is multi line or not
		/// </summary>
		[Category("Appearance")]
		[Description("Sets or gets the value if the label is multi line or not")]
		public bool IsMultiline
		{
			get { return m_isMultiLine; }
			set { m_isMultiLine = value; }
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
		/// Does nothing before the handle is created, so text assigned during construction or
		/// layout does not start a flash.
		/// </summary>
		private void BlurringLabel_TextChanged(object sender, EventArgs e)
		{
			if (this.IsHandleCreated)
			{
				// The current field values are passed at each change, so later edits to Timeout or
				// ColorToChange take effect on the next change.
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
			// BlurringLabel
			//
			this.SuspendLayout();
			this.TextChanged += new System.EventHandler(BlurringLabel_TextChanged);
			this.ResumeLayout(false);
		}
	}
}
