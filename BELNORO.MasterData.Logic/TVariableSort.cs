/*
 * Orders variables by their master-data Sort value, and on a tie by the master-data variable's own
 * comparison.
 */
namespace BELNORO.MasterData.Logic
{
  using System.Collections.Generic;

  /// <summary>
  /// Summary description for TVariableSort.
  /// </summary>
  public class TVariableSort : IComparer<TVariable>
  {
    public TVariableSort()
    {
    }

    public int Compare(TVariable x, TVariable y)
    {
      int v = x.MDVariable.Sort.CompareTo(y.MDVariable.Sort);
      if (v != 0)
        return v;
      return x.MDVariable.CompareTo(y.MDVariable);
    }
  }
}
