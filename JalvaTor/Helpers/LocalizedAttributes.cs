/*
 * Attributes that keep a resource key as the base attribute's value and turn it into text through
 * ResourceLib.GetString with the given resource class. DisplayName and Description look the key up
 * again on every read.
 */
using System;
using System.ComponentModel;

namespace JalvaTor.Helpers
{
    /// <summary>Display name read from a resource class by key.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property)]
    public class DisplayNameLocalizedAttribute : DisplayNameAttribute
    {
        private readonly Type resourceClass;

        public DisplayNameLocalizedAttribute(Type resourceClass, string key) : base(key)
        {
            this.resourceClass = resourceClass;
        }

        /// <summary>
        /// DisplayNameValue is the key passed to the base constructor.
        /// </summary>
        public override string DisplayName => ResourceLib.GetString(resourceClass, DisplayNameValue);
    }

    /// <summary>Description read from a resource class by key.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property)]
    public class DescriptionLocalizedAttribute : DescriptionAttribute
    {
        private readonly Type resourceClass;

        public DescriptionLocalizedAttribute(Type resourceClass, string key) : base(key)
        {
            this.resourceClass = resourceClass;
        }

        public override string Description => ResourceLib.GetString(resourceClass, DescriptionValue);
    }

    /// <summary>Category read from a resource class by key.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class CategoryLocalizedAttribute : CategoryAttribute
    {
        private readonly Type resourceClass;

        public CategoryLocalizedAttribute(Type resourceClass, string key) : base(key)
        {
            this.resourceClass = resourceClass;
        }

        /// <summary>
        /// CategoryAttribute calls this on the first read of Category and keeps the result, so each
        /// instance looks its key up only once.
        /// </summary>
        protected override string GetLocalizedString(string value) => ResourceLib.GetString(resourceClass, value);
    }
}
