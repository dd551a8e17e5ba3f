namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine
{
    using System.Globalization;
    using System.Resources;

    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    internal class TOFEXMLMemberInfoRES
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new ResourceManager("nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine.TOFEXMLMemberInfoRES", typeof(TOFEXMLMemberInfoRES).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string Value_DefaultXamlNameSpace
        {
            get { return ResourceManager.GetString("Value_DefaultXamlNameSpace", resourceCulture); }
        }

        internal static string Value_XXamlNameSpace
        {
            get { return ResourceManager.GetString("Value_XXamlNameSpace", resourceCulture); }
        }

        internal static string Exception_ValidationRuleNotCreated
        {
            get { return ResourceManager.GetString("Exception_ValidationRuleNotCreated", resourceCulture); }
        }

        internal static string Exception_TypeConverterNotCreated
        {
            get { return ResourceManager.GetString("Exception_TypeConverterNotCreated", resourceCulture); }
        }

        internal static string Exception_ErrorCreatingBindingExpression
        {
            get { return ResourceManager.GetString("Exception_ErrorCreatingBindingExpression", resourceCulture); }
        }

        internal static string Exception_NoMemberEditor
        {
            get { return ResourceManager.GetString("Exception_NoMemberEditor", resourceCulture); }
        }

        internal static string Exception_NoMultiBindingConverterIsSet
        {
            get { return ResourceManager.GetString("Exception_NoMultiBindingConverterIsSet", resourceCulture); }
        }

        internal static string Exception_InvalidConverterType
        {
            get { return ResourceManager.GetString("Exception_InvalidConverterType", resourceCulture); }
        }

        internal static string Exception_MemberNameIsNull
        {
            get { return ResourceManager.GetString("Exception_MemberNameIsNull", resourceCulture); }
        }

        internal static string Exception_EditorCouldNotCreated
        {
            get { return ResourceManager.GetString("Exception_EditorCouldNotCreated", resourceCulture); }
        }
    }
}
