namespace nsvalviZo.nsErrorReporting.nsClient {
    using System.Globalization;


    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class TProgramRES {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal TProgramRES() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("nsvalviZo.nsErrorReporting.nsClient.TProgramRES", typeof(TProgramRES).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string Exception_CreateDump {
            get {
                return ResourceManager.GetString("Exception_CreateDump", resourceCulture);
            }
        }
        
        internal static string Exception_SpiraProjectId {
            get {
                return ResourceManager.GetString("Exception_SpiraProjectId", resourceCulture);
            }
        }
        
        internal static string UI_ErrorReportDefinitionFilePath {
            get {
                return ResourceManager.GetString("UI_ErrorReportDefinitionFilePath", resourceCulture);
            }
        }
        
        internal static string UI_ProgramEnd {
            get {
                return ResourceManager.GetString("UI_ProgramEnd", resourceCulture);
            }
        }
    }
}
