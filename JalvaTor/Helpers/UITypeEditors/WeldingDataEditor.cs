/*
 * Lets a property grid set a WeldingData property by choosing one of the named presets in
 * WeldingData.WeldParameters from a drop-down list. GetEditStyle disables the drop-down in multi
 * view. EditValue supplies a default instance for a null value, checks the type and lists the
 * preset keys. When a key is chosen, it returns a binary-serialized copy of that preset that keeps
 * the operating mode of the value being replaced. If nothing is picked or no editor service
 * exists, the incoming value is returned as is.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using WeldingDataStore;
using JalvaTor.DotNetPropertyGrid;
using devDept.Geometry;
using System.Linq;

namespace JalvaTor.Helpers.UITypeEditors
{
    public class WeldingDataEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            if (Utils.IsPropertyGridInMultiView(context))
            {
                return UITypeEditorEditStyle.None;
            }

            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (value == null)
            {
                // For a null value, the last selected object's property type supplies a fresh
                // default instance to edit; for a single object, the property's own type does.
                object[] obj = context.Instance as object[];

                if (obj != null)
                {
                    value = obj[obj.Length - 1].GetType().GetProperty(context.PropertyDescriptor.Name).GetValue(obj[obj.Length - 1]);

                    value = Activator.CreateInstance(value.GetType());
                }
                else
                {
                    value = Activator.CreateInstance(context.PropertyDescriptor.PropertyType);
                }
            }

            // Only the exact type WeldingData passes, so an instance of a subclass throws too.
            if (value.GetType() != typeof(WeldingData))
            {
                throw new Exception("Invalid value! \r\n The value must be a WeldingData");
            }

            IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

            if (edSvc != null)
            {
                ComboBox cb = new ComboBox();
                WeldingData wd = (WeldingData)value;
                // The mode is read before the drop-down opens so it can be carried over onto the
                // chosen preset.
                OperatingMode opMode = wd.OperatingMode;
                // DropDownList blocks typed input, so cb.Text is either empty or one of the listed
                // keys, which is then used as the lookup key below.
                cb.DropDownStyle = ComboBoxStyle.DropDownList;
                WeldingData.WeldParameters.Keys.ToList().ForEach(key =>
                {
                    cb.Items.Add(key);
                });
                // DropDownControl returns once the drop-down closes, so the selection is read only
                // after the user has finished.
                edSvc.DropDownControl(cb);
                // An empty Text means no key was selected, and the original value is kept.
                if (!string.IsNullOrEmpty(cb.Text))
                {
                    // A copy of the preset is returned, so the mode set below changes neither the
                    // preset table nor other objects that picked the same preset.
                    using (var stream = new System.IO.MemoryStream())
                    {
                        var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        formatter.Serialize(stream, WeldingData.WeldParameters[cb.Text]);
                        stream.Position = 0;
                        value = formatter.Deserialize(stream);
                    }
                    ((WeldingData)value).OperatingMode = opMode;
                }
                // The combo box is disposed whether or not a preset was chosen.
                cb.Dispose();
            }
            return value;
        }
    }
}
