/*
 * A composite control whose layout LayoutParts recomputes whenever the size, the split percentage
 * or the box border changes. The inner TextBox is pinned to the right edge and the Label fills
 * whatever is left. The wrapper properties pass straight through to those two inner controls.
 */
using System.Drawing;
using System.Windows.Forms;

namespace JalvaTor.Helpers.UIControls
{
    /// <summary>
    /// A caption on the left and a text box on the right taking TextBoxPercentage of the width,
    /// one text line high. TextBox is the box's text.
    /// </summary>
    public class TextBoxWithLabel : UserControl
    {
        private readonly Label label = new Label();
        private readonly TextBox textBox = new TextBox();
        private float textBoxPercentage = 50F;

        public TextBoxWithLabel()
        {
            label.AutoSize = false;
            label.TextAlign = ContentAlignment.MiddleLeft;
            textBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            Controls.Add(label);
            Controls.Add(textBox);
            // The control starts at the box's preferred single-line height; layout then stretches
            // both parts to whatever height the control is given.
            Height = textBox.PreferredHeight;
            LayoutParts();
        }

        public string Label
        {
            get { return label.Text; }
            set { label.Text = value; }
        }

        public string TextBox
        {
            get { return textBox.Text; }
            set { textBox.Text = value; }
        }

        public bool ReadOnly
        {
            get { return textBox.ReadOnly; }
            set { textBox.ReadOnly = value; }
        }

        public Color TextBoxBackColor
        {
            get { return textBox.BackColor; }
            set { textBox.BackColor = value; }
        }

        public BorderStyle TextBoxBorder
        {
            get { return textBox.BorderStyle; }
            set { textBox.BorderStyle = value; LayoutParts(); }
        }

        public float TextBoxPercentage
        {
            get { return textBoxPercentage; }
            set { textBoxPercentage = value; LayoutParts(); }
        }

        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
            LayoutParts();
        }

        private void LayoutParts()
        {
            // Truncated to whole pixels: at 250 wide and 30 percent, the box is 75 pixels wide at
            // x = 175 and the label is 175 pixels wide.
            int boxWidth = (int)(ClientSize.Width * textBoxPercentage / 100F);
            textBox.SetBounds(ClientSize.Width - boxWidth, 0, boxWidth, ClientSize.Height);
            label.SetBounds(0, 0, ClientSize.Width - boxWidth, ClientSize.Height);
        }
    }
}
