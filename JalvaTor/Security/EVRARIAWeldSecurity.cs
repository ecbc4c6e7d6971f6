/*
 * Acts as a Windows Forms extender provider that gives components three extra settings
 * (FunctionGroup, CanEnable, UserRole) and enables or disables each one from the current user's
 * roles in AccessControl. Each instance keeps its own map from component to ExtendedProperties,
 * while a static list of live instances and a static Function-to-UserRole table are shared by all
 * instances. A component's required role is its own UserRole when that is set, and otherwise the
 * lowest role configured for its functions. It is enabled only when
 * AccessControl.HasAuthorizationLevel grants that role and CanEnable is true. NotifyUserChanged
 * reapplies this to every component of every instance, marshalling to the UI thread where needed.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using JalvaTor.Helpers;

namespace JalvaTor.Security
{
    /// <summary>
    /// Each attribute makes the designer look for a matching GetX/SetX pair on this class and show
    /// X on every component that CanExtend accepts.
    /// </summary>
    [ProvideProperty("FunctionGroup", typeof(System.ComponentModel.Component))]
    [ProvideProperty("CanEnable", typeof(System.ComponentModel.Component))]
    [ProvideProperty("UserRole", typeof(System.ComponentModel.Component))]
    public class EVRARIAWeldSecurity : System.ComponentModel.Component, IExtenderProvider
    {
        /// <summary>
        /// Every live instance, added by the constructors and removed in Dispose. The list also
        /// serves as the lock for creating and replacing m_Config.
        /// </summary>
        private static List<EVRARIAWeldSecurity> m_Instances = new List<EVRARIAWeldSecurity>();

        /// <summary>
        /// Confuguration binaries. Read 'User Rights' for more information
        /// </summary>
        static Dictionary<Function, UserRole> m_Config;

        /// <summary>
        /// Settings per component for this instance. Any Get or Set call creates an entry, so
        /// reading a property is enough to register a component for later updates.
        /// </summary>
        Dictionary<System.ComponentModel.Component, ExtendedProperties> m_Properties = new Dictionary<System.ComponentModel.Component, ExtendedProperties>();
        bool m_Disposed;
        System.ComponentModel.IContainer components;

        #region Public Methods

        public EVRARIAWeldSecurity()
        {
            InitializeComponent();
            RegisterInstance(this);
        }

        public EVRARIAWeldSecurity(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
            RegisterInstance(this);
        }

        /// <summary>
        /// Builds the shared table only once, on the first instance. Function.None maps to
        /// UserRole.None and every other Function maps to UserRole.Engineer, so by default a
        /// component tied only to None is open to everyone. This instance is then added to the
        /// list.
        /// </summary>
        void RegisterInstance(EVRARIAWeldSecurity instance)
        {
            lock (m_Instances)
            {
                if (m_Config == null)
                {
                    m_Config = new Dictionary<Function, UserRole>();

                    string[] aFuncs = Enum.GetNames(typeof(Function));

                    for (int i = 0; i < aFuncs.GetLength(0); i++)
                    {
                        // 'Function.None' is allow to access anything without security
                        if (aFuncs[i] == Function.None.ToString())
                        {
                            m_Config.Add((Function)Enum.Parse(typeof(Function), aFuncs[i]), UserRole.None);
                        }
                        else
                        {
                            m_Config.Add((Function)Enum.Parse(typeof(Function), aFuncs[i]), UserRole.Engineer);
                        }
                    }
                }

                m_Instances.Add(this);
            }
        }

        void UnregisterInstance(EVRARIAWeldSecurity instance)
        {
            lock (m_Instances)
            {
                foreach (var objEVRARIAWeldSecurity in m_Instances)
                {
                    if (objEVRARIAWeldSecurity == instance)
                    {
                        // Returns right after Remove, because changing a List while it is being
                        // enumerated makes the next MoveNext throw.
                        m_Instances.Remove(instance);
                        return;
                    }
                }
            }
        }
        #endregion

        #region Properties

        public static Dictionary<Function, UserRole> Configuration
        {
            get { return m_Config; }
            // Replacing the table re-evaluates every registered component at once. The new
            // dictionary needs an entry for every Function a component uses, because
            // GetLowestUserRole indexes it directly and a missing key throws KeyNotFoundException.
            set
            {
                lock (m_Instances)
                {
                    m_Config = value;
                }

                NotifyUserChanged();
            }
        }
        #endregion

        #region Public Static methods

        /// <summary>
        /// There are 2 ways to trigger some component: 'SetCanEnableEx' or 'CanEnable' property.
        /// Both methods involve user rights. However, if on the form we use 'CanEnable' property,
        /// and on some external source (like general function or 'Security.cs') use 'SetCanEnable'
        /// it won't work. 'SetCanEnable' is used in programming, so there are not advantages from
        /// 'CanEnable' property, but if we need additional properties from 'ExtendedProperties', now
        /// from  'CanEnable' property that's possible.
        /// </summary>
        /// <param name="component"></param>
        /// <param name="enable"></param>
        public static void SetCanEnableEx(System.ComponentModel.Component component, bool enable)
        {
            // Uses the first instance whose map already holds the component; if none does, the
            // call does nothing, so the component must already have an entry in some instance.
            var objEVRARIAWeldSecurity = GetSecurityObject(component);
            objEVRARIAWeldSecurity?.SetCanEnable(component, enable);
        }

        static EVRARIAWeldSecurity GetSecurityObject(System.ComponentModel.Component component)
        {
            // Locks are taken in the order m_Instances, then that instance's m_Properties;
            // ContainsComponent uses the same order.
            lock (m_Instances)
            {
                foreach (var objEVRARIAWeldSecurity in m_Instances)
                {
                    lock (objEVRARIAWeldSecurity.m_Properties)
                    {
                        foreach (System.ComponentModel.Component objComponent in objEVRARIAWeldSecurity.m_Properties.Keys)
                        {
                            if (objComponent == component)
                            {
                                return objEVRARIAWeldSecurity;
                            }
                        }
                    }
                }
            }

            return null;
        }

        public static bool ContainsComponent(System.ComponentModel.Component component)
        {
            lock (m_Instances)
            {
                foreach (var objEVRARIAWeldSecurity in m_Instances)
                {
                    lock (objEVRARIAWeldSecurity.m_Properties)
                    {
                        foreach (var objComponent in objEVRARIAWeldSecurity.m_Properties.Keys)
                        {
                            if (objComponent == component)
                            {
                                return true;
                            }
                        }
                    }
                }

                return false;
            }
        }

        public static void NotifyUserChanged()
        {
            EVRARIAWeldSecurity[] aInstances;
            // Copies the list under the lock and updates the copy outside it, so UpdateComponents,
            // which may Invoke onto the UI thread, runs without holding m_Instances.
            lock (m_Instances)
            {
                aInstances = m_Instances.ToArray();
            }

            foreach (var objEVRARIAWeldSecurity in aInstances)
            {
                objEVRARIAWeldSecurity.UpdateComponents();
            }
        }
        #endregion

        #region IExtenderProvider Members

        /// <summary>
        /// Determines if an object (extendee) is suitable for
        /// extending using this sink provider.
        /// </summary>
        /// <param name="extendee"></param>
        /// <returns>Bool</returns>
        public bool CanExtend(object extendee)
        {
            // Accepts any non-null Component, so the extra properties appear on controls, menu
            // items and toolbar items alike.
            return extendee == null ? false : extendee is System.ComponentModel.Component ? true : false;
        }

        #endregion

        #region FunctionGroup

        /// <summary>
        /// Lazily creates default settings (CanEnable true, functions {None}, role None). Callers
        /// hold m_Properties.
        /// </summary>
        ExtendedProperties GetProperties(System.ComponentModel.Component component)
        {
            if (!m_Properties.ContainsKey(component))
            {
                var security = new ExtendedProperties();

                m_Properties.Add(component, security);
            }

            return m_Properties[component];
        }

        public Function[] GetFunctionGroup(System.ComponentModel.Component component)
        {
            if (component == null)
            {
                // A null component yields a one-element array holding default(Function) rather
                // than null.
                return new Function[1];
            }

            lock (m_Properties)
            {
                return GetProperties(component).FunctionGroup.ToArray();
            }
        }

        public void SetFunctionGroup(System.ComponentModel.Component component, Function[] funcs)
        {
            if (component == null)
            {
                return;
            }

            lock (m_Properties)
            {
                var security = GetProperties(component);
                // Replaces the whole list, so the default None entry is dropped unless funcs
                // contains it, which can raise the role the component needs.
                security.FunctionGroup.Clear();

                foreach (var func in funcs)
                {
                    security.FunctionGroup.Add(func);
                }
            }

            // The new setting takes effect at once and is applied after the lock is released.
            UpdateComponent(component);
        }
        #endregion

        #region CanEnable

        public bool GetCanEnable(System.ComponentModel.Component component)
        {
            if (component == null)
            {
                return false;
            }

            lock (m_Properties)
            {
                return GetProperties(component).CanEnable;
            }
        }

        public void SetCanEnable(System.ComponentModel.Component component, bool enable)
        {
            if (component == null)
            {
                return;
            }

            lock (m_Properties)
            {
                GetProperties(component).CanEnable = enable;
            }

            UpdateComponent(component);
        }
        #endregion

        #region UserRole

        public UserRole GetUserRole(System.ComponentModel.Component component)
        {
            if (component == null)
            {
                return UserRole.None;
            }

            lock (m_Properties)
            {
                return GetProperties(component).Role;
            }
        }

        public void SetUserRole(System.ComponentModel.Component component, UserRole role)
        {
            if (component == null)
            {
                return;
            }


            lock (m_Properties)
            {
                GetProperties(component).Role = role;
            }

            UpdateComponent(component);
        }
        #endregion

        #region Util methods

        private UserRole GetLowestUserRole(List<Function> funcs)
        {
            // Starts from Engineer and keeps the smallest configured role, so the least demanding
            // function decides. Example: functions {None, X}, with None mapped to None and X to
            // Engineer, give None. An empty list gives Engineer.
            var lowestRole = UserRole.Engineer;

            foreach (var objFunc in funcs)
            {
                if (m_Config[objFunc] < lowestRole)
                {
                    lowestRole = m_Config[objFunc];
                }
            }

            return lowestRole;
        }

        void UpdateComponent(System.ComponentModel.Component component, System.ComponentModel.Component componentParent = null)
        {
            bool bRole = false, bEnable = false;
            lock (m_Properties)
            {
                if (component == null)
                    return;

                // While hosted in the designer, no component is enabled or disabled.
                if (DesignMode)
                    return;

                // Settings are read from componentParent when one is given, while the enable state
                // is written to component itself. Every call in this class passes none, so both
                // are the same component.
                if (componentParent == null)
                    componentParent = component;

                // A component with no entry is left untouched.
                if (!m_Properties.ContainsKey(componentParent))
                    return;

                // Get function group
                var funcs = m_Properties[componentParent].FunctionGroup;
                var lowestFuncRole = GetLowestUserRole(funcs);

                // get user role
                var userRole = m_Properties[componentParent].Role;
                var eObjRole = lowestFuncRole;
                // An explicit UserRole overrides the role derived from the functions, and None
                // means it is not set. Example: functions {None} with role Engineer requires
                // Engineer.
                if (userRole != UserRole.None)
                {
                    eObjRole = userRole;
                }

                // compare results
                bRole = AccessControl.HasAuthorizationLevel(eObjRole);

                // check if component can be enabled
                bEnable = m_Properties[componentParent].CanEnable;
            }

            // Update the component
            if (bRole && bEnable)
            {
                // The decision is made under m_Properties, but the component is changed after the
                // lock is released. Invoke is synchronous, so holding the lock here would stall
                // the UI thread whenever it needed m_Properties at the same time.
                if (component is ISynchronizeInvoke)
                {
                    var invokable = (ISynchronizeInvoke)component;
                    if (invokable.InvokeRequired)
                    {
                        // Invoke runs EnableComponent on the thread that owns the component and
                        // waits for it to finish.
                        invokable.Invoke(new GenericDelegate<System.ComponentModel.Component, bool>(this.EnableComponent), new object[] { component, true });
                    }
                    else
                    {
                        Enable(component, true);
                    }
                }
                else
                {
                    Enable(component, true);
                }
            }
            else
            {
                if (component is ISynchronizeInvoke)
                {
                    var invokable = (ISynchronizeInvoke)component;
                    if (invokable.InvokeRequired)
                    {
                        invokable.Invoke(new GenericDelegate<System.ComponentModel.Component, bool>(this.EnableComponent), new object[] { component, false });
                    }
                    else
                    {
                        Enable(component, false);
                    }
                }
                else
                {
                    Enable(component, false);
                }
            }
        }

        // helper method to enable component
        private void EnableComponent(System.ComponentModel.Component ctrl, bool enable)
        {
            this.Enable(ctrl, enable);
        }

        void Enable(System.ComponentModel.Component component, bool bEnable)
        {
            // ToolBarButton, MenuItem and ToolStripItem are not Controls, so each needs its own
            // branch. Any other component type is left as it is.
            if (component is ToolBarButton)
            {
                ((ToolBarButton)component).Enabled = bEnable;
            }
            else if (component is MenuItem)
            {
                ((MenuItem)component).Enabled = bEnable;
            }
            else if (component is ToolStripItem)
            {
                ((ToolStripItem)component).Enabled = bEnable;
            }
            else if (component is Control)
            {
                ((Control)component).Enabled = bEnable;
            }
        }

        void UpdateComponents()
        {
            List<System.ComponentModel.Component> lstComponents;
            lock (m_Properties)
            {
                // A snapshot of the keys, so other threads can add entries while the loop runs.
                lstComponents = new List<System.ComponentModel.Component>(m_Properties.Keys);
            }

            foreach (System.ComponentModel.Component objComponent in lstComponents)
            {
                UpdateComponent(objComponent);
            }
        }
        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            // m_Disposed makes repeat calls do nothing. The finally marks disposal and calls the
            // base even if unregistering throws. The instance leaves m_Instances whether disposing
            // is true or false.
            if (!m_Disposed)
            {
                try
                {
                    if (disposing)
                    {
                        if (components != null)
                            components.Dispose();
                    }

                    UnregisterInstance(this);
                }
                finally
                {
                    m_Disposed = true;
                    base.Dispose(disposing);
                }
            }
        }
        #endregion

        #region Windows Generated Code

        /// <summary>
        /// Creates the container that Dispose releases.
        /// </summary>
        void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
