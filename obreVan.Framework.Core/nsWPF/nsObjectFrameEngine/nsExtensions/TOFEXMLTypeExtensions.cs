/*
 * Provides the Type-based counterpart of the object lookups, for metadata needed without an
 * instance. GetOFETypeInfo hands the Type itself to the current TOFEXMLAnalyser and returns its
 * result, possibly null. The name, description, icon and values getters build on it and turn a
 * null result into an InvalidOperationException naming the view and the type. Null types and empty
 * view names are rejected with ArgumentNullException, and a missing analyser raises a plain
 * Exception with a resource message.
 */
#region Using Directive

using System;
using System.Collections.Generic;
using nsvalviZo.nsFramework.nsCore.nsModelFramework.nsProperties;

#endregion

namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine.nsExtensions
{
	public static class TOFEXMLTypeExtensions
	{
		public static TOFEXMLTypeInfo GetOFETypeInfo(this Type AIObjType, String AIViewName)
		{
			if (AIObjType == null)
			{
				throw new ArgumentNullException("AIObjType");
			}
			if (String.IsNullOrEmpty(AIViewName))
			{
				throw new ArgumentNullException("AIViewName");
			}

			// A missing analyser is an exception rather than a null result, so a null return from
			// this method comes from the analyser lookup itself.
			TOFEXMLAnalyser vAnalyser = TOFEXMLAnalyser.CurrentAnalyser;
			if (vAnalyser == null)
			{
				throw new Exception(Properties.TOFEXMLTypeExtensionsRES.Exception_OFEAnalyserIsNull);
			}

			// The Type is passed rather than an instance, so the result depends on the type alone
			// and not on any object's state.
			return vAnalyser.GetOFEXMLTypeInfo(AIViewName, AIObjType);
		}

		public static String GetOFETypeName(this Type AIObjType, String AIViewName)
		{
			if (AIObjType == null)
			{
				throw new ArgumentNullException("AIObjType");
			}
			if (String.IsNullOrEmpty(AIViewName))
			{
				throw new ArgumentNullException("AIViewName");
			}

			// All four getters share this lookup, so the analyser check and the error handling
			// stay the same whichever value is asked for.
			TOFEXMLTypeInfo vTypeInfo = AIObjType.GetOFETypeInfo(AIViewName);
			if (vTypeInfo == null)
			{
				// AIObjType.ToString() gives the full type name, so typeof(string) is reported as
				// System.String.
				throw new InvalidOperationException(String.Format(Properties.TOFEXMLTypeExtensionsRES.Exception_TypeInfoIsNull, AIViewName, AIObjType.ToString()));
			}

			return vTypeInfo.Name;
		}

		public static String GetOFETypeDesc(this Type AIObjType, String AIViewName)
		{
			if (AIObjType == null)
			{
				throw new ArgumentNullException("AIObjType");
			}
			if (String.IsNullOrEmpty(AIViewName))
			{
				throw new ArgumentNullException("AIViewName");
			}

			TOFEXMLTypeInfo vTypeInfo = AIObjType.GetOFETypeInfo(AIViewName);
			if (vTypeInfo == null)
			{
				throw new InvalidOperationException(String.Format(Properties.TOFEXMLTypeExtensionsRES.Exception_TypeInfoIsNull, AIViewName, AIObjType.ToString()));
			}

			return vTypeInfo.Desc;
		}

		public static String GetOFETypeIcon(this Type AIObjType, String AIViewName)
		{
			if (AIObjType == null)
			{
				throw new ArgumentNullException("AIObjType");
			}
			if (String.IsNullOrEmpty(AIViewName))
			{
				throw new ArgumentNullException("AIViewName");
			}

			TOFEXMLTypeInfo vTypeInfo = AIObjType.GetOFETypeInfo(AIViewName);
			if (vTypeInfo == null)
			{
				throw new InvalidOperationException(String.Format(Properties.TOFEXMLTypeExtensionsRES.Exception_TypeInfoIsNull, AIViewName, AIObjType.ToString()));
			}

			return vTypeInfo.Icon;
		}

		public static Dictionary<String, String> GetOFETypeValues(this Type AIObjType, String AIViewName)
		{
			if (AIObjType == null)
			{
				throw new ArgumentNullException("AIObjType");
			}
			if (String.IsNullOrEmpty(AIViewName))
			{
				throw new ArgumentNullException("AIViewName");
			}

			TOFEXMLTypeInfo vTypeInfo = AIObjType.GetOFETypeInfo(AIViewName);
			if (vTypeInfo == null)
			{
				throw new InvalidOperationException(String.Format(Properties.TOFEXMLTypeExtensionsRES.Exception_TypeInfoIsNull, AIViewName, AIObjType.ToString()));
			}

			return vTypeInfo.Values;
        }
    }
}
