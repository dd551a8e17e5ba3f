namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine
{
    using System.ComponentModel;
    using System.Globalization;
    using System.Resources;

    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    internal class TOFEXMLGroupInfoRES
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal TOFEXMLGroupInfoRES()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager lManager = new ResourceManager("nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine.TOFEXMLGroupInfoRES", typeof(TOFEXMLGroupInfoRES).Assembly);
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

        internal static string Value_DefaultGroupName
        {
            get
            {
                return ResourceManager.GetString("Value_DefaultGroupName", resourceCulture);
            }
        }
    }
}
