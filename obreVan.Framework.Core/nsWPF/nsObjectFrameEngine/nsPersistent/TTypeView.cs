namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine.nsPersistent
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>
    /// Benannte Sicht (z.B. "Default") mit den Typ-Konfigurationen.
    /// </summary>
    [Serializable]
    public class TTypeView
    {
        /// <summary>
        /// Must be non-empty and unique across TOFEConfig.TypeViewList, compared case-sensitively.
        /// </summary>
        [XmlAttribute]
        public string Name { get; set; }

        public List<TTypeConfig> TypeConfigList { get; set; } = new List<TTypeConfig>();
    }
}
