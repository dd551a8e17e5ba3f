namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine.nsControls.nsEditors
{
    using System.Globalization;
    using System.Resources;

    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    internal class TNumericEditorBaseRES
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new ResourceManager("nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine.nsControls.nsEditors.TNumericEditorBaseRES", typeof(TNumericEditorBaseRES).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string Value_InvalidValueToolTip
        {
            get { return ResourceManager.GetString("Value_InvalidValueToolTip", resourceCulture); }
        }
    }
}
