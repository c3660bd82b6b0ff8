/*
 * Lets a PropertyGrid show a list of properties built at run time instead of the members of a
 * class. CustomPropertyGridClass keeps CustomProperty objects in CollectionBase's list. As an
 * ICustomTypeDescriptor, it gives the grid a new CustomPropertyDescriptor for each visible
 * property. The grid reads and writes values through these descriptors, which act on the
 * CustomProperty itself, so an edit lands in the object the caller added. Every other descriptor
 * query falls back to TypeDescriptor's defaults for the class.
 */
using System;
using System.Collections;
using System.ComponentModel;

namespace GalneVan.Widgets.BriroNex
{
    /// <summary>
    /// One property shown in a PropertyGrid through CustomPropertyGridClass.
    /// </summary>
    public class CustomProperty
    {
        /// <summary>
        /// Only Value can change after construction; the grid writes it through SetValue.
        /// </summary>
        public CustomProperty(string p_strName, object p_objValue, bool p_blnReadOnly, bool p_blnVisible, string p_strCategory, string p_strDescription)
        {
            Name = p_strName;
            Value = p_objValue;
            ReadOnly = p_blnReadOnly;
            Visible = p_blnVisible;
            Category = p_strCategory;
            Description = p_strDescription;
        }

        public string Name { get; }
        public object Value { get; set; }
        public bool ReadOnly { get; }
        public bool Visible { get; }
        public string Category { get; }
        public string Description { get; }
    }

    /// <summary>
    /// A set of named properties built at run time; given to PropertyGrid.SelectedObject it shows each
    /// visible property with its value, category and description.
    /// </summary>
    public class CustomPropertyGridClass : CollectionBase, ICustomTypeDescriptor
    {
        /// <summary>Adds a property.</summary>
        public void Add(CustomProperty p_objProperty)
        {
            // No duplicate check is done here; callers can check with Contains first.
            List.Add(p_objProperty);
        }

        /// <summary>Whether a property of the same name is there already.</summary>
        public bool Contains(CustomProperty p_objProperty)
        {
            // Matching is by Name with the string == operator: ordinal and case-sensitive.
            foreach (CustomProperty l_objProperty in List)
                if (l_objProperty.Name == p_objProperty.Name)
                    return true;
            return false;
        }

        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // A new collection is built on each call, so properties added since the last call
            // appear. Hidden properties are left out entirely, not shown greyed.
            PropertyDescriptorCollection l_colProperties = new PropertyDescriptorCollection(null);
            foreach (CustomProperty l_objProperty in List)
                if (l_objProperty.Visible)
                    l_colProperties.Add(new CustomPropertyDescriptor(l_objProperty));
            return l_colProperties;
        }

        public PropertyDescriptorCollection GetProperties() { return GetProperties(null); }
        /// <summary>
        /// The true argument makes TypeDescriptor ignore this class's own ICustomTypeDescriptor,
        /// which would otherwise lead back into these methods.
        /// </summary>
        public AttributeCollection GetAttributes() { return TypeDescriptor.GetAttributes(this, true); }
        public string GetClassName() { return TypeDescriptor.GetClassName(this, true); }
        public string GetComponentName() { return TypeDescriptor.GetComponentName(this, true); }
        public TypeConverter GetConverter() { return TypeDescriptor.GetConverter(this, true); }
        public EventDescriptor GetDefaultEvent() { return TypeDescriptor.GetDefaultEvent(this, true); }
        public PropertyDescriptor GetDefaultProperty() { return null; }
        public object GetEditor(Type editorBaseType) { return TypeDescriptor.GetEditor(this, editorBaseType, true); }
        public EventDescriptorCollection GetEvents(Attribute[] attributes) { return TypeDescriptor.GetEvents(this, attributes, true); }
        public EventDescriptorCollection GetEvents() { return TypeDescriptor.GetEvents(this, true); }
        /// <summary>
        /// The collection owns every property, and the descriptors ignore the component argument.
        /// </summary>
        public object GetPropertyOwner(PropertyDescriptor pd) { return this; }

        /// <summary>
        /// Describes one CustomProperty to the PropertyGrid.
        /// </summary>
        private class CustomPropertyDescriptor : PropertyDescriptor
        {
            private readonly CustomProperty m_objProperty;

            /// <summary>
            /// A null property name becomes an empty name. No attributes are given.
            /// </summary>
            public CustomPropertyDescriptor(CustomProperty p_objProperty) : base(p_objProperty.Name ?? string.Empty, null)
            {
                m_objProperty = p_objProperty;
            }

            public override string Category { get { return m_objProperty.Category; } }
            public override string Description { get { return m_objProperty.Description; } }
            public override Type ComponentType { get { return typeof(CustomPropertyGridClass); } }
            public override bool IsReadOnly { get { return m_objProperty.ReadOnly; } }
            /// <summary>
            /// The type comes from the value currently held, or string when it is null, so storing
            /// a value of another type changes the type the grid sees.
            /// </summary>
            public override Type PropertyType { get { return m_objProperty.Value == null ? typeof(string) : m_objProperty.Value.GetType(); } }
            /// <summary>
            /// Reset is not offered, and ResetValue does nothing.
            /// </summary>
            public override bool CanResetValue(object component) { return false; }
            public override object GetValue(object component) { return m_objProperty.Value; }
            public override void ResetValue(object component) { }
            /// <summary>
            /// The new value is stored on the CustomProperty whatever component is passed.
            /// </summary>
            public override void SetValue(object component, object value) { m_objProperty.Value = value; }
            public override bool ShouldSerializeValue(object component) { return false; }
        }
    }
}
