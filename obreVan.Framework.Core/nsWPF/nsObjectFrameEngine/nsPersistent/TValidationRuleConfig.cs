namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine.nsPersistent
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>
    /// ValidationRule eines Members; Params werden dem Konstruktor der Regel übergeben.
    /// </summary>
    [Serializable]
    public class TValidationRuleConfig
    {
        [XmlAttribute]
        public string TypeName { get; set; }

        /// <summary>
        /// Serialized as child elements named "Param". Validate checks neither their count nor
        /// their content.
        /// </summary>
        [XmlArrayItem("Param")]
        public List<string> Params { get; set; } = new List<string>();
    }
}
