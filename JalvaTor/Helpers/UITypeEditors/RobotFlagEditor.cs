/*
 * Opens a modal window showing the flag list, one number per line, and parses the edited text back
 * into a new List<int>. Closing the window any way other than OK keeps the old list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace JalvaTor.Helpers.UITypeEditors
{
    /// <summary>
    /// Dialog editing the list of robot flag numbers, one number a line.
    /// </summary>
    public class RobotFlagEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            var editorService = (IWindowsFormsEditorService)provider?.GetService(typeof(IWindowsFormsEditorService));
            if (editorService == null)
                return value;

            using (var form = new Form { Text = context?.PropertyDescriptor?.DisplayName, FormBorderStyle = FormBorderStyle.SizableToolWindow, StartPosition = FormStartPosition.CenterParent, Width = 240, Height = 260 })
            {
                var text = new TextBox { Multiline = true, AcceptsReturn = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill, Text = string.Join(Environment.NewLine, (List<int>)value) };
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                form.Controls.Add(text);
                // The Fill text box is added before the Bottom-docked button, so the button docks
                // first and the box takes the rest of the window.
                form.Controls.Add(ok);
                if (editorService.ShowDialog(form) != DialogResult.OK)
                    return value;
                // Numbers may be split by line breaks, commas or spaces, and empty pieces are
                // dropped, so "1, 2" followed by 3 on the next line gives 1, 2, 3. Order and
                // duplicates are kept, and any piece that is not an integer makes int.Parse throw.
                return text.Text.Split(new[] { '\r', '\n', ',', ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList();
            }
        }
    }
}
