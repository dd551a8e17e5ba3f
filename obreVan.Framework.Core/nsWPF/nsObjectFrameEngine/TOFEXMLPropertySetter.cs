/*
 * Turns one persisted property setter into a resolved DependencyProperty and a value already
 * converted to that property's type, ready for SetValue. All resolution happens once in the
 * constructor, which throws instead of leaving a half-built setter; the two properties only return
 * what it stored.
 */
namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine
{
    using System;
    using System.ComponentModel;
    using System.Windows;
    using nsPersistent;

    public class TOFEXMLPropertySetter
    {
        private DependencyProperty _dpProperty = null;
        private object _oValue = null;

        /// <summary>
        /// Converting with the invariant culture keeps parsing independent of the current culture,
        /// e.g. a double property with text "1.5" becomes 1.5 on every machine; string and object
        /// properties keep the raw text, and text the converter cannot handle throws here.
        /// </summary>
        internal TOFEXMLPropertySetter(TPropertySetter AIPropertySetter)
        {
            if (AIPropertySetter == null)
                throw new ArgumentNullException("AIPropertySetter");

            // An empty name and a name Type.GetType cannot resolve both end in the same exception.
            Type lOwnerType = string.IsNullOrEmpty(AIPropertySetter.TypeName) ? null : Type.GetType(AIPropertySetter.TypeName);
            if (lOwnerType == null)
                throw new InvalidOperationException(string.Format(TOFEConfigRES.Exception_TypeNotFound, AIPropertySetter.TypeName));

            _dpProperty = TEditorConfig.FindDependencyProperty(lOwnerType, AIPropertySetter.Property);
            if (_dpProperty == null)
                throw new InvalidOperationException(string.Format(TOFEConfigRES.Exception_DependencyPropertyNotFound, AIPropertySetter.TypeName, AIPropertySetter.Property));

            // Text in den Typ der DependencyProperty wandeln.
            if (_dpProperty.PropertyType == typeof(string) || _dpProperty.PropertyType == typeof(object))
                _oValue = AIPropertySetter.Value;
            else
                _oValue = TypeDescriptor.GetConverter(_dpProperty.PropertyType).ConvertFromInvariantString(AIPropertySetter.Value);
        }

        public DependencyProperty Property
        {
            get
            {
                return _dpProperty;
            }
        }

        public object Value
        {
            get
            {
                return _oValue;
            }
        }
    }
}
