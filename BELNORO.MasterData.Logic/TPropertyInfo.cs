/*
 * Pairs a property ID with an index and orders first by ID, then by index, so sorting groups
 * entries with equal IDs in index order.
 */
using System;

namespace BELNORO.MasterData.Logic
{
  [Serializable()]
  public class TPropertyInfo : IComparable<TPropertyInfo>
  {
    public int ID;
    public int Index;

    public TPropertyInfo(int aID, int aIndex)
    {
      this.ID = aID;
      this.Index = aIndex;
    }

    public int CompareTo(TPropertyInfo other)
    {
      int result = this.ID.CompareTo(other.ID);
      if (result != 0) return result;
      return this.Index.CompareTo(other.Index);
    }
  }
}
