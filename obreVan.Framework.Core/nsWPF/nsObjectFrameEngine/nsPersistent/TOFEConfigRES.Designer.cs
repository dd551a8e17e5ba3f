namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine.nsPersistent
{
    using System.Globalization;
    using System.Resources;

    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    internal class TOFEConfigRES
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new ResourceManager("nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine.nsPersistent.TOFEConfigRES", typeof(TOFEConfigRES).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string Exception_ViewNameIsEmpty
        {
            get { return ResourceManager.GetString("Exception_ViewNameIsEmpty", resourceCulture); }
        }

        internal static string Exception_ViewNameNotUnique
        {
            get { return ResourceManager.GetString("Exception_ViewNameNotUnique", resourceCulture); }
        }

        internal static string Exception_TypeNotFound
        {
            get { return ResourceManager.GetString("Exception_TypeNotFound", resourceCulture); }
        }

        internal static string Exception_DependencyPropertyNotFound
        {
            get { return ResourceManager.GetString("Exception_DependencyPropertyNotFound", resourceCulture); }
        }

        internal static string Exception_MemberNameIsEmpty
        {
            get { return ResourceManager.GetString("Exception_MemberNameIsEmpty", resourceCulture); }
        }
    }
}
