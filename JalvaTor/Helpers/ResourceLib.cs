using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace JalvaTor.Helpers
{
    /// <summary>
    /// The program's resource classes and localizable forms. The localized attributes read their
    /// text here, from the ResourceManager of the resource class they name.
    /// </summary>
    public static class ResourceLib
    {
        private static readonly Dictionary<Type, ResourceManager> resourceManagers = new Dictionary<Type, ResourceManager>();
        private static readonly List<Form> localizableForms = new List<Form>();

        public static void RegisterResource(Type resourceClass)
        {
            GetResourceManager(resourceClass);
        }

        public static void RegisterLocalizableForm(Form form)
        {
            localizableForms.Add(form);
            form.FormClosed += (s, e) => localizableForms.Remove(form);
        }

        /// <summary>
        /// The text of key in the resource class, in the class's culture; the key itself when the
        /// entry is not a string (JalvaTor.Resources holds images under some of the same keys).
        /// </summary>
        public static string GetString(Type resourceClass, string key)
        {
            var culture = (CultureInfo)resourceClass.GetProperty("Culture", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)?.GetValue(null);
            return GetResourceManager(resourceClass).GetObject(key, culture) as string ?? key;
        }

        private static ResourceManager GetResourceManager(Type resourceClass)
        {
            lock (resourceManagers)
            {
                ResourceManager manager;
                if (!resourceManagers.TryGetValue(resourceClass, out manager))
                {
                    manager = (ResourceManager)resourceClass.GetProperty("ResourceManager", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).GetValue(null);
                    resourceManagers.Add(resourceClass, manager);
                }
                return manager;
            }
        }
    }
}
