/*
 * Editor configuration that is serialized as XML: a control type name, the name of the property
 * the edited object is bound to, and property setters. It also resolves such names to a
 * DependencyProperty by reflection.
 */
namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine.nsPersistent
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Windows;
    using System.Xml.Serialization;

    /// <summary>
    /// Editor (Control-Typ) und die DependencyProperty, an die der Wert gebunden wird.
    /// </summary>
    [Serializable]
    public class TEditorConfig
    {
        private const string cPROPERTY_SUFFIX = "Property";

        [XmlAttribute]
        public string TypeName { get; set; }

        [XmlAttribute]
        public string BindingProperty { get; set; }

        public List<TPropertySetter> PropertySetterList { get; set; } = new List<TPropertySetter>();

        /// <summary>
        /// Sucht die DependencyProperty über das statische Feld "NameProperty" (auch der Basistypen).
        /// </summary>
        internal static DependencyProperty FindDependencyProperty(Type AIType, string AIPropertyName)
        {
            if (AIType == null || string.IsNullOrEmpty(AIPropertyName))
                return null;

            // The field name is the property name plus the suffix, e.g. TextBox with "FontSize"
            // looks for FontSizeProperty, and FlattenHierarchy finds it on the base class Control,
            // which declares it.
            FieldInfo lField = AIType.GetField(AIPropertyName + cPROPERTY_SUFFIX, BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
            if (lField == null)
                return null;

            // A field of another type yields null, and so GetDependencyProperty returns null
            // whenever the type name, the type or the field is missing.
            return lField.GetValue(null) as DependencyProperty;
        }

        public Type GetTypeFromTypeName()
        {
            if (string.IsNullOrEmpty(TypeName))
                return null;

            return Type.GetType(TypeName);
        }

        public DependencyProperty GetDependencyProperty()
        {
            return FindDependencyProperty(GetTypeFromTypeName(), BindingProperty);
        }
    }
}
