namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine.Properties
{
    using System.Globalization;
    using System.Resources;

    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    internal class TSingleTypeViewRES
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new ResourceManager("nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine.Properties.TSingleTypeViewRES", typeof(TSingleTypeViewRES).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string Exception_NoAnalyserFound
        {
            get { return ResourceManager.GetString("Exception_NoAnalyserFound", resourceCulture); }
        }

        internal static string Exception_NoMemberEditor
        {
            get { return ResourceManager.GetString("Exception_NoMemberEditor", resourceCulture); }
        }

        internal static string Exception_EditorCouldNotCreated
        {
            get { return ResourceManager.GetString("Exception_EditorCouldNotCreated", resourceCulture); }
        }
    }
}
