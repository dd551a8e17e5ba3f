/*
 * Builds the TOFEXMLTypeInfo of an object or type from a named view of the loaded OFE
 * configuration. GetOFEXMLTypeInfo checks its argument and calls CreateTypeInfo. That method finds
 * the view and picks the type config, from the object if it implements IOFEXMLTypeSelector,
 * otherwise by walking the base type chain. It then turns each member config of every group into
 * member info through CreateMemberInfo. Objects can change the member list through
 * IOFEXMLDynamicConfig and hide members or make them read-only through IOFEXMLMemberSelector. A
 * member that fails is passed to the exception policy and left out, so the other members still
 * appear.
 */
namespace nsvalviZo.nsFramework.nsCore.nsModelFramework.nsProperties
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using nsvalviZo.nsFramework.nsCore.nsExceptionHandling;
    using nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine;
    using nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine.nsPersistent;

    /// <summary>
    /// Analysiert Objekte und Typen anhand einer geladenen OFE-Konfiguration (TOFEConfig) und liefert deren TOFEXMLTypeInfo.
    /// Die Anwendung setzt CurrentAnalyser, z.B. TOFEXMLAnalyser.CurrentAnalyser = new TOFEXMLAnalyser(TOFEConfig.LoadFromFile(...)).
    /// </summary>
    public class TOFEXMLAnalyser
    {
        private const string cEXCEPTION_POLICYNAME = "valviZo.Framework.Core";
        private const string cROOT_PARENT_MEMBERNAME = "";

        private static TOFEXMLAnalyser _currentAnalyser = null;
        private TOFEConfig _config = null;

        public TOFEXMLAnalyser(TOFEConfig AIConfig)
        {
            if (AIConfig == null)
                throw new ArgumentNullException("AIConfig");

            _config = AIConfig;
        }

        #region Private methods

        /// <summary>
        /// Tries the type itself first, then each base type, so a config for a derived type wins
        /// over one for its base. Example: with only a Control config, Button misses, ButtonBase
        /// misses and Control matches. Returns null when no level matches.
        /// </summary>
        private static TTypeConfig FindTypeConfig(TTypeView AITypeView, Type AIType)
        {
            for (Type lType = AIType; lType != null; lType = lType.BaseType)
            {
                TTypeConfig lTypeConfig = AITypeView.TypeConfigList.FirstOrDefault(lConfig => lConfig.GetTypeFromTypeName() == lType);
                if (lTypeConfig != null)
                    return lTypeConfig;
            }

            return null;
        }

        /// <summary>
        /// Only public instance properties count; a field or static member throws here, and
        /// CreateTypeInfo catches that per member.
        /// </summary>
        private static Type GetMemberType(Type AIType, string AIMemberName)
        {
            PropertyInfo lProperty = AIType.GetProperty(AIMemberName, BindingFlags.Public | BindingFlags.Instance);
            if (lProperty != null)
                return lProperty.PropertyType;

            throw new InvalidOperationException(string.Format(TOFEXMLAnalyserRES.Exception_MemberNotFound, AIType, AIMemberName));
        }

        private static TOFEXMLMemberInfo CreateMemberInfo(TTypeView AITypeView, TMemberConfig AIMemberConfig, Type AIType, object AIObj)
        {
            Type lMemberType = GetMemberType(AIType, AIMemberConfig.MemberName);

            // Editor des Members: ReplaceEditorConfig, sonst der Editor des Member-Typs in dieser Sicht.
            TEditorConfig lEditorConfig = AIMemberConfig.ReplaceEditorConfig;
            // Without a replacement editor, the first editor of the member type's config is used,
            // found by the same base-type walk. If there is still none, the member throws and is
            // skipped by the caller.
            if (lEditorConfig == null)
            {
                TTypeConfig lMemberTypeConfig = FindTypeConfig(AITypeView, lMemberType);
                if (lMemberTypeConfig != null)
                    lEditorConfig = lMemberTypeConfig.EditorConfigList.FirstOrDefault();
            }
            if (lEditorConfig == null)
                throw new InvalidOperationException(string.Format(TOFEXMLAnalyserRES.Exception_NoEditor, AIMemberConfig.MemberName));

            TOFEXMLMemberInfo lMemberInfo = new TOFEXMLMemberInfo(AIMemberConfig, lEditorConfig, cROOT_PARENT_MEMBERNAME, lMemberType);

            // Objects without a member selector get every member exactly as configured.
            IOFEXMLMemberSelector lSelector = AIObj as IOFEXMLMemberSelector;
            if (lSelector == null)
                return lMemberInfo;

            // InVisible yields null, which CreateTypeInfo leaves out. VisibleRead replaces a
            // writable member with one built from a read-only copy of its config. Every other
            // state keeps the member info unchanged.
            switch (lSelector.GetMemberDisplayState(lMemberInfo))
            {
                case TMemberVisibility.InVisible:
                    return null;
                case TMemberVisibility.VisibleRead:
                    if (!lMemberInfo.IsReadOnly)
                        return new TOFEXMLMemberInfo(AIMemberConfig.CreateReadOnlyCopy(), lEditorConfig, cROOT_PARENT_MEMBERNAME, lMemberType);
                    break;
            }

            return lMemberInfo;
        }

        private TOFEXMLTypeInfo CreateTypeInfo(string AIViewName, Type AIType, object AIObj)
        {
            // A missing view name throws outside the per-member try, so it reaches the caller; an
            // unknown view name only returns null.
            if (string.IsNullOrEmpty(AIViewName))
                throw new ArgumentNullException("AIViewName");

            TTypeView lTypeView = _config.TypeViewList.FirstOrDefault(lView => lView.Name == AIViewName);
            if (lTypeView == null)
                return null;

            IOFEXMLTypeSelector lTypeSelector = AIObj as IOFEXMLTypeSelector;
            // The object's type selector takes precedence over the base-type search; if it returns
            // null the whole result is null.
            TTypeConfig lTypeConfig = lTypeSelector != null ? lTypeSelector.GetTypeConfig(lTypeView) : FindTypeConfig(lTypeView, AIType);
            if (lTypeConfig == null)
                return null;

            List<TOFEXMLGroupInfo> lGroups = new List<TOFEXMLGroupInfo>();
            foreach (TGroupConfig lGroupConfig in lTypeConfig.GroupConfigList)
            {
                TMemberConfig[] lMemberConfigs = lGroupConfig.MemberConfigList.ToArray();
                // The dynamic config gets the member array of each group in turn and may return a
                // different set, which replaces the configured members for that object.
                IOFEXMLDynamicConfig lDynamicConfig = AIObj as IOFEXMLDynamicConfig;
                if (lDynamicConfig != null)
                    lMemberConfigs = lDynamicConfig.UpdateMemberConfig(lMemberConfigs);

                List<TOFEXMLMemberInfo> lMembers = new List<TOFEXMLMemberInfo>();
                foreach (TMemberConfig lMemberConfig in lMemberConfigs)
                {
                    // Each member is guarded on its own, so one failing member neither aborts its
                    // group nor the type info.
                    try
                    {
                        TOFEXMLMemberInfo lMemberInfo = CreateMemberInfo(lTypeView, lMemberConfig, AIType, AIObj);
                        if (lMemberInfo != null)
                            lMembers.Add(lMemberInfo);
                    }
                    catch (Exception lEx)
                    {
                        TExceptionPolicy.HandleException(lEx, cEXCEPTION_POLICYNAME);
                    }
                }

                // A group whose members are all hidden or failed is still added, with an empty
                // member array.
                lGroups.Add(new TOFEXMLGroupInfo(lGroupConfig, lMembers.ToArray()));
            }

            // AIObj is null when called with a Type, so the type info then has no object.
            return new TOFEXMLTypeInfo(lTypeConfig, AIObj, lGroups.ToArray());
        }

        #endregion

        #region Public

        /// <summary>
        /// Analyser der Anwendung; wird von der Anwendung gesetzt.
        /// </summary>
        public static TOFEXMLAnalyser CurrentAnalyser
        {
            get
            {
                return _currentAnalyser;
            }
            set
            {
                _currentAnalyser = value;
            }
        }

        public TOFEXMLTypeInfo GetOFEXMLTypeInfo(string AIViewName, object AIObj)
        {
            if (AIObj == null)
                throw new ArgumentNullException("AIObj");

            // Uses the runtime type, so an object of a derived class gets the config found for
            // that derived class first.
            return CreateTypeInfo(AIViewName, AIObj.GetType(), AIObj);
        }

        public TOFEXMLTypeInfo GetOFEXMLTypeInfo(string AIViewName, Type AIType)
        {
            if (AIType == null)
                throw new ArgumentNullException("AIType");

            // Without an object, no type selector, dynamic config or member selector can apply, so
            // the configuration alone decides.
            return CreateTypeInfo(AIViewName, AIType, null);
        }

        #endregion
    }
}
