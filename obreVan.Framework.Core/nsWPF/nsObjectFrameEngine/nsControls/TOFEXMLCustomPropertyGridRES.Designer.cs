namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine.nsControls
{
    using System.Globalization;
    using System.Resources;

    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    internal class TOFEXMLCustomPropertyGridRES
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new ResourceManager("nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine.nsControls.TOFEXMLCustomPropertyGridRES", typeof(TOFEXMLCustomPropertyGridRES).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string Value_SortProperty
        {
            get { return ResourceManager.GetString("Value_SortProperty", resourceCulture); }
        }

        internal static string Value_DefaultGroupName
        {
            get { return ResourceManager.GetString("Value_DefaultGroupName", resourceCulture); }
        }

        internal static string Value_DefautMemberIconPath
        {
            get { return ResourceManager.GetString("Value_DefautMemberIconPath", resourceCulture); }
        }

        internal static string Value_SortByGroupImagePath
        {
            get { return ResourceManager.GetString("Value_SortByGroupImagePath", resourceCulture); }
        }

        internal static string Value_SortByPropertyImagePath
        {
            get { return ResourceManager.GetString("Value_SortByPropertyImagePath", resourceCulture); }
        }
    }
}
