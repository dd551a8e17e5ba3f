/*
 * Wraps a TMDDescriptorAdministration and looks descriptors up by caption. The lookups use binary
 * search, so DescriptorList must already be sorted in the order that TMDDescriptor's comparison
 * defines. A null list gives null or -1 instead of an exception.
 */
using System;
using System.Collections.Generic;
using BELNORO.MasterData.Types;

namespace BELNORO.MasterData.Logic
{
	/// <summary>
	/// Klasse TDescriptorAdministration.
	/// </summary>
	public class TDescriptorAdministration
	{
		private TMDDescriptorAdministration _MDDescriptorAdministration;

		public TDescriptorAdministration(TMDDescriptorAdministration aMDDescriptorAdministration)
		{
			_MDDescriptorAdministration = aMDDescriptorAdministration;
		}

		public TMDDescriptorAdministration MDDescriptorAdministration
		{
			get
			{
				return _MDDescriptorAdministration;
			}
		}

		public TMDDescriptor GetDescriptor(string aDescriptorCaption)
		{
			if (_MDDescriptorAdministration.DescriptorList == null)
				return null;
			// A probe descriptor built from the caption is searched for, so only the fields set by
			// that constructor take part in the comparison.
			int i = Array.BinarySearch(_MDDescriptorAdministration.DescriptorList, new TMDDescriptor(aDescriptorCaption));
			if (i < 0)
				return null;
			return _MDDescriptorAdministration.DescriptorList[i];
		}

		public int GetIndexOfDescriptor(string aDescriptorCaption)
		{
			TMDDescriptor lMDDescriptor = new TMDDescriptor(aDescriptorCaption);
			return GetIndexOfDescriptor(lMDDescriptor);
		}

		public int GetIndexOfDescriptor(TMDDescriptor aMDDescriptor)
		{
			if (MDDescriptorAdministration.DescriptorList == null)
				return -1;
			// When nothing is found, Array.BinarySearch returns a negative value, the complement
			// of the insertion point, and not always -1.
			return Array.BinarySearch<TMDDescriptor>(MDDescriptorAdministration.DescriptorList, aMDDescriptor);
		}

		public TMDDescriptor[] FindDescriptors(string aSearchText)
		{
			List<TMDDescriptor> lTMDDescriptorList = new List<TMDDescriptor>();
			if (_MDDescriptorAdministration.DescriptorList != null)
			{
				foreach (TMDDescriptor lMDDescriptor in _MDDescriptorAdministration.DescriptorList)
				{
					// The match ignores case by upper-casing both sides. An empty search text
					// matches every descriptor, and a null one throws.
					if (lMDDescriptor.Caption.ToUpper().IndexOf(aSearchText.ToUpper()) > -1)
						lTMDDescriptorList.Add(lMDDescriptor);
				}
			}
			// The result is sorted with TMDDescriptorStringSort, so it does not keep the order of
			// the list.
			lTMDDescriptorList.Sort(new TMDDescriptorStringSort());
			return lTMDDescriptorList.ToArray();
		}
	}
}
