using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace JalvaTor.Helpers.UIControls
{
	/// <summary>
	/// Custom-made button is meant to overide the transparent background of default button
	/// </summary>
	public class EVRARIAWeldButton : Button
	{
		private IContainer components;         		// Required designer variable.

		/// <summary>
		/// Every instance starts gold with black text; set BackColor or ForeColor after
		/// construction to override.
		/// </summary>
		public EVRARIAWeldButton()
		{
			InitializeComponent();
			// Flat style lets the Gold back colour fill the whole button face.
			FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			BackColor = System.Drawing.Color.Gold;
			ForeColor = System.Drawing.Color.Black;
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
			components = new System.ComponentModel.Container();
		}
	}
}
