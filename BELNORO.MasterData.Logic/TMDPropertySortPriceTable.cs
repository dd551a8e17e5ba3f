/*
 * Orders properties for the price table by SortValuePriceTable. Negative values sort last, and
 * ties fall back to the property's own CompareTo. The non-generic overload accepts only objects
 * whose exact type is TMDProperty and then forwards to the typed overload.
 */
using BELNORO.MasterData.Types;
using System;
using System.Collections;
using System.Collections.Generic;

namespace BELNORO.MasterData.Logic
{
	public class TMDPropertySortPriceTable : IComparer, IComparer<TMDProperty>
	{
		#region IComparer Members

		public int Compare(object x, object y)
		{
			// GetType is compared exactly, so subclasses are rejected as well, and a null argument
			// throws NullReferenceException.
			if (x.GetType() != typeof(TMDProperty))
			{
				throw new ArgumentException("x ist nicht von Typ '" + typeof(TMDProperty).ToString() + "'.");
			}
			if (y.GetType() != typeof(TMDProperty))
			{
				throw new ArgumentException("y ist nicht von Typ '" + typeof(TMDProperty).ToString() + "'.");
			}
			TMDProperty MDProperty1 = x as TMDProperty;
			TMDProperty MDProperty2 = y as TMDProperty;

			return Compare(MDProperty1, MDProperty2);
		}

		#endregion

		#region IComparer<TMDProperty> Members

		public int Compare(TMDProperty mdProperty1, TMDProperty mdProperty2)
		{
			int lSortValue1 = mdProperty1.SortValuePriceTable;
			int lSortValue2 = mdProperty2.SortValuePriceTable;
			// A negative value counts as int.MaxValue. For example, -1 against 5 compares
			// int.MaxValue with 5, so the property with -1 comes after the one with 5.
			if (lSortValue1 < 0)
				lSortValue1 = int.MaxValue;
			if (lSortValue2 < 0)
				lSortValue2 = int.MaxValue;
			int lCompare = lSortValue1.CompareTo(lSortValue2);
			if (lCompare != 0)
			{
				return lCompare;
			}
			else
			{
				return mdProperty1.CompareTo(mdProperty2);
			}
		}

		#endregion
	}
}
