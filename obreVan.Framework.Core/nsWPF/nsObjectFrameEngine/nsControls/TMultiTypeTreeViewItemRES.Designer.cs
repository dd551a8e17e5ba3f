namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine.nsControls {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class TMultiTypeTreeViewItemRES {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal TMultiTypeTreeViewItemRES() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine.nsControls.TMultiTy" +
                            "peTreeViewItemRES", typeof(TMultiTypeTreeViewItemRES).Assembly);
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
        
        internal static string Exception_CustomizeType {
            get {
                return ResourceManager.GetString("Exception_CustomizeType", resourceCulture);
            }
        }
        
        internal static string Exception_Get_ParentTreeView {
            get {
                return ResourceManager.GetString("Exception_Get_ParentTreeView", resourceCulture);
            }
        }
    }
}
