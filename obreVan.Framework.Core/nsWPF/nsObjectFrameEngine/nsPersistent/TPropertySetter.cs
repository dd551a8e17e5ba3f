namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine.nsPersistent
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// Setzt eine DependencyProperty (Property) des Typs TypeName auf den Wert Value (Text).
    /// </summary>
    [Serializable]
    public class TPropertySetter
    {
        /// <summary>
        /// Must resolve to a type with a public static "&lt;Property&gt;Property"
        /// DependencyProperty field, or Validate throws. Value is not checked.
        /// </summary>
        [XmlAttribute]
        public string TypeName { get; set; }

        [XmlAttribute]
        public string Property { get; set; }

        [XmlAttribute]
        public string Value { get; set; }
    }
}
