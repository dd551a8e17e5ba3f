/*
 * Holds the display data for one group of members: a name, a description, the member infos built
 * by the caller, and the group's name/value pairs. The constructor copies the member array and
 * fills in missing text, so the getters never return null for name, description or values.
 */
namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using nsExceptionHandling;
    using nsPersistent;

    public class TOFEXMLGroupInfo
    {
        private const string cEXCEPTION_POLICYNAME = "valviZo.Framework.Core";
        private string _name;
        private string _description;
        private List<TOFEXMLMemberInfo> _memberInfos;
        private Dictionary<string, string> _values;

        /// <summary>
        /// Duplicate or null names make Dictionary.Add throw; that entry is handed to the exception
        /// policy, and if the policy returns, the next entry is still read, so the first occurrence
        /// wins. Example: ("Width","10") then ("Width","20") gives Width=10.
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

        internal TOFEXMLGroupInfo(TGroupConfig AIGroupConfig, TOFEXMLMemberInfo[] AIMemberInfoList)
        {
            if (AIGroupConfig == null)
                throw new ArgumentNullException("AIGroupConfig");

            if (AIMemberInfoList == null)
                throw new ArgumentNullException("AIMemberInfoList");

            _memberInfos = new List<TOFEXMLMemberInfo>(AIMemberInfoList);
            _values = GetValues(AIGroupConfig.Values);

            _name = AIGroupConfig.Name;
            // Both null and empty names fall back to the localised default group name, while an
            // empty description is kept as it is.
            if (string.IsNullOrEmpty(_name))
                _name = TOFEXMLGroupInfoRES.Value_DefaultGroupName;

            _description = AIGroupConfig.Description;
            if (_description == null)
                _description = string.Empty;
        }

        public string Name
        {
            get
            {
                return _name;
            }
        }

        public string Description
        {
            get
            {
                return _description;
            }
        }

        /// <summary>
        /// Returns a copy on each call, whereas Values returns the stored dictionary itself, so
        /// changes made to that dictionary are seen by every holder.
        /// </summary>
        public TOFEXMLMemberInfo[] Members
        {
            get
            {
                return _memberInfos.ToArray();
            }
        }

        public Dictionary<string, string> Values
        {
            get
            {
                return _values;
            }
        }
    }
}
