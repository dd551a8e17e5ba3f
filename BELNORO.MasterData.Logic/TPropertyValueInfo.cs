/*
 * Serializable key for one property slot of a template item, with public mutable fields that carry
 * the chosen value and long-text details next to the key. CompareTo ignores ValueID, so two
 * entries can sort as equal while == reports them unequal.
 */
using System;

namespace BELNORO.MasterData.Logic
{
  /// <summary>
  /// Schlüssel einer Vorlagenposition: Merkmal (ID, Index) mit gewählter Ausprägung, numerischem Wert oder Textergänzung.
  /// Sortiert wird nach ID und Index, verglichen (==, !=) nach ID, Index und ValueID.
  /// </summary>
  [Serializable()]
  public class TPropertyValueInfo : IComparable<TPropertyValueInfo>
  {
    public int ID;
    public int Index;
    public int ValueID;
    /// <summary>
    /// Starts as NaN, which compares unequal to every number, itself included.
    /// </summary>
    public double NumericValue = double.NaN;
    public bool IsTextComplement;
    public string LongTextBody;
    public bool IsShortTextPart;

    public TPropertyValueInfo(int aID, int aIndex)
    {
      this.ID = aID;
      this.Index = aIndex;
    }

    public int CompareTo(TPropertyValueInfo other)
    {
      int result = this.ID.CompareTo(other.ID);
      if (result != 0) return result;
      return this.Index.CompareTo(other.Index);
    }

    public static bool operator ==(TPropertyValueInfo a, TPropertyValueInfo b)
    {
      if (ReferenceEquals(a, b)) return true;
      if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) return false;
      return a.ID == b.ID && a.Index == b.Index && a.ValueID == b.ValueID;
    }

    public static bool operator !=(TPropertyValueInfo a, TPropertyValueInfo b)
    {
      return !(a == b);
    }

    public override bool Equals(object obj)
    {
      return this == (obj as TPropertyValueInfo);
    }

    public override int GetHashCode()
    {
      // Mixes the same three fields that == uses and wraps on overflow. For example, ID 1, Index 2
      // and ValueID 3 give (397+2)*397+3 = 158406.
      return (ID * 397 + Index) * 397 + ValueID;
    }
  }
}
