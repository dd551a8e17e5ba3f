using System;

namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine.nsControls.nsAttributes
{
    /// <summary>
    /// Attribut gibt die gültigen Schlüssel im XML-Objekt/Element TOFEXMLMemberInfo.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class TOFEXMLUsedTValueKey : Attribute
    {
        /// <summary>
        /// Member, interner speicher des Schlüssels.
        /// </summary>
        private string _usedValueKey = string.Empty;

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="AIUsedValueKey">Zu speicherder gülger Schlüssel.</param>
        public TOFEXMLUsedTValueKey(string AIUsedValueKey)
        {
            // An empty key is rejected like null, so UsedValueKey is never empty once constructed.
            if (string.IsNullOrEmpty(AIUsedValueKey)) {
                throw new ArgumentNullException("AIUsedValueKey");
            }

            _usedValueKey = AIUsedValueKey;
        }

        /// <summary>
        /// Eigenschaft gibt den internen gespeicherten gültigen Schlüssel zurück.
        /// </summary>
        public string UsedValueKey
        {
            get { return _usedValueKey; }
        }
    }
}
