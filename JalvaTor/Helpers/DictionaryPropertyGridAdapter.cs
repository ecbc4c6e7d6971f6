/*
 * Lets a PropertyGrid edit an IDictionary by presenting the dictionary's keys as properties.
 * GetProperties builds one nested descriptor per entry on each call. Each descriptor reads and
 * writes through the dictionary indexer with its key, so edits land in the dictionary itself. The
 * other ICustomTypeDescriptor members defer to TypeDescriptor for the adapter itself.
 */
using System;
using System.Collections;
using System.ComponentModel;

namespace JalvaTor.Helpers
{
    /// <summary>
    /// Shows a dictionary in a PropertyGrid: one row per key, named after it, whose value is edited
    /// in the dictionary itself.
    /// </summary>
    public class DictionaryPropertyGridAdapter : ICustomTypeDescriptor
    {
        IDictionary m_Dictionary;

        public DictionaryPropertyGridAdapter(IDictionary dictionary)
        {
            m_Dictionary = dictionary;
        }

        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // The array is sized from Count before enumerating. Entries added or removed
            // afterwards appear only on the next call, and the attribute filter is ignored.
            var properties = new PropertyDescriptor[m_Dictionary.Count];
            int i = 0;
            foreach (DictionaryEntry entry in m_Dictionary)
            {
                properties[i++] = new DictionaryPropertyDescriptor(m_Dictionary, entry.Key);
            }

            return new PropertyDescriptorCollection(properties);
        }

        public PropertyDescriptorCollection GetProperties() { return GetProperties(null); }
        /// <summary>
        /// The descriptors ignore the component they are given, so the owner reported here only
        /// matters to callers of the grid.
        /// </summary>
        public object GetPropertyOwner(PropertyDescriptor pd) { return m_Dictionary; }
        public AttributeCollection GetAttributes() { return TypeDescriptor.GetAttributes(this, true); }
        public string GetClassName() { return TypeDescriptor.GetClassName(this, true); }
        public string GetComponentName() { return TypeDescriptor.GetComponentName(this, true); }
        public TypeConverter GetConverter() { return TypeDescriptor.GetConverter(this, true); }
        public EventDescriptor GetDefaultEvent() { return TypeDescriptor.GetDefaultEvent(this, true); }
        public PropertyDescriptor GetDefaultProperty() { return null; }
        public object GetEditor(Type editorBaseType) { return TypeDescriptor.GetEditor(this, editorBaseType, true); }
        public EventDescriptorCollection GetEvents() { return TypeDescriptor.GetEvents(this, true); }
        public EventDescriptorCollection GetEvents(Attribute[] attributes) { return TypeDescriptor.GetEvents(this, attributes, true); }

        class DictionaryPropertyDescriptor : PropertyDescriptor
        {
            IDictionary m_Dictionary;
            object m_Key;

            public DictionaryPropertyDescriptor(IDictionary dictionary, object key)
                : base(key.ToString(), null)
            {
                m_Dictionary = dictionary;
                m_Key = key;
            }

            /// <summary>
            /// The type follows the value's current runtime type, and the grid chooses its editor
            /// from it.
            /// </summary>
            public override Type PropertyType { get { return m_Dictionary[m_Key].GetType(); } }
            public override Type ComponentType { get { return null; } }
            public override bool IsReadOnly { get { return false; } }
            public override object GetValue(object component) { return m_Dictionary[m_Key]; }
            public override void SetValue(object component, object value) { m_Dictionary[m_Key] = value; }
            public override bool CanResetValue(object component) { return false; }
            public override void ResetValue(object component) { }
            /// <summary>
            /// Returning false makes the grid show no value as changed from a default; reset is
            /// also unsupported.
            /// </summary>
            public override bool ShouldSerializeValue(object component) { return false; }
        }
    }
}
