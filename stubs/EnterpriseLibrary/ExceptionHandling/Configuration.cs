// Stand-in for Enterprise Library Exception Handling configuration types (not served by any registry).
namespace Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.Configuration {
    using System.Configuration;
    using System.Xml;

    /// <summary>Section handler of "exceptionHandling": hands the section's XML to ExceptionPolicy.</summary>
    public class ExceptionHandlingSettings : IConfigurationSectionHandler {
        public object Create(object parent, object configContext, XmlNode section) {
            return section;
        }
    }

    /// <summary>Configuration data of a custom handler, named by ConfigurationElementTypeAttribute.</summary>
    public class CustomHandlerData {
    }
}
