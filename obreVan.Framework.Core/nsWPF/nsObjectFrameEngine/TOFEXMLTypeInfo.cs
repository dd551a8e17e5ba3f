/*
 * Wraps a type configuration, the object it describes and its member groups, and exposes them for
 * building an editor for that object. Name and description fall back to empty text, the configured
 * values are copied once into a name-keyed dictionary, and the members are flattened from the
 * groups on every read.
 */
namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Controls;
    using nsPersistent;

    public class TOFEXMLTypeInfo
    {
        private TTypeConfig _tcType = null;
        private object _oObject = null;
        private TOFEXMLGroupInfo[] _aGroups = null;
        private Dictionary<string, string> _dValues = new Dictionary<string, string>();

        /// <summary>
        /// The object may be null, but the configuration and the group array are required.
        /// </summary>
        internal TOFEXMLTypeInfo(TTypeConfig AITypeConfig, object AIObject, TOFEXMLGroupInfo[] AIGroups)
        {
            if (AITypeConfig == null)
                throw new ArgumentNullException("AITypeConfig");

            if (AIGroups == null)
                throw new ArgumentNullException("AIGroups");

            _tcType = AITypeConfig;
            _oObject = AIObject;
            _aGroups = AIGroups;

            // A later value with the same name overwrites an earlier one, so the last one wins.
            foreach (TValue lValue in AITypeConfig.Values)
                _dValues[lValue.Name] = lValue.Value;
        }

        /// <summary>
        /// Erzeugt den Editor des Typs (erster Editor der Typ-Konfiguration), bindet das analysierte Objekt
        /// an die BindingProperty und ruft IOFEXMLCustomize.CustomizeType mit denselben Argumenten auf.
        /// </summary>
        public Control CreateDefaultEditor(params object[] AIArgs)
        {
            // Without any editor configuration the method returns null instead of throwing.
            if (_tcType.EditorConfigList.Count < 1)
                return null;

            TOFEXMLEditorInfo lEditorInfo = new TOFEXMLEditorInfo(_tcType.EditorConfigList[0]);
            // Activator.CreateInstance needs a public parameterless constructor; a type that is
            // not a Control yields null here and the exception below.
            Control lEditor = Activator.CreateInstance(lEditorInfo.EditorType) as Control;
            if (lEditor == null)
                throw new InvalidOperationException(string.Format(TOFEXMLMemberInfoRES.Exception_NoMemberEditor, lEditorInfo.EditorType.Name));

            foreach (TOFEXMLPropertySetter lSetter in lEditorInfo.PropertySetters)
                lEditor.SetValue(lSetter.Property, lSetter.Value);

            // Setters are applied first, so if one targets the binding property the bound object
            // still wins; a null object leaves that property as the setters or defaults left it.
            if (_oObject != null)
                lEditor.SetValue(lEditorInfo.EditorBindingProperty, _oObject);

            IOFEXMLCustomize lCustomize = lEditor as IOFEXMLCustomize;
            if (lCustomize != null)
                lCustomize.CustomizeType(this, AIArgs);

            return lEditor;
        }

        public string Name
        {
            get
            {
                return _tcType.Name ?? string.Empty;
            }
        }

        public string Desc
        {
            get
            {
                return _tcType.Desc ?? string.Empty;
            }
        }

        public string Icon
        {
            get
            {
                return _tcType.Icon;
            }
        }

        /// <summary>
        /// Returns the internal dictionary itself, so a caller's changes are seen by every later
        /// reader.
        /// </summary>
        public Dictionary<string, string> Values
        {
            get
            {
                return _dValues;
            }
        }

        public TOFEXMLMemberInfo[] Members
        {
            get
            {
                // Builds a new array each time, members ordered group by group as the groups were
                // passed in.
                return _aGroups.SelectMany(lGroup => lGroup.Members).ToArray();
            }
        }
    }
}
