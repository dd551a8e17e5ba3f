// Stand-in for Enterprise Library Common (not served by any registry): only the attribute the handlers carry.
namespace Microsoft.Practices.EnterpriseLibrary.Common.Configuration {
    using System;

    /// <summary>Names the configuration data class that describes the attributed handler.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ConfigurationElementTypeAttribute : Attribute {
        public ConfigurationElementTypeAttribute(Type configurationType) {
            ConfigurationType = configurationType;
        }

        public Type ConfigurationType { get; }
    }
}
