namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine.nsPersistent
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>
    /// Konfiguration eines Typs innerhalb einer Sicht: Name, Beschreibung, Icon, Editoren und Gruppen.
    /// Der erste Editor ist der Editor des Typs; er dient auch als Editor der Member dieses Typs.
    /// </summary>
    [Serializable]
    public class TTypeConfig
    {
        /// <summary>
        /// Validate requires this name to resolve to a type.
        /// </summary>
        [XmlAttribute]
        public string TypeName { get; set; }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string Desc { get; set; }

        [XmlAttribute]
        public string Icon { get; set; }

        public List<TValue> Values { get; set; } = new List<TValue>();

        /// <summary>
        /// Order matters: the first entry is the type's editor and also the default editor for its
        /// members.
        /// </summary>
        public List<TEditorConfig> EditorConfigList { get; set; } = new List<TEditorConfig>();

        public List<TGroupConfig> GroupConfigList { get; set; } = new List<TGroupConfig>();

        public Type GetTypeFromTypeName()
        {
            if (string.IsNullOrEmpty(TypeName))
                return null;

            // Null when the name cannot be resolved.
            return Type.GetType(TypeName);
        }
    }
}
