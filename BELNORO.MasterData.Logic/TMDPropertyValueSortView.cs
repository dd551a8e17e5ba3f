using System;
using System.Collections;
using System.Collections.Generic;

using BELNORO.MasterData.Types;

namespace BELNORO.MasterData.Logic
{
  /// <summary>
  ///   Partikel des Typs TMDPropertyValue in der Reihenfolge der 'kopierten'
  ///   Sortierung bezueglich der Ansicht sortieren.
  /// </summary>
  public class TMDPropertyValueSortView : IComparer, IComparer<TMDPropertyValue>
  {
    public int Compare(object x, object y)
    {
      // The check needs the exact type, so derived types are rejected. A null argument throws
      // NullReferenceException here.
      if (x.GetType() != typeof (TMDPropertyValue)) throw new ArgumentException("x ist nicht von Typ '" + typeof (TMDPropertyValue).ToString() + "'.");
      if (y.GetType() != typeof (TMDPropertyValue)) throw new ArgumentException("y ist nicht von Typ '" + typeof (TMDPropertyValue).ToString() + "'.");

      TMDPropertyValue lMDPropertyValue = x as TMDPropertyValue;
      TMDPropertyValue lOtherMDPropertyValue = y as TMDPropertyValue;

      // MDPropertyValue in der Reihenfolge ihrer Sortierung bezueglich der
      // Ansicht sortieren
      int lResult = lMDPropertyValue.SortValueView.CompareTo(lOtherMDPropertyValue.SortValueView);
      // When SortValueView ties, TMDPropertyValue's own comparison decides, so distinct values
      // keep a fixed order.
      if (lResult != 0) return lResult;
      return lMDPropertyValue.CompareTo(lOtherMDPropertyValue);
    }

    /// <summary>
    /// This typed overload skips the type and null checks.
    /// </summary>
    public int Compare(TMDPropertyValue x, TMDPropertyValue y)
    {
      // MDPropertyValue in der Reihenfolge ihrer Sortierung bezueglich der
      // Ansicht sortieren
      int lResult = x.SortValueView.CompareTo(y.SortValueView);
      if (lResult != 0) return lResult;
      return x.CompareTo(y);
    }
  }
}
