/*
 * Serializable description of a member's converter: its type name plus property setters applied to
 * it.
 */
namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine.nsPersistent
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>
    /// TypeConverter (IValueConverter bzw. IMultiValueConverter) eines Members.
    /// </summary>
    [Serializable]
    public class TTypeConverterConfig
    {
        /// <summary>
        /// Validate requires this name to resolve through Type.GetType.
        /// </summary>
        [XmlAttribute]
        public string TypeName { get; set; }

        public List<TPropertySetter> PropertySetterList { get; set; } = new List<TPropertySetter>();
    }
}
