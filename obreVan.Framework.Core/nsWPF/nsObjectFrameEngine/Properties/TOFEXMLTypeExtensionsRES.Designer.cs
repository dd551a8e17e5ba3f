namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine.Properties
{
    using System.Globalization;
    using System.Resources;

    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    internal class TOFEXMLTypeExtensionsRES
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new ResourceManager("nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine.Properties.TOFEXMLTypeExtensionsRES", typeof(TOFEXMLTypeExtensionsRES).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string Exception_OFEAnalyserIsNull
        {
            get { return ResourceManager.GetString("Exception_OFEAnalyserIsNull", resourceCulture); }
        }

        internal static string Exception_TypeInfoIsNull
        {
            get { return ResourceManager.GetString("Exception_TypeInfoIsNull", resourceCulture); }
        }
    }
}
