/*
 * Walks an object frame configuration to collect the value keys that its editor controls declare,
 * and validates such configurations, for callers that pass the configuration as a plain object.
 * GetUsedValueNameList goes down from the config to its type views, then type configs, then editor
 * configs (both each type's own editors and the replacement editors of its members), and for each
 * editor reads the TOFEXMLUsedTValueKey attributes of its resolved type. Each overload
 * concatenates the lists of the level below, and duplicates are removed only at the top. Deriving
 * from MarshalByRefObject lets the helper be called across application domain boundaries.
 */
namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using nsvalviZo.nsFramework.nsCore.nsExceptionHandling;
    using nsvalviZo.nsFramework.nsCore.nsInterface;
    using nsControls.nsAttributes;
    using nsPersistent;
    public class TOFEXMLConfigHelper : MarshalByRefObject, IOFEXMLConfigHelper
    {
        private const string cEXCEPTION_POLICYNAME = "valviZo.Framework.Core";
        private List<string> CreateUsedValueNameList(TOFEConfig AIConfig)
        {
            if (AIConfig == null)
                throw new ArgumentNullException("AIConfig");

            List<string> lUsedValues = new List<string>();

            foreach (TTypeView lTypeView in AIConfig.TypeViewList)
            {
                lUsedValues.AddRange(CreateUsedValueNameList(lTypeView));   
            }

            return lUsedValues;
        }

        private List<string> CreateUsedValueNameList(TTypeView AITypeView)
        {
            List<string> lUsedValues = new List<string>();

            foreach (TTypeConfig lTypeConfig in AITypeView.TypeConfigList)
            {
                lUsedValues.AddRange(CreateUsedValueNameList(lTypeConfig));   
            }

            return lUsedValues;
        }

        /// <summary>
        /// Collects keys from the type's editor list and from the ReplaceEditorConfig of every
        /// member in every group; members without a replacement editor add nothing.
        /// </summary>
        private List<string> CreateUsedValueNameList(TTypeConfig AITypeConfig)
        {
            List<string> lUsedValues = new List<string>();

            foreach(TEditorConfig lEditorConfig in AITypeConfig.EditorConfigList)
            {
                lUsedValues.AddRange(CreateUsedValueNameList(lEditorConfig));
            }

            foreach(TGroupConfig lGroupConfig in AITypeConfig.GroupConfigList)
            {
                foreach(TMemberConfig lMemberConfig in lGroupConfig.MemberConfigList)
                {
                    if(lMemberConfig.ReplaceEditorConfig != null)
                    {
                        lUsedValues.AddRange(CreateUsedValueNameList(lMemberConfig.ReplaceEditorConfig));
                    }
                }
            }

            return lUsedValues;
        }

        /// <summary>
        /// Type.GetType with only a name returns null rather than throwing when the type is not
        /// found, so an unknown or missing editor type simply contributes no keys. Anything that
        /// does throw here is handed to the exception policy, and the keys gathered so far are
        /// returned, so one bad editor does not stop the walk if the policy returns.
        /// </summary>
        private List<string> CreateUsedValueNameList(TEditorConfig AIEditorConfig)
        {
            List<string> lUsedValues = new List<string>();

            Type lEditorType;
            TOFEXMLUsedTValueKey[] lUsedTValueKeys;

            try
            {
                // Überspringen wenn kein TypeName vorhanden ist
                if (string.IsNullOrEmpty(AIEditorConfig.TypeName))
                    return lUsedValues;

                // TypeName in Type konvertieren
                lEditorType = Type.GetType(AIEditorConfig.TypeName);
                if (lEditorType == null)
                    return lUsedValues;

                // Prüfen ob TOFEXMLUsedTValueKeys vorhanden sind       
                object[] lCustomAttributes = lEditorType.GetCustomAttributes(typeof(TOFEXMLUsedTValueKey), true);
                if (lCustomAttributes == null)
                    return lUsedValues;

                // TOFEXMLUsedTValueKeys vom Type Control sammeln
                lUsedTValueKeys = lCustomAttributes.OfType<TOFEXMLUsedTValueKey>().ToArray();

                // GetCustomAttributes was called with inherit set to true, so an editor derived
                // from a control that declares keys reports those keys as well.
                foreach (TOFEXMLUsedTValueKey lKey in lUsedTValueKeys)
                {
                    lUsedValues.Add(lKey.UsedValueKey);
                }
        
            }
            catch (Exception lEx)
            {
                TExceptionPolicy.HandleException(lEx, cEXCEPTION_POLICYNAME);
            }

            return lUsedValues;
        }
      
        #region IOFEXMLConfigHelper Member

        /// <summary>
        /// Only a TOFEConfig is accepted: null gives ArgumentNullException and any other type gives
        /// ArgumentException. Duplicates are removed here, so two editors that both declare the key
        /// "Unit" yield a single "Unit". Other failures go to the exception policy, and if the
        /// policy returns, the result is null rather than an empty array.
        /// </summary>
        public string[] GetUsedValueNameList(object AIConfig)
        {
            if (AIConfig == null)
                throw new ArgumentNullException("AIConfig");

            if (!(AIConfig is TOFEConfig))
                throw new ArgumentException("AIConfig");

            try
            {
                List<string> lUsedValues = CreateUsedValueNameList(AIConfig as TOFEConfig);

                if (lUsedValues == null)
                    return new string[0];

                return lUsedValues.Distinct().ToArray();
            }
            catch (Exception lEx)
            {
                TExceptionPolicy.HandleException(lEx, cEXCEPTION_POLICYNAME);
                return null;
            }
        }

        /// <summary>
        /// Returns null when TOFEConfig.Validate completes. Otherwise it returns a one-element
        /// array holding the full text of the thrown exception, stack trace included, so callers
        /// test for null rather than for an empty array.
        /// </summary>
        public string[] Validate(object AIConfig)
        {
            if (AIConfig == null)
                throw new ArgumentNullException("AIConfig");

            if (!(AIConfig is TOFEConfig))
                throw new ArgumentException("AIConfig");

            try
            {
                (AIConfig as TOFEConfig).Validate();
                return null;
            }
            catch (Exception lEx)
            {
                return new string[]{lEx.ToString()};
            }
        }
        
        /// <summary>
        /// A null lease keeps the remoted instance alive until its application domain unloads,
        /// instead of letting it expire after the default lease time.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        #endregion
    }
}
