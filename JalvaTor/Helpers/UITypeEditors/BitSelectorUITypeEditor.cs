/*
 * Lets a property grid pick a bit number from a drop-down list of unsigned integers 0 to 31; the
 * chosen entry comes back as a uint.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace JalvaTor.Helpers.UITypeEditors
{
    /// <summary>
    /// Drop-down list of the bit numbers 0 to 31 of a digital IO word.
    /// </summary>
    public class BitSelectorUITypeEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Without the editor service, as when used outside a property grid, the value is
            // returned unchanged.
            var editorService = (IWindowsFormsEditorService)provider?.GetService(typeof(IWindowsFormsEditorService));
            if (editorService == null)
                return value;

            using (var list = new ListBox { BorderStyle = BorderStyle.None, Height = 160 })
            {
                for (uint bit = 0; bit < 32; bit++)
                    list.Items.Add(bit);
                // An entry is preselected only when value equals one of the boxed uint items.
                // DropDownControl blocks until a click closes the list, and with nothing selected
                // the old value comes back.
                list.SelectedItem = value;
                list.Click += (s, e) => editorService.CloseDropDown();
                editorService.DropDownControl(list);
                return list.SelectedItem ?? value;
            }
        }
    }
}
