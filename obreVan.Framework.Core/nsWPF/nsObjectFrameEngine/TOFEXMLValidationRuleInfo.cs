/*
 * Resolves a configured validation rule type and snapshots its parameters as an object array,
 * failing at construction when the type name is empty or cannot be resolved.
 */
namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine
{
    using System;
    using System.Linq;
    using nsPersistent;

    public class TOFEXMLValidationRuleInfo
    {
        private Type _tValidationRuleType = null;
        private object[] _aActivatorParams = null;

        internal TOFEXMLValidationRuleInfo(TValidationRuleConfig AIValidationRuleConfig)
        {
            if (AIValidationRuleConfig == null)
                throw new ArgumentNullException("AIValidationRuleConfig");

            _tValidationRuleType = string.IsNullOrEmpty(AIValidationRuleConfig.TypeName) ? null : Type.GetType(AIValidationRuleConfig.TypeName);
            if (_tValidationRuleType == null)
                throw new InvalidOperationException(string.Format(TOFEConfigRES.Exception_TypeNotFound, AIValidationRuleConfig.TypeName));

            // The copy is taken once, so later changes to the configuration's Params are not seen;
            // ActivatorParams returns this same array, not a copy.
            _aActivatorParams = AIValidationRuleConfig.Params.Cast<object>().ToArray();
        }

        public Type ValidationRuleType
        {
            get
            {
                return _tValidationRuleType;
            }
        }

        public object[] ActivatorParams
        {
            get
            {
                return _aActivatorParams;
            }
        }
    }
}
