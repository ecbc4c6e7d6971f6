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
    /// <summary>
    /// Drop-down editor that swaps a WeldingData for a named preset while keeping the current
    /// operating mode.
    /// </summary>
    public class WeldingDataEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // With several objects shown at once the grid gets no edit button for this property.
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
                // default instance to edit.
                object[] obj = context.Instance as object[];

                if (obj != null)
                {
                    value = obj[obj.Length - 1].GetType().GetProperty(context.PropertyDescriptor.Name).GetValue(obj[obj.Length - 1]);

                    value = Activator.CreateInstance(value.GetType());
                }
            }

            if (value.GetType() != typeof(WeldingData))
            {
                throw new Exception("Invalid value! \r\n The value must be a WeldingData");
            }

            IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

            if (edSvc != null)
            {
                ComboBox cb = new ComboBox();
                WeldingData wd = (WeldingData)value;
                int i = wd.Laser;
                // Captured before the preset replaces the value, so the operator's mode carries
                // over.
                OperatingMode opMode = wd.OperatingMode;
                cb.DropDownStyle = ComboBoxStyle.DropDownList;
                WeldingData.WeldParameters.Keys.ToList().ForEach(key =>
                {
                    cb.Items.Add(key);
                });
                edSvc.DropDownControl(cb);
                // Empty text means the list closed with no pick, so the incoming value is
                // returned.
                if (!string.IsNullOrEmpty(cb.Text))
                {
                    value = WeldingData.WeldParameters[cb.Text];
                    ((WeldingData)value).OperatingMode = opMode;
                }
            }
            return value;
        }
    }
}
