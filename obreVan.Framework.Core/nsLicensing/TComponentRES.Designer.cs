namespace nsvalviZo.nsFramework.nsCore.nsLicensing
{
    using System;
    using System.Diagnostics;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Resources;
    using System.Globalization;

    /// <summary>
    ///   Ein stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    [GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), DebuggerNonUserCodeAttribute()]
    internal class TComponentRES
    {
        private static System.Resources.ResourceManager resourceMan;

        private static System.Globalization.CultureInfo resourceCulture;

        internal TComponentRES()
        {
        }

        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    var temp = new System.Resources.ResourceManager("nsvalviZo.nsFramework.nsCore.nsLicensing.TComponentRES", typeof(TComponentRES).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcenzuordnungen, die diese stark typisierte Ressourcenklasse verwenden.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The Array containing the members {0} must have exacly {1} elements ähnelt.
        /// </summary>
        internal static string Exception_ChangeCount {
            get {
                return ResourceManager.GetString("Exception_ChangeCount", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die you must pass in a member of type {0} to serialize or deserialize {1} ähnelt.
        /// </summary>
        internal static string Exception_InvalidContextType {
            get {
                return ResourceManager.GetString("Exception_InvalidContextType", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The array containing the members {0} must have fewer or exactly {1} elements ähnelt.
        /// </summary>
        internal static string Exception_MaxCount {
            get {
                return ResourceManager.GetString("Exception_MaxCount", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The array containing the members {0} must have more or exactly {1} elements ähnelt.
        /// </summary>
        internal static string Exception_MinCount {
            get {
                return ResourceManager.GetString("Exception_MinCount", resourceCulture);
            }
        }
    }
}
