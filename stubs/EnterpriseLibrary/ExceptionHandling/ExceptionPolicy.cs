// Stand-in for Enterprise Library Exception Handling (not served by any registry): ExceptionPolicy and the
// members its callers use, driven by the "exceptionHandling" section of the application's configuration:
//   <exceptionPolicies><add name="policy"><exceptionTypes>
//     <add type="System.Exception, mscorlib" postHandlingAction="None|NotifyRethrow|ThrowNewException">
//       <exceptionHandlers><add name="h" type="Handler, Assembly" anyOther="setting" /></exceptionHandlers>
//     </add></exceptionTypes></add></exceptionPolicies>
namespace Microsoft.Practices.EnterpriseLibrary.ExceptionHandling {
    using System;
    using System.Collections.Specialized;
    using System.Configuration;
    using System.Linq;
    using System.Xml;

    /// <summary>A handler in a policy's chain; custom handlers have a (NameValueCollection) constructor.</summary>
    public interface IExceptionHandler {
        Exception HandleException(Exception exception, Guid handlingInstanceId);
    }

    public static class ExceptionPolicy {
        /// <summary>Runs the handlers configured for the exception's type; true means the caller should rethrow.</summary>
        /// <exception cref="ConfigurationErrorsException">the policy is not configured</exception>
        public static bool HandleException(Exception exceptionToHandle, string policyName) {
            if (exceptionToHandle == null) {
                throw new ArgumentNullException(nameof(exceptionToHandle));
            }
            var policy = (ConfigurationManager.GetSection("exceptionHandling") as XmlNode)?
                .SelectNodes("exceptionPolicies/add").Cast<XmlElement>()
                .FirstOrDefault(e => e.GetAttribute("name") == policyName);
            if (policy == null) {
                throw new ConfigurationErrorsException($"The exception policy '{policyName}' is not configured.");
            }
            var entries = policy.SelectNodes("exceptionTypes/add").Cast<XmlElement>().ToList();
            for (var type = exceptionToHandle.GetType(); type != null; type = type.BaseType) {
                var entry = entries.FirstOrDefault(e => Type.GetType(e.GetAttribute("type"), true) == type);
                if (entry != null) {
                    return HandleWith(entry, exceptionToHandle);
                }
            }
            return true;
        }

        private static bool HandleWith(XmlElement entry, Exception exception) {
            var handlingInstanceId = Guid.NewGuid();
            foreach (XmlElement handler in entry.SelectNodes("exceptionHandlers/add")) {
                var settings = new NameValueCollection();
                foreach (XmlAttribute attribute in handler.Attributes) {
                    if (attribute.Name != "name" && attribute.Name != "type") {
                        settings.Add(attribute.Name, attribute.Value);
                    }
                }
                var instance = (IExceptionHandler)Activator.CreateInstance(Type.GetType(handler.GetAttribute("type"), true), settings);
                exception = instance.HandleException(exception, handlingInstanceId);
            }
            switch (entry.GetAttribute("postHandlingAction")) {
                case "None":
                    return false;
                case "ThrowNewException":
                    throw exception;
                default:
                    return true;
            }
        }
    }
}
