/*
 * Provides extension methods that look up the view metadata of an object instance in the current
 * TOFEXMLAnalyser for a named view. GetOFETypeInfo returns whatever the analyser gives, null
 * included. The name, description, icon and values getters each go through it and throw
 * InvalidOperationException, naming the view and the runtime type, when no info exists. Every
 * method rejects a null object or an empty view name with ArgumentNullException, and a missing
 * analyser surfaces as a plain Exception.
 */
#region Using Directive

using System;
using System.Collections.Generic;

using nsvalviZo.nsFramework.nsCore.nsModelFramework.nsProperties;

#endregion

namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine.nsExtensions
{
	public static class TOFEXMLObjectExtension
	{
		public static TOFEXMLTypeInfo GetOFETypeInfo(this Object AIObj, String AIViewName)
		{
			if (AIObj == null)
			{
				throw new ArgumentNullException("AIObj");
			}
			if (String.IsNullOrEmpty(AIViewName))
			{
				throw new ArgumentNullException("AIViewName");
			}

			// A null CurrentAnalyser throws instead of returning null, so callers can tell a
			// missing analyser from a missing view entry.
			TOFEXMLAnalyser vAnalyser = TOFEXMLAnalyser.CurrentAnalyser;
			if (vAnalyser == null)
			{
				throw new Exception(Properties.TOFEXMLObjectExtensionsRES.Exception_OFEAnalyserIsNull);
			}

			// A null result means the view has no entry for this object, and it is returned
			// unchanged for the caller to test.
			return vAnalyser.GetOFEXMLTypeInfo(AIViewName, AIObj);
		}

		public static String GetOFETypeName(this Object AIObj, String AIViewName)
		{
			if (AIObj == null)
			{
				throw new ArgumentNullException("AIObj");
			}
			if (String.IsNullOrEmpty(AIViewName))
			{
				throw new ArgumentNullException("AIViewName");
			}

			// The shared lookup runs the same argument checks again, so each check here only makes
			// the failure surface before the analyser is touched.
			TOFEXMLTypeInfo vTypeInfo = AIObj.GetOFETypeInfo(AIViewName);
			if (vTypeInfo == null)
			{
				// The message gets the view name and the full runtime type name, so a string
				// instance is reported as System.String.
				throw new InvalidOperationException(String.Format(Properties.TOFEXMLObjectExtensionsRES.Exception_TypeInfoIsNull, AIViewName, AIObj.GetType().ToString()));
			}

			return vTypeInfo.Name;
		}

		public static String GetOFETypeDesc(this Object AIObj, String AIViewName)
		{
			if (AIObj == null)
			{
				throw new ArgumentNullException("AIObj");
			}
			if (String.IsNullOrEmpty(AIViewName))
			{
				throw new ArgumentNullException("AIViewName");
			}

			TOFEXMLTypeInfo vTypeInfo = AIObj.GetOFETypeInfo(AIViewName);
			if (vTypeInfo == null)
			{
				throw new InvalidOperationException(String.Format(Properties.TOFEXMLObjectExtensionsRES.Exception_TypeInfoIsNull, AIViewName, AIObj.GetType().ToString()));
			}

			return vTypeInfo.Desc;
		}

		public static String GetOFETypeIcon(this Object AIObj, String AIViewName)
		{
			if (AIObj == null)
			{
				throw new ArgumentNullException("AIObj");
			}
			if (String.IsNullOrEmpty(AIViewName))
			{
				throw new ArgumentNullException("AIViewName");
			}

			TOFEXMLTypeInfo vTypeInfo = AIObj.GetOFETypeInfo(AIViewName);
			if (vTypeInfo == null)
			{
				throw new InvalidOperationException(String.Format(Properties.TOFEXMLObjectExtensionsRES.Exception_TypeInfoIsNull, AIViewName, AIObj.GetType().ToString()));
			}

			return vTypeInfo.Icon;
		}

		public static Dictionary<String, String> GetOFETypeValues(this Object AIObj, String AIViewName)
		{
			if (AIObj == null)
			{
				throw new ArgumentNullException("AIObj");
			}
			if (String.IsNullOrEmpty(AIViewName))
			{
				throw new ArgumentNullException("AIViewName");
			}

			TOFEXMLTypeInfo vTypeInfo = AIObj.GetOFETypeInfo(AIViewName);
			if (vTypeInfo == null)
			{
				throw new InvalidOperationException(String.Format(Properties.TOFEXMLObjectExtensionsRES.Exception_TypeInfoIsNull, AIViewName, AIObj.GetType().ToString()));
			}

			return vTypeInfo.Values;
        }
    }
}
