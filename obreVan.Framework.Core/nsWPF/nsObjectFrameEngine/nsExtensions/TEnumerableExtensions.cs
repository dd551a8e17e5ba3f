/*
 * Copies any non-generic sequence into a new List, Collection or ObservableCollection whose
 * element type is chosen at run time. Each public method checks its arguments and passes an open
 * generic list type to CreateIList, which closes it over the target type and adds the items one by
 * one.
 */
#region Using Directive

using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

#endregion

namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine.nsExtensions
{
	public static class TEnumerableExtensions
	{
		private static IList CreateIList(IEnumerable AIEnumerable, Type AITargetType, Type AIListType)
		{
			// Creat List<T>
			Type vListType = AIListType.MakeGenericType(AITargetType);
			IList vList = (IList)Activator.CreateInstance(vListType);

			// Add all values to List
			foreach (Object aObj in AIEnumerable)
			{
				try
				{
					// IList.Add on the typed list throws an ArgumentException for an item of the
					// wrong type, or for a null item when the target is a value type. The catch
					// drops such items, so {1, "a", 2} with target int yields a List<int> holding
					// 1 and 2.
					vList.Add(aObj);
				}
				catch (ArgumentException) { }
			}

			return vList;

		}

		public static IList AsListOfType(this IEnumerable AIEnumerable, Type AITargetType)
        { 
			// Check Params
			if (AIEnumerable == null)
			{
				throw new ArgumentNullException("AIEnumerable");
			}
			if (AITargetType == null)
			{
				throw new ArgumentNullException("AITargetType");
			}

			return CreateIList(AIEnumerable, AITargetType, typeof(List<>));
        }

		public static IList AsCollectionOfType(this IEnumerable AIEnumerable, Type AITargetType)
		{
			// Check Params
			if (AIEnumerable == null)
			{
				throw new ArgumentNullException("AIEnumerable");
			}
			if (AITargetType == null)
			{
				throw new ArgumentNullException("AITargetType");
			}

			return CreateIList(AIEnumerable, AITargetType, typeof(Collection<>));
		}

		public static IList AsObservableOfType(this IEnumerable AIEnumerable, Type AITargetType)
		{
			// Check Params
			if (AIEnumerable == null)
			{
				throw new ArgumentNullException("AIEnumerable");
			}
			if (AITargetType == null)
			{
				throw new ArgumentNullException("AITargetType");
			}

			return CreateIList(AIEnumerable, AITargetType, typeof(ObservableCollection<>));
		}
	}
}
