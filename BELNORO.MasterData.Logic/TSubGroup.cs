/*
 * Holds the runtime state of one master-data subgroup. It keeps its own TVariable per definition
 * variable, per-value score and numeric arrays sized to the definition's PropertyValueList, an
 * overall score, the owning group and a merged flag. TSubGroupSort orders subgroups by the
 * definition's SortValue, with the definition's own comparison breaking ties.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BELNORO.MasterData.Types;


namespace BELNORO.MasterData.Logic
{
	[Serializable]
	public class TSubGroup
	{
		private TMDSubGroup _MDSubGroup;

		TVariable[] _VariableList;
		int _Score;
		int[] _ValueListScores;
		double[] _ValueListNumValues;
		TGroup _Group;
		bool _IsMerged= false;

		/// <summary>
		/// Arrays are created only for non-null definition lists; otherwise the matching properties
		/// return null. The score and numeric arrays share PropertyValueList's length, one slot per
		/// value at the same position. Each TVariable wraps the definition variable at the same
		/// index.
		/// </summary>
		public TSubGroup(TMDSubGroup aMDSubGroup)
		{
			_MDSubGroup= aMDSubGroup;
			
			if (aMDSubGroup.PropertyValueList != null)
			{
				int aLen= aMDSubGroup.PropertyValueList.Length;
				_ValueListScores= TLib.NewEmptyIntArray(aLen);
				_ValueListNumValues= TLib.NewEmptyDoubleArray(aLen);
			}

			if (aMDSubGroup.VariableList != null)
			{
				_VariableList= new TVariable[aMDSubGroup.VariableList.Length];

				for (int i= 0; i < aMDSubGroup.VariableList.Length; i++)
					_VariableList[i]= new TVariable(aMDSubGroup.VariableList[i]);
			}
		}


		public TMDSubGroup MDSubGroup
		{
			get
			{
				return _MDSubGroup;
			}
		}

		public bool IsMerged
		{
			get { return _IsMerged; }
			set { _IsMerged= value; }
		}

		public TGroup Group
		{
			get { return _Group; }
			set { _Group= value; }
		}

		public int Score
		{
			get { return _Score; }
			set { _Score= value; }
		}

		public int[] ValueListScores
		{
			get { return _ValueListScores; }
		}

		public double[] ValueListNumValues
		{
			get { return _ValueListNumValues; }
		}

		public TVariable[] VariableList
		{
			get { return _VariableList; }
		}

	}

	/// <summary>
	/// Both overloads order subgroups by SortValue and then by the definition's comparison; the
	/// non-generic one also demands exactly TSubGroup.
	/// </summary>
	public class TSubGroupSort : IComparer, IComparer<TSubGroup>
  {
    #region IComparer Members

    public int Compare(object x, object y)
    {
      if (x.GetType() != typeof(TSubGroup)) throw new ArgumentException("x ist nicht von Typ '" + typeof(TSubGroup).ToString() + "'.");
      if (y.GetType() != typeof(TSubGroup)) throw new ArgumentException("y ist nicht von Typ '" + typeof(TSubGroup).ToString() + "'.");

      TSubGroup xSubGroup = x as TSubGroup;
      TSubGroup ySubGroup = y as TSubGroup;

      // A subgroup without a definition compares equal to any other in the non-generic overload;
      // the generic overload has no such check.
      if (xSubGroup.MDSubGroup == null) return 0;
      if (ySubGroup.MDSubGroup == null) return 0;

      int aResult= xSubGroup.MDSubGroup.SortValue.CompareTo(ySubGroup.MDSubGroup.SortValue);
      if (aResult != 0) return aResult;

      return xSubGroup.MDSubGroup.CompareTo(ySubGroup.MDSubGroup);
     
    }

    #endregion

    #region IComparer<TSubGroup> Members

    public int Compare(TSubGroup x, TSubGroup y)
    {
      int aResult= x.MDSubGroup.SortValue.CompareTo(y.MDSubGroup.SortValue);
      if (aResult != 0) return aResult;
      return x.MDSubGroup.CompareTo(y.MDSubGroup);
    }

    #endregion
  }
}
