using System.Collections.Generic;

namespace JalvaTor.Security
{
    /// <summary>
    /// Defaults leave a component open to anyone: enabled, function group holding only None, and no
    /// explicit role.
    /// </summary>
    public class ExtendedProperties
    {
        public bool CanEnable;
        public List<Function> FunctionGroup;
        public UserRole Role;

        public ExtendedProperties()
        {
            CanEnable = true;

            // Initialize 'None' value - it allows to access anything without security
            FunctionGroup = new List<Function>();
            FunctionGroup.Add(Function.None);

            // Initialize 'None' value - it allows to access anything without security
            Role = UserRole.None;
        }
    }
}
