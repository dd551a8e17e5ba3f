namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine.nsPersistent
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>
    /// Konfiguration eines Members (Property) eines Typs.
    /// </summary>
    [Serializable]
    public class TMemberConfig
    {
        /// <summary>
        /// Must be non-empty. Validate rejects an empty member name and reports the owning type.
        /// </summary>
        [XmlAttribute]
        public string MemberName { get; set; }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string Desc { get; set; }

        [XmlAttribute]
        public string BindingExpression { get; set; }

        [XmlAttribute]
        public bool ReadOnly { get; set; }

        public List<TValue> Values { get; set; } = new List<TValue>();

        /// <summary>
        /// Ersetzt den Editor, der für den Typ des Members konfiguriert ist.
        /// </summary>
        public TEditorConfig ReplaceEditorConfig { get; set; }

        public TTypeConverterConfig TypeConverter { get; set; }

        /// <summary>
        /// Validate resolves each rule's TypeName, and the first unresolvable one throws.
        /// </summary>
        public List<TValidationRuleConfig> ValidationRules { get; set; } = new List<TValidationRuleConfig>();

        public bool IsReadOnly()
        {
            return ReadOnly;
        }

        /// <summary>
        /// Kopie dieses Members, die nur gelesen werden kann (TMemberVisibility.VisibleRead).
        /// </summary>
        internal TMemberConfig CreateReadOnlyCopy()
        {
            // MemberwiseClone is shallow. The copy shares Values, ValidationRules,
            // ReplaceEditorConfig and TypeConverter with the original, and only ReadOnly is set
            // independently.
            TMemberConfig lCopy = (TMemberConfig)MemberwiseClone();
            lCopy.ReadOnly = true;
            return lCopy;
        }
    }
}
