namespace nsvalviZo.nsFramework.nsCore.nsModelFramework.nsProperties
{
    using System.Globalization;
    using System.Resources;

    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    internal class TOFEXMLAnalyserRES
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new ResourceManager("nsvalviZo.nsFramework.nsCore.nsModelFramework.nsProperties.TOFEXMLAnalyserRES", typeof(TOFEXMLAnalyserRES).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string Exception_MemberNotFound
        {
            get { return ResourceManager.GetString("Exception_MemberNotFound", resourceCulture); }
        }

        internal static string Exception_NoEditor
        {
            get { return ResourceManager.GetString("Exception_NoEditor", resourceCulture); }
        }
    }
}
