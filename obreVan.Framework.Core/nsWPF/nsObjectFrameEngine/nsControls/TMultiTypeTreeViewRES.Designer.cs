namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine.nsControls {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class TMultiTypeTreeViewRES {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal TMultiTypeTreeViewRES() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine.nsControls.TMultiTy" +
                            "peTreeViewRES", typeof(TMultiTypeTreeViewRES).Assembly);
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
        
        internal static string Exception_Analyser {
            get {
                return ResourceManager.GetString("Exception_Analyser", resourceCulture);
            }
        }
        
        internal static string Exception_Create_Editor {
            get {
                return ResourceManager.GetString("Exception_Create_Editor", resourceCulture);
            }
        }
        
        internal static string Exception_CreateChildByAnalyser {
            get {
                return ResourceManager.GetString("Exception_CreateChildByAnalyser", resourceCulture);
            }
        }
        
        internal static string Exception_DetailTypeView {
            get {
                return ResourceManager.GetString("Exception_DetailTypeView", resourceCulture);
            }
        }
        
        internal static string Exception_OFEXMLTypeInfo {
            get {
                return ResourceManager.GetString("Exception_OFEXMLTypeInfo", resourceCulture);
            }
        }
        
        internal static string Exception_PolicyName {
            get {
                return ResourceManager.GetString("Exception_PolicyName", resourceCulture);
            }
        }

        internal static string Exception_SelectedItemChange {
            get {
                return ResourceManager.GetString("Exception_SelectedItemChange", resourceCulture);
            }
        }
        
        internal static string Exception_SetOFEContext { 
            get {
                return ResourceManager.GetString("Exception_SetOFEContext", resourceCulture);
            }
        }
        
        internal static string Exception_TreeItemTypeView {
            get {
                return ResourceManager.GetString("Exception_TreeItemTypeView", resourceCulture);
            }
        }
        
        internal static string Exception_TreeView_SelectedItem {
            get {
                return ResourceManager.GetString("Exception_TreeView_SelectedItem", resourceCulture);
            }
        }
    }
}
