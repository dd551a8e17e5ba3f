namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine.nsPersistent
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// Name/Wert-Paar der OFE-Konfiguration (Values eines Typs, einer Gruppe oder eines Members).
    /// </summary>
    [Serializable]
    public class TValue
    {
        /// <summary>
        /// Validate checks these names neither for emptiness nor for duplicates.
        /// </summary>
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string Value { get; set; }
    }
}
