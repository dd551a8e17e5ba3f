/*
 * Tracks which properties, and which values of each property, are excluded. A TMDExclusions holds
 * one bit per property and one BitArray of values per property, and a null entry means none of
 * that property's values is excluded. The methods keep that null rule: excluding a whole property
 * drops its value bits, and clearing the last value bit resets the entry to null, so IsEmpty only
 * has to check for null entries. Union merges in another exclusion set by OR.
 */
using System;
using System.Collections;
using BELNORO.MasterData.Types;

namespace BELNORO.MasterData.Logic
{
	/// <summary>
	/// Klasse TExclusions.
	/// </summary>
	[Serializable]
	public class TExclusions
	{
		private TMDExclusions _MDExclusions;

		public TExclusions(int aPropertyCount)
		{
			_MDExclusions = new TMDExclusions(aPropertyCount);
		}

		public TExclusions(TMDExclusions aMDExclusions)
		{
			_MDExclusions = aMDExclusions;
		}

		public TMDExclusions MDExclusions
		{
			get { return _MDExclusions; }
		}


		public bool IsPropertyAllowed(int iIndex)
		{
			return !_MDExclusions.ExcludedMDProperties[iIndex];
		}

		public bool IsPropertyValueAllowed(int iIndexProperty, int iIndexValue)
		{
			// A null entry means that no value of this property is excluded.
			if (_MDExclusions.ExcludedMDPropertyValues[iIndexProperty] == null)
				return true;
			else
				return !_MDExclusions.ExcludedMDPropertyValues[iIndexProperty][iIndexValue];
		}

		public void ExcludeProperty(int iIndex)
		{
			_MDExclusions.ExcludedMDProperties[iIndex] = true;
			// The property as a whole is now excluded, so its value bits are dropped.
			_MDExclusions.ExcludedMDPropertyValues[iIndex] = null;
		}

		public void ExcludePropertyValue(int iIndexProperty, int iIndexValue, int iValueCount)
		{
			if (_MDExclusions.ExcludedMDPropertyValues[iIndexProperty] == null)
			{
				// The value array is created on first use with iValueCount false bits. Later calls
				// ignore iValueCount.
				_MDExclusions.ExcludedMDPropertyValues[iIndexProperty] = new BitArray(iValueCount, false);
			}
			_MDExclusions.ExcludedMDPropertyValues[iIndexProperty][iIndexValue] = true;
		}

		public void AllowProperty(int iIndex)
		{
			// After ExcludeProperty the value entry is null, so allowing the property again allows
			// all of its values.
			_MDExclusions.ExcludedMDProperties[iIndex] = false;
		}

		public bool IsEmpty()
		{
			if (TBALib.AreAllFalse(_MDExclusions.ExcludedMDProperties))
			{
				foreach (BitArray exclBitArray in _MDExclusions.ExcludedMDPropertyValues)
				{
					if (exclBitArray != null)
						return false;
				}
				return true;
			}
			return false;
		}

		public void AllowPropertyValue(int iIndexProperty, int iIndexValue)
		{
			if (_MDExclusions.ExcludedMDPropertyValues[iIndexProperty] == null)
				return;
			_MDExclusions.ExcludedMDPropertyValues[iIndexProperty][iIndexValue] = false;

			// Resetting to null here keeps IsEmpty correct once the last excluded value is
			// cleared.
			if (TBALib.AreAllFalse(_MDExclusions.ExcludedMDPropertyValues[iIndexProperty]))
			{
				_MDExclusions.ExcludedMDPropertyValues[iIndexProperty] = null;
			}
		}

		public void Union(TMDExclusions aExclusions)
		{
			// einmal die ausgeschlossenen Properties mit oder verknüpfen
			_MDExclusions.ExcludedMDProperties.Or(aExclusions.ExcludedMDProperties);

			// alle ausgeschlossenen Property-Werte mit oder verknüpfen
			// (außer die Properties selber, die sind schon oben verknüpft worden)
			for (int i = 0; i < _MDExclusions.ExcludedMDProperties.Count; ++i)
			{
				// After the OR, for example 010 with 001 giving 011, an excluded property loses
				// its value bits. BitArray.Or throws if the lengths differ.
				if (_MDExclusions.ExcludedMDProperties[i])
				{
					// alle Werte ausschliessen
					_MDExclusions.ExcludedMDPropertyValues[i] = null;
				}
				else if (aExclusions.ExcludedMDPropertyValues[i] != null)
				{
					if (_MDExclusions.ExcludedMDPropertyValues[i] == null)
					{
						// The array is cloned so that later changes here do not alter aExclusions.
						_MDExclusions.ExcludedMDPropertyValues[i] = (BitArray)aExclusions.ExcludedMDPropertyValues[i].Clone();
					}
					else
					{
						_MDExclusions.ExcludedMDPropertyValues[i].Or(aExclusions.ExcludedMDPropertyValues[i]);
					}
				}
			}
		}
	}
}
