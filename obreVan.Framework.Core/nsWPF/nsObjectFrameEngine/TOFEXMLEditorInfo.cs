/*
 * Resolves an editor configuration into the runtime pieces needed to build an editor control: the
 * control type, the dependency property that receives the member binding, and the property setters
 * to apply afterwards. The constructor does all of this resolution once and throws if the type or
 * the binding property cannot be resolved, so every instance has both of them set.
 */
namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using nsExceptionHandling;
    using nsPersistent;
    public class TOFEXMLEditorInfo
    {
        private const string cEXCEPTION_POLICYNAME = "valviZo.Framework.Core";
        private Type _tEditorType = null;
        private DependencyProperty _dpBindingProperty = null;
        private List<TOFEXMLPropertySetter> _lPropertySetters = null;

        /// <summary>
        /// Each setter is converted on its own. A setter whose conversion throws is handed to the
        /// exception policy and left out, so the result can be shorter than the input list.
        /// </summary>
        private List<TOFEXMLPropertySetter> GetPropertySetters(List<TPropertySetter> AIPropertySetters)
        {
            if (AIPropertySetters == null)
                throw new ArgumentNullException("AIPropertySetters");

            List<TOFEXMLPropertySetter> lPropertySetters = new List<TOFEXMLPropertySetter>();

            foreach(TPropertySetter lSetter in AIPropertySetters)
            {
                try
                {
                    lPropertySetters.Add(new TOFEXMLPropertySetter(lSetter));
                }
                catch(Exception lEx)
                {
                    TExceptionPolicy.HandleException(lEx, cEXCEPTION_POLICYNAME);
                }
            }

            return lPropertySetters;
        }

        /// <summary>
        /// Called with the editor chosen for a member; a missing editor type or binding property
        /// ends construction with an exception that carries the resource message, and the setters
        /// are read only after both checks pass.
        /// </summary>
        internal TOFEXMLEditorInfo(TEditorConfig AIEditorConfig)
        {
            if (AIEditorConfig == null)
                throw new ArgumentNullException("AIEditorConfig");

            // EditorType prüfen.
            _tEditorType = AIEditorConfig.GetTypeFromTypeName();
            if (_tEditorType == null)
                throw (new System.Exception(TOFEXMLEditorInfoRES.Exception_EditorTypeIsNull));

            // DependencyProperty prüfen.
            _dpBindingProperty = AIEditorConfig.GetDependencyProperty();
            if (_dpBindingProperty == null)
                throw (new System.Exception(TOFEXMLEditorInfoRES.Exception_DependencyPropertyIsNull));

            // PropertySetters prüfen
            _lPropertySetters = GetPropertySetters(AIEditorConfig.PropertySetterList);
        }

        public Type EditorType
        {
            get
            {
                return _tEditorType;
            }
        }

        public DependencyProperty EditorBindingProperty
        {
            get
            {
                return _dpBindingProperty;
            }
        }

        /// <summary>
        /// Returns a new array on each call, so callers cannot change the stored setter list.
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
