/*
 * Edits a Vector3D or Point3D property in a property grid through a drop-down
 * VectorPoint3DControl. GetEditStyle turns the drop-down off when Utils.IsPropertyGridInMultiView
 * reports multi view. EditValue replaces a null value with a new instance, checks its type, shows
 * the control and returns a clone of the edited value.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using devDept.Geometry;

namespace JalvaTor.Helpers.UITypeEditors
{
    public class VectorOrPointEditor : UITypeEditor
    {

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // With the None style the grid offers no drop-down for this property while it is in
            // multi view.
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

            // The check compares exact types, so a subclass fails it as well. A default instance
            // created from an unrelated property type also throws here, before any UI is shown.
            if (value.GetType() != typeof(Vector3D) && value.GetType() != typeof(Point3D))
            {
                throw new Exception("Invalid value! \r\n The value must be a Point3D or Vector3D");
            }

            bool isVector = value.GetType() == typeof(Vector3D);

            // Without an editor service, the value is returned unchanged, even when it is the
            // freshly created default.
            IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

            if (edSvc != null)
            {
                VectorPoint3DControl vectorPoint3D = new VectorPoint3DControl();
                if (isVector)
                {
                    vectorPoint3D.Vector3D = (Vector3D)value;
                    edSvc.DropDownControl(vectorPoint3D);
                    // The grid receives a cloned object rather than the instance the control
                    // edited.
                    return ((Point2D)vectorPoint3D.Vector3D).Clone();
                }
                else
                {
                    vectorPoint3D.Point3D = (Point3D)value;
                    edSvc.DropDownControl(vectorPoint3D);
                    // Only the point branch raises the component-changed notification after the
                    // drop-down closes.
                    context.OnComponentChanged();
                    return ((Point2D)vectorPoint3D.Point3D).Clone();
                }
            }

            return value;
        }
    }
}
