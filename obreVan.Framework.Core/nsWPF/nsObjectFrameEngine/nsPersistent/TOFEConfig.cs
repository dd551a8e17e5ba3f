/*
 * Holds the OFE configuration as a list of named views, reads it from an XML file with
 * XmlSerializer and checks it. LoadFromFile does not call Validate, so a loaded configuration
 * stays unchecked until Validate runs. Validate walks the views, their type configurations,
 * editors and the members of each group. The private helpers below it resolve type names and
 * dependency properties and throw InvalidOperationException with a TOFEConfigRES message at the
 * first problem; they share no state.
 */
namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine.nsPersistent
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml.Serialization;

    /// <summary>
    /// OFE-Konfiguration: alle Sichten (TTypeView), gelesen mit dem XmlSerializer.
    /// </summary>
    [Serializable]
    public class TOFEConfig
    {
        public List<TTypeView> TypeViewList { get; set; } = new List<TTypeView>();

        #region Load

        /// <summary>
        /// Errors from opening the file or from XmlSerializer propagate unchanged, and the using
        /// block closes the stream in both cases.
        /// </summary>
        public static TOFEConfig LoadFromFile(string AIFileName)
        {
            using (FileStream lStream = File.OpenRead(AIFileName))
            {
                return (TOFEConfig)new XmlSerializer(typeof(TOFEConfig)).Deserialize(lStream);
            }
        }

        #endregion

        #region Validate

        private static Type ValidateType(string AITypeName)
        {
            // A null or empty name skips Type.GetType and ends in the same exception. Type.GetType
            // returns null for an unknown name instead of throwing, and a name without an assembly
            // is looked up only in the calling assembly and mscorlib.
            Type lType = string.IsNullOrEmpty(AITypeName) ? null : Type.GetType(AITypeName);
            if (lType == null)
                throw new InvalidOperationException(string.Format(TOFEConfigRES.Exception_TypeNotFound, AITypeName));

            return lType;
        }

        private static void ValidatePropertySetters(List<TPropertySetter> AIPropertySetters)
        {
            foreach (TPropertySetter lSetter in AIPropertySetters)
            {
                // ValidateType throws first for an unknown type, so the dependency-property
                // message only appears for types that resolve; Value is never checked.
                if (TEditorConfig.FindDependencyProperty(ValidateType(lSetter.TypeName), lSetter.Property) == null)
                    throw new InvalidOperationException(string.Format(TOFEConfigRES.Exception_DependencyPropertyNotFound, lSetter.TypeName, lSetter.Property));
            }
        }

        private static void ValidateEditor(TEditorConfig AIEditorConfig)
        {
            // The editor type is resolved before GetDependencyProperty runs, and the message names
            // BindingProperty as the property that was not found.
            ValidateType(AIEditorConfig.TypeName);
            if (AIEditorConfig.GetDependencyProperty() == null)
                throw new InvalidOperationException(string.Format(TOFEConfigRES.Exception_DependencyPropertyNotFound, AIEditorConfig.TypeName, AIEditorConfig.BindingProperty));

            ValidatePropertySetters(AIEditorConfig.PropertySetterList);
        }

        private static void ValidateMember(TTypeConfig AITypeConfig, TMemberConfig AIMemberConfig)
        {
            if (string.IsNullOrEmpty(AIMemberConfig.MemberName))
                throw new InvalidOperationException(string.Format(TOFEConfigRES.Exception_MemberNameIsEmpty, AITypeConfig.TypeName));

            // The replacement editor and the converter are optional; null skips their checks.
            if (AIMemberConfig.ReplaceEditorConfig != null)
                ValidateEditor(AIMemberConfig.ReplaceEditorConfig);

            if (AIMemberConfig.TypeConverter != null)
            {
                ValidateType(AIMemberConfig.TypeConverter.TypeName);
                ValidatePropertySetters(AIMemberConfig.TypeConverter.PropertySetterList);
            }

            // Only the rule types are resolved; Params are not checked against any constructor.
            foreach (TValidationRuleConfig lRule in AIMemberConfig.ValidationRules)
                ValidateType(lRule.TypeName);
        }

        /// <summary>
        /// Prüft die Konfiguration und wirft beim ersten Fehler eine Exception.
        /// </summary>
        public void Validate()
        {
            // The HashSet compares ordinally, so views "Default" and "default" both pass, while a
            // second "Default" makes Add return false and throws.
            HashSet<string> lViewNames = new HashSet<string>();

            foreach (TTypeView lTypeView in TypeViewList)
            {
                if (string.IsNullOrEmpty(lTypeView.Name))
                    throw new InvalidOperationException(TOFEConfigRES.Exception_ViewNameIsEmpty);

                if (!lViewNames.Add(lTypeView.Name))
                    throw new InvalidOperationException(string.Format(TOFEConfigRES.Exception_ViewNameNotUnique, lTypeView.Name));

                // Each type is resolved before its editors, and all its editors are checked before
                // any group member, which decides which error is reported first.
                foreach (TTypeConfig lTypeConfig in lTypeView.TypeConfigList)
                {
                    ValidateType(lTypeConfig.TypeName);

                    foreach (TEditorConfig lEditorConfig in lTypeConfig.EditorConfigList)
                        ValidateEditor(lEditorConfig);

                    foreach (TGroupConfig lGroupConfig in lTypeConfig.GroupConfigList)
                        foreach (TMemberConfig lMemberConfig in lGroupConfig.MemberConfigList)
                            ValidateMember(lTypeConfig, lMemberConfig);
                }
            }
        }

        #endregion
    }
}
