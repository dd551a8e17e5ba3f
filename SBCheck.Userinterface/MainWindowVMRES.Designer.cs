namespace SBCheck.Userinterface {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class MainWindowVMRES {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal MainWindowVMRES() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SBCheck.Userinterface.MainWindowVMRES", typeof(MainWindowVMRES).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Die Datei "{0}" wurde nicht gefunden..
        /// </summary>
        internal static string UI_Exception_FileNotFound {
            get {
                return ResourceManager.GetString("UI_Exception_FileNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Keine gültige GAEB-Datei.
        /// </summary>
        internal static string UI_Exception_InvalidGAEB_Caption {
            get {
                return ResourceManager.GetString("UI_Exception_InvalidGAEB_Caption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Die Datei ist keine gültige GAEB-DA-XML-Datei oder ihre Austauschphase passt nicht zur Dateiendung. Soll sie trotzdem geprüft werden?.
        /// </summary>
        internal static string UI_Exception_InvalidGAEB_Text {
            get {
                return ResourceManager.GetString("UI_Exception_InvalidGAEB_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ungültige XML-Datei.
        /// </summary>
        internal static string UI_Exception_InvalidXML_Caption {
            get {
                return ResourceManager.GetString("UI_Exception_InvalidXML_Caption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Die Datei ist keine gültige XML-Datei und kann nicht geprüft werden..
        /// </summary>
        internal static string UI_Exception_InvalidXML_Text {
            get {
                return ResourceManager.GetString("UI_Exception_InvalidXML_Text", resourceCulture);
            }
        }
    }
}
