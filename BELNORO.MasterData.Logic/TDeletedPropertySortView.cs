/*
 * Orders deleted properties by their property's SortValueView and falls back to the property's own
 * CompareTo on ties. A null argument or null MDProperty throws.
 */
using System;
using System.Collections.Generic;

namespace BELNORO.MasterData.Logic
{
	/// <summary>
	/// Klasse TDeletedPropertySortView.
	/// </summary>
	public class TDeletedPropertySortView : Comparer<TDeletedProperty>
	{
		public override int Compare(TDeletedProperty Property1, TDeletedProperty Property2)
		{
			int lCompare = Property1.MDProperty.SortValueView.CompareTo(Property2.MDProperty.SortValueView);
			if (lCompare != 0)
				return lCompare;
			return Property1.MDProperty.CompareTo(Property2.MDProperty);
		}
	}
}
