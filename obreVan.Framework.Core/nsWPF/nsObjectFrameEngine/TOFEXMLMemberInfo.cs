/*
 * Describes one configured member of an edited object and builds the WPF editor control bound to
 * it. The constructor resolves the member's editor, optional value converter and validation rules
 * from their configuration once. CreateEditor and CreateEditorWithMultiBinding then create the
 * editor, bind its configured dependency property, apply the editor's property setters, and
 * finally let the editor customise itself. The single path binds to one parent object; the multi
 * path binds the same member across several indexed items and needs a multi-value converter to
 * combine their values.
 */
namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Markup;
    using nsExceptionHandling;
    using nsPersistent;

    public class TOFEXMLMemberInfo
    {
        private const string cEXCEPTION_POLICYNAME = "valviZo.Framework.Core";
        private string _sName = string.Empty;
        private string _sDesc = string.Empty;
        /// <summary>
        /// Path prefix for the default binding, used only when the binding expression is empty.
        /// </summary>
        private string _sParentMemberName = string.Empty;
        /// <summary>
        /// XAML text of a Binding element; when it is not empty, it replaces the default path built
        /// from the parent and member names.
        /// </summary>
        private string _bindingExpression = string.Empty;
        
        private Dictionary<string, string> _dValues;
        private TOFEXMLEditorInfo _eiEditorInfo = null;
        /// <summary>
        /// Source configuration; MemberName and IsReadOnly are read from it each time they are
        /// needed.
        /// </summary>
        private TMemberConfig _mcMember = null;
        private Type _tMemberType = null;
        /// <summary>
        /// Null when no converter is configured or when its info could not be built.
        /// </summary>
        private TOFEXMLTypeConverterInfo _typeConverterInfo = null;
        private List<TOFEXMLValidationRuleInfo> _validationRules = null;

        /// <summary>
        /// Same handling as for group values: an entry with a duplicate or null name goes to the
        /// exception policy, and the first occurrence is kept.
        /// </summary>
        private Dictionary<string, string> GetValues(List<TValue> AIValues)
        {
            Dictionary<string, string> lValues = new Dictionary<string, string>();

            if (AIValues == null)
                return lValues;

            foreach (TValue lValue in AIValues)
            {
                try
                {
                    lValues.Add(lValue.Name, lValue.Value);
                }
                catch (Exception lEx)
                {
                    TExceptionPolicy.HandleException(lEx, cEXCEPTION_POLICYNAME);
                }
            }

            return lValues;
        }

        /// <summary>
        /// Editors that implement IOFEXMLCustomize receive this member info and the caller's
        /// arguments; other controls are left as they are.
        /// </summary>
        private void CustomizeEditor(Control AIEditor, params object[] AIArgs)
        {
            IOFEXMLCustomize lCustom = AIEditor as IOFEXMLCustomize;
            if (lCustom == null)
                return;

            lCustom.CustomizeMember(this, AIArgs);
        }

        /// <summary>
        /// Each rule type is instantiated with its ActivatorParams. A rule that cannot be created,
        /// or is not a ValidationRule, is handed to the exception policy and skipped, so the
        /// binding keeps the other rules.
        /// </summary>
        private void SetValidationRules(Binding AIEditorBinding)
        {
            foreach (TOFEXMLValidationRuleInfo lRuleInfo in _validationRules)
            {
                try
                {
                    ValidationRule lRule = Activator.CreateInstance(lRuleInfo.ValidationRuleType, lRuleInfo.ActivatorParams) as ValidationRule;
                    if (lRule == null)
                        throw new Exception(string.Format(TOFEXMLMemberInfoRES.Exception_ValidationRuleNotCreated, lRuleInfo.ValidationRuleType.Name));

                    AIEditorBinding.ValidationRules.Add(lRule);
                }
                catch (Exception lEx)
                {
                    TExceptionPolicy.HandleException(lEx, cEXCEPTION_POLICYNAME);
                }
            }
        }

        /// <summary>
        /// There is no per-rule catch here. The first rule that fails to be created stops the loop,
        /// and its exception leaves CreateMultiBinding, where CreateEditorWithMultiBinding wraps
        /// it.
        /// </summary>
        private void SetMultiBindingValidationRules(MultiBinding AIMultiBinding)
        {
            foreach (TOFEXMLValidationRuleInfo lRuleInfo in _validationRules)
            {
                ValidationRule lValidationRule = Activator.CreateInstance(lRuleInfo.ValidationRuleType, lRuleInfo.ActivatorParams) as ValidationRule;
                if (lValidationRule == null)
                    throw new Exception(string.Format(TOFEXMLMemberInfoRES.Exception_ValidationRuleNotCreated, lRuleInfo.ValidationRuleType.Name));

                AIMultiBinding.ValidationRules.Add(lValidationRule);
            }
        }

        /// <summary>
        /// Called only when a converter is configured. The converter is created with its
        /// parameterless constructor and assigned before its setters run, so a setter that throws
        /// leaves a partly configured converter on the binding; that exception goes to the
        /// exception policy.
        /// </summary>
        private void SetTypeConverter(Binding AIEditorBinding)
        {
            try
            {
                IValueConverter lConverter = Activator.CreateInstance(_typeConverterInfo.TypeConverterType) as IValueConverter;
                if (lConverter == null)
                    throw new Exception(string.Format(TOFEXMLMemberInfoRES.Exception_TypeConverterNotCreated, _typeConverterInfo.TypeConverterType.Name));
                AIEditorBinding.Converter = lConverter;
                DependencyObject lConvertorDepObject = lConverter as DependencyObject;
                // Setters carry dependency property values, so they can be applied only to
                // converters that are DependencyObjects; for any other converter they are ignored.
                if (lConvertorDepObject == null)
                    return;

                foreach (TOFEXMLPropertySetter lPropertySetter in _typeConverterInfo.PropertySetters)
                {
                    lConvertorDepObject.SetValue(lPropertySetter.Property, lPropertySetter.Value);
                }

            }
            catch (Exception exc)
            {
                TExceptionPolicy.HandleException(exc, cEXCEPTION_POLICYNAME);
            }

        }

        /// <summary>
        /// A multi binding needs a converter to combine its values. A missing converter, or one
        /// that is not an IMultiValueConverter, throws InvalidOperationException, and editor
        /// creation then fails.
        /// </summary>
        private void SetMultiBindingTypeConverter(MultiBinding AIMultiBinding)
        {
            if (_typeConverterInfo == null)
                throw new InvalidOperationException(TOFEXMLMemberInfoRES.Exception_NoMultiBindingConverterIsSet);

            IMultiValueConverter lConverter = Activator.CreateInstance(_typeConverterInfo.TypeConverterType) as IMultiValueConverter;
            if (lConverter == null)
                throw new InvalidOperationException(TOFEXMLMemberInfoRES.Exception_InvalidConverterType);
            AIMultiBinding.Converter = lConverter;
            DependencyObject lConvertorDepObject = lConverter as DependencyObject;
            if (lConvertorDepObject == null)
                return;

            foreach (TOFEXMLPropertySetter lPropertySetter in _typeConverterInfo.PropertySetters)
            {
                lConvertorDepObject.SetValue(lPropertySetter.Property, lPropertySetter.Value);
            }
        }

        /// <summary>
        /// Returns null both when nothing is configured and when building the info throws, so the
        /// result alone cannot tell these two cases apart.
        /// </summary>
        private TOFEXMLTypeConverterInfo GetTypeConverter(TTypeConverterConfig AIConverterConfig)
        {
            if (AIConverterConfig == null || string.IsNullOrEmpty(AIConverterConfig.TypeName))
                return null;

            try
            {
                return new TOFEXMLTypeConverterInfo(AIConverterConfig);
            }
            catch (Exception lEx)
            {
                TExceptionPolicy.HandleException(lEx, cEXCEPTION_POLICYNAME);
                return null;
            }
        }

        /// <summary>
        /// Never returns null; rule configs that cannot be built are handed to the exception policy
        /// and left out.
        /// </summary>
        private List<TOFEXMLValidationRuleInfo> GetValidationRules(List<TValidationRuleConfig> AIValidationRuleConfigs)
        {
            List<TOFEXMLValidationRuleInfo> lValidationRuleInfo = new List<TOFEXMLValidationRuleInfo>();
            if (AIValidationRuleConfigs == null)
                return lValidationRuleInfo;
            foreach (TValidationRuleConfig lValidationRuleConfig in AIValidationRuleConfigs)
            {
                try
                {
                    lValidationRuleInfo.Add(new TOFEXMLValidationRuleInfo(lValidationRuleConfig));
                }
                catch (Exception lEx)
                {
                    TExceptionPolicy.HandleException(lEx, cEXCEPTION_POLICYNAME);
                }
            }
            return lValidationRuleInfo;
        }

        /// <summary>
        /// Keeps only letters and digits so that the member path can serve as the control's Name;
        /// for example, "Address.Street_1" becomes "AddressStreet1", and a path made only of
        /// symbols gives an empty name.
        /// </summary>
        private string ConvertForName(string AIOldName)
        {
            string lNewName = string.Empty;
            foreach(char c in AIOldName)
            {
                if(char.IsLetterOrDigit(c))
                    lNewName += c;
            }
            return lNewName;
        }

        /// <summary>
        /// The expression is parsed as XAML and cast to Binding. A parse error or a different
        /// element type is rethrown as InvalidOperationException naming the member's display name,
        /// with the cause kept as the inner exception.
        /// </summary>
        private Binding CreateBindingExpression()
        {
            try
            {
                ParserContext lContext = GetXamlReaderParserContext();
                return (Binding)XamlReader.Parse(_bindingExpression, lContext);
            }
            catch (Exception lEx)
            {
                throw new InvalidOperationException(string.Format(TOFEXMLMemberInfoRES.Exception_ErrorCreatingBindingExpression, _sName), lEx);
            }
        }

        /// <summary>
        /// Prefixes the parsed path with the item index, so path "Street" with index 1 becomes
        /// "[1].Street" and each binding reads one element of an indexed source. Unlike the default
        /// multi path, the parent member name is not added here.
        /// </summary>
        private Binding CreateMultiBindingExpression(int AIBindingIndex)
        {
            try
            {
                ParserContext lContext = GetXamlReaderParserContext();
                Binding lBinding = XamlReader.Parse(_bindingExpression, lContext) as Binding;
                lBinding.Path.Path = "[" + AIBindingIndex + "]." + lBinding.Path.Path;
                return lBinding;
            }
            catch (Exception lEx)
            {
                throw new InvalidOperationException(string.Format(TOFEXMLMemberInfoRES.Exception_ErrorCreatingBindingExpression, _sName), lEx);
            }
        }

        /// <summary>
        /// Maps the default prefix and the "x" prefix to namespaces taken from resources, so
        /// expression text can use Binding and x: markup without declaring xmlns attributes.
        /// </summary>
        private ParserContext GetXamlReaderParserContext()
        {
            return new ParserContext
            {
                  XmlnsDictionary = 
                  { 
                    { string.Empty, TOFEXMLMemberInfoRES.Value_DefaultXamlNameSpace },
                    { "x", TOFEXMLMemberInfoRES.Value_XXamlNameSpace }
                  }
            };
        }

        /// <summary>
        /// All arguments must be non-null and the member name must not be empty. Name, description
        /// and binding expression are turned into empty strings when null. Building
        /// TOFEXMLEditorInfo throws when the editor type or binding property cannot be resolved, so
        /// such a member fails construction, while converter and rule problems only drop those
        /// parts.
        /// </summary>
        internal TOFEXMLMemberInfo(TMemberConfig AIMemberConfig, TEditorConfig AIEditorConfig, string AIParentMemberName, Type AIMemberType)
        {
            if (AIMemberConfig == null)
                throw new ArgumentNullException("AIMemberConfig");

            if (AIEditorConfig == null)
                throw new ArgumentNullException("AIEditorConfig");

            if (AIParentMemberName == null)
                throw new ArgumentNullException("AIParentMemberName");

            if (AIMemberType == null)
                throw new ArgumentNullException("AIMemberType");

            _mcMember = AIMemberConfig;
            if (string.IsNullOrEmpty(_mcMember.MemberName))
                throw new ArgumentException(TOFEXMLMemberInfoRES.Exception_MemberNameIsNull);

            // Values und Editor holen
            _sName = AIMemberConfig.Name;
            if (_sName == null)
                _sName = string.Empty;

            // Desc holen
            _sDesc = AIMemberConfig.Desc;
            if (_sDesc == null)
                _sDesc = string.Empty;

            // BindingExpression holen.
            _bindingExpression = AIMemberConfig.BindingExpression;
            if (_bindingExpression == null)
                _bindingExpression = string.Empty;

            _dValues = GetValues(AIMemberConfig.Values);
            _eiEditorInfo = new TOFEXMLEditorInfo(AIEditorConfig);
            _sParentMemberName = AIParentMemberName;
            _tMemberType = AIMemberType;

            // Prüfen ob TypeConverter vorhanden ist.
            _typeConverterInfo = GetTypeConverter(AIMemberConfig.TypeConverter);

            // ValidationRules von Config in TOFEXMLMemberInfo \ TOFEXMLValidationRuleInfo überführen
            _validationRules = GetValidationRules(AIMemberConfig.ValidationRules);
        }

        /// <summary>
        /// For the default path, parent "Customer" and member "Name" give "Customer.Name".
        /// Read-only members bind OneWay, so the editor never writes back. ExceptionValidationRule
        /// is added first so that exceptions thrown while updating the source show as validation
        /// errors. NotifyOnValidationError lets the editor raise Validation.Error events for them.
        /// </summary>
        internal Binding CreateBinding()
        {
            Binding lBinding = null;

            // Default BindingExpression wird verwendet.
            if (string.IsNullOrEmpty(_bindingExpression))
            {
                // Standard Binding
                lBinding = new Binding(this._sParentMemberName + "." + _mcMember.MemberName);
            }
            else
            {
                // Spezielle BindingExpression verwenden
                lBinding = CreateBindingExpression();
            }

            if(_mcMember.IsReadOnly())
                lBinding.Mode = BindingMode.OneWay;

            // ExceptionValidationRule hinzufügen
            lBinding.ValidationRules.Add(new ExceptionValidationRule());

            // ValidationRule hinzufügen
            SetValidationRules(lBinding);

            // TypeConverter setzen
            if (_typeConverterInfo != null)
            {
                SetTypeConverter(lBinding);
            }

            // NotifyOnValidationError setzen
            lBinding.NotifyOnValidationError = true;

            // Rückgabe.
            return lBinding;
        }

        /// <summary>
        /// Builds AIBindingCount child bindings, one per item. With the default paths, parent
        /// "Items", member "Price" and a count of 2 give "Items[0].Price" and "Items[1].Price". The
        /// converter then combines their values into the single editor property. Rules and
        /// converter are set up before the children, so a converter failure throws before any child
        /// binding is built.
        /// </summary>
        internal MultiBinding CreateMultiBinding(int AIBindingCount)
        {
            MultiBinding lMultiBinding = new MultiBinding();

            // ExceptionValidationRule hinzufügen
            lMultiBinding.ValidationRules.Add(new ExceptionValidationRule());

            // NotifyOnValidationError hinzufügen
            lMultiBinding.NotifyOnValidationError = true;

            // ValidatoinRules hinzufügen
            if (_mcMember.IsReadOnly())
                lMultiBinding.Mode = BindingMode.OneWay;
            SetMultiBindingValidationRules(lMultiBinding);

            // TypeConverter setzen
            SetMultiBindingTypeConverter(lMultiBinding);

            // Bindings hinzufügen
            for (int index = 0; index < AIBindingCount; index++)
            {
                Binding lBinding = null;

                // Default BindingExpression wird verwendet.
                if (string.IsNullOrEmpty(_bindingExpression))
                {
                    // Standard Binding
                    lBinding = new Binding(this._sParentMemberName + "[" + index + "]." + _mcMember.MemberName);
                }
                else
                {
                    // Spezielle BindingExpression verwenden
                    lBinding = CreateMultiBindingExpression(index);
                }

                // Binding hinzufügen
                lMultiBinding.Bindings.Add(lBinding);
            }

            // Rückgabe.
            return lMultiBinding;
        }

        /// <summary>
        /// Creates the editor through its type's parameterless constructor; a type that is not a
        /// Control throws. The binding is set before the property setters, and the setters run
        /// before CustomizeEditor, so customising code sees a bound, configured control. Any
        /// failure, binding creation included, is wrapped in one exception with a resource message
        /// and the cause as inner exception.
        /// </summary>
        public Control CreateEditor(params object[] AIArgs)
        {
            try
            {
                Control lEditor = Activator.CreateInstance(this._eiEditorInfo.EditorType) as Control;
                if (lEditor == null)
                {
                    throw (new Exception(string.Format(TOFEXMLMemberInfoRES.Exception_NoMemberEditor, this._eiEditorInfo.EditorType.Name)));
                }

                lEditor.Name = this.ConvertForName(_mcMember.MemberName);
                lEditor.SetBinding(this._eiEditorInfo.EditorBindingProperty, this.CreateBinding());

                // Property Setter durchlaufen
                foreach (TOFEXMLPropertySetter lSetter in _eiEditorInfo.PropertySetters)
                {
                    lEditor.SetValue(lSetter.Property, lSetter.Value);
                }

                CustomizeEditor(lEditor, AIArgs);

                return lEditor;
            }
            catch (Exception lEx)
            {
                throw new Exception(TOFEXMLMemberInfoRES.Exception_EditorCouldNotCreated, lEx);
              
            }
        }

        /// <summary>
        /// Follows the same steps as CreateEditor but binds through CreateMultiBinding. The count
        /// must be at least 1, and the member must have a multi-value converter configured.
        /// </summary>
        public Control CreateEditorWithMultiBinding(int AIBindingCount, params object[] AIArguments)
        {
            if (AIBindingCount < 1)
                throw new ArgumentNullException("AIBindingCount");

            try
            {
                Control lEditor = Activator.CreateInstance(this._eiEditorInfo.EditorType) as Control;
                if (lEditor == null)
                {
                    throw (new Exception(string.Format(TOFEXMLMemberInfoRES.Exception_NoMemberEditor, this._eiEditorInfo.EditorType.Name)));
                }

                lEditor.Name = this.ConvertForName(_mcMember.MemberName);
                lEditor.SetBinding(this._eiEditorInfo.EditorBindingProperty, this.CreateMultiBinding(AIBindingCount));

                // Property Setter durchlaufen
                foreach (TOFEXMLPropertySetter lSetter in _eiEditorInfo.PropertySetters)
                {
                    lEditor.SetValue(lSetter.Property, lSetter.Value);
                }

                CustomizeEditor(lEditor, AIArguments);

                return lEditor;
            }
            catch (Exception lEx)
            {
                throw new Exception(TOFEXMLMemberInfoRES.Exception_EditorCouldNotCreated, lEx);

            }
        }

        public string Name
        {
            get
            {
                return _sName;
            }
        }

        public string Desc
        {
            get
            {
                return _sDesc;
            }
        }

        public string ParentMemberName
        {
            get
            {
                return _sParentMemberName;
            }
        }

        public string BindingExpression
        {
            get
            {
                return _bindingExpression;
            }
        }

        /// <summary>
        /// Returns the stored dictionary, not a copy.
        /// </summary>
        public Dictionary<string, string> Values
        {
            get
            {
                return _dValues;
            }
        }

        public TOFEXMLEditorInfo Editor
        {
            get
            {
                return _eiEditorInfo;
            }
        }

        public string MemberName
        {
            get
            {
                return _mcMember.MemberName;
            }
        }

        public Type MemberType
        {
            get
            {
                return _tMemberType;
            }
        }

        /// <summary>
        /// Reads the configuration on each call instead of using a cached value.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return _mcMember.IsReadOnly();
            }
        }

        public TOFEXMLTypeConverterInfo TypeConverter
        {
            get
            {
                return _typeConverterInfo;
            }
        }

        /// <summary>
        /// Returns the stored list, so changes to it affect editors created afterwards, because the
        /// binding methods read this same list.
        /// </summary>
        public List<TOFEXMLValidationRuleInfo> ValidationRules
        {
            get
            {
                return _validationRules;
            }
        }
    }
}
