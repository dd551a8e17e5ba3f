/*
 * Resolves a configured converter type and builds one resolved property setter per configured
 * setter, in configuration order. Construction fails as a whole if the type name cannot be
 * resolved or any single setter fails.
 */
namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine
{
    using System;
    using System.Collections.Generic;
    using nsPersistent;

    public class TOFEXMLTypeConverterInfo
    {
        private Type _tTypeConverterType = null;
        private List<TOFEXMLPropertySetter> _lPropertySetters = new List<TOFEXMLPropertySetter>();

        internal TOFEXMLTypeConverterInfo(TTypeConverterConfig AIConverterConfig)
        {
            if (AIConverterConfig == null)
                throw new ArgumentNullException("AIConverterConfig");

            // Without assembly qualification, Type.GetType only searches the calling assembly and
            // mscorlib.
            _tTypeConverterType = string.IsNullOrEmpty(AIConverterConfig.TypeName) ? null : Type.GetType(AIConverterConfig.TypeName);
            if (_tTypeConverterType == null)
                throw new InvalidOperationException(string.Format(TOFEConfigRES.Exception_TypeNotFound, AIConverterConfig.TypeName));

            foreach (TPropertySetter lSetter in AIConverterConfig.PropertySetterList)
                _lPropertySetters.Add(new TOFEXMLPropertySetter(lSetter));
        }

        public Type TypeConverterType
        {
            get
            {
                return _tTypeConverterType;
            }
        }

        /// <summary>
        /// Returns a fresh array on each call, so callers cannot add or remove setters in the
        /// stored list.
        /// </summary>
        public TOFEXMLPropertySetter[] PropertySetters
        {
            get
            {
                return _lPropertySetters.ToArray();
            }
        }
    }
}
