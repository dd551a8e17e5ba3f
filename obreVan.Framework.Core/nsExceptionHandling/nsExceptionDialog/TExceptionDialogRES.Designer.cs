namespace nsvalviZo.nsFramework.nsCore.nsExceptionHandling.nsExceptionDialog {
    using System.Globalization;


    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class TExceptionDialogRES {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal TExceptionDialogRES() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("nsvalviZo.nsFramework.nsCore.nsExceptionHandling.nsExceptionDialog.TExceptionDialogRES", typeof(TExceptionDialogRES).Assembly);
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
        
        internal static string Exception_ApplicationNameIsNotSet {
            get {
                return ResourceManager.GetString("Exception_ApplicationNameIsNotSet", resourceCulture);
            }
        }
        
        internal static string Exception_CompanyNameIsNotSet {
            get {
                return ResourceManager.GetString("Exception_CompanyNameIsNotSet", resourceCulture);
            }
        }
        
        internal static string Exception_EMAILRecipianIsNotSet {
            get {
                return ResourceManager.GetString("Exception_EMAILRecipianIsNotSet", resourceCulture);
            }
        }
        
        internal static string Exception_MainModuleNotExist {
            get {
                return ResourceManager.GetString("Exception_MainModuleNotExist", resourceCulture);
            }
        }
        
        internal static string Exception_PolicyName {
            get {
                return ResourceManager.GetString("Exception_PolicyName", resourceCulture);
            }
        }
        
        internal static string Exception_SpiraProjectNameIsNotSet {
            get {
                return ResourceManager.GetString("Exception_SpiraProjectNameIsNotSet", resourceCulture);
            }
        }
        
        internal static string UI_ExceptionCollectionMessage {
            get {
                return ResourceManager.GetString("UI_ExceptionCollectionMessage", resourceCulture);
            }
        }
        
        internal static string UI_MessageBoxCaption_ErrorReportException {
            get {
                return ResourceManager.GetString("UI_MessageBoxCaption_ErrorReportException", resourceCulture);
            }
        }
        
        internal static string UI_MessageBoxMessage_ErrorReportException {
            get {
                return ResourceManager.GetString("UI_MessageBoxMessage_ErrorReportException", resourceCulture);
            }
        }
        
        internal static string UI_WaitingByDumpProcessMessage {
            get {
                return ResourceManager.GetString("UI_WaitingByDumpProcessMessage", resourceCulture);
            }
        }
    }
}
