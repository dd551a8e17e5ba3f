/*
 * Orders TMDSubGroup items by SortValue first and falls back to the subgroup's own CompareTo when
 * two sort values are equal.
 */
using System.Collections.Generic;

using BELNORO.MasterData.Types;

namespace BELNORO.MasterData.Logic
{
  /// <summary>
  ///   Partikel des Typs 'TMDSubGroup' sortieren.
  /// </summary>
  public class TMDSubGroupSort : IComparer<TMDSubGroup>
  {
    public int Compare(TMDSubGroup x, TMDSubGroup y)
    {
      int lResult = x.SortValue.CompareTo(y.SortValue);
      if (lResult != 0) return lResult;
      return x.CompareTo(y);
    }
  }
}
