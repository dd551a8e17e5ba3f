/*
 * Serializable group of member configurations inside a type configuration, with XML attributes for
 * Name and Description and child elements for its lists.
 */
namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine.nsPersistent
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>
    /// Gruppe von Membern eines Typs.
    /// </summary>
    [Serializable]
    public class TGroupConfig
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string Description { get; set; }

        public List<TValue> Values { get; set; } = new List<TValue>();

        /// <summary>
        /// Validate checks each member listed here; the group's own Name and Values are not
        /// checked.
        /// </summary>
        public List<TMemberConfig> MemberConfigList { get; set; } = new List<TMemberConfig>();
    }
}
