namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine
{
    using System.ComponentModel;
    using System.Globalization;
    using System.Resources;

    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    internal class TOFEXMLEditorInfoRES
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal TOFEXMLEditorInfoRES()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager lManager = new ResourceManager("nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine.TOFEXMLEditorInfoRES", typeof(TOFEXMLEditorInfoRES).Assembly);
                    resourceMan = lManager;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string Exception_DependencyPropertyIsNull
        {
            get
            {
                return ResourceManager.GetString("Exception_DependencyPropertyIsNull", resourceCulture);
            }
        }

        internal static string Exception_EditorTypeIsNull
        {
            get
            {
                return ResourceManager.GetString("Exception_EditorTypeIsNull", resourceCulture);
            }
        }
    }
}
