using System;
using System.Collections;
using System.Collections.Generic;

using BELNORO.MasterData.Types;

namespace BELNORO.MasterData.Logic
{
  /// <summary>
  ///   Partikel des Typs 'TMDProperty' in der Reihenfolge ihrer
  ///   'kopierten' Sortierung bezueglich der Ansicht sortieren.
  /// </summary>
  public class TMDPropertySortView : IComparer, IComparer<TMDProperty>
  {
    public int Compare(object x, object y)
    {
      // The check needs the exact type, so a subclass of TMDProperty is rejected. A null argument
      // throws NullReferenceException, not ArgumentException.
      if (x.GetType() != typeof (TMDProperty)) throw new ArgumentException("x ist nicht von Typ '" + typeof (TMDProperty).ToString() + "'.");
      if (y.GetType() != typeof (TMDProperty)) throw new ArgumentException("y ist nicht von Typ '" + typeof (TMDProperty).ToString() + "'.");

      TMDProperty lMDProperty = x as TMDProperty;
      TMDProperty lOtherMDProperty = y as TMDProperty;

      int lResult = lMDProperty.SortValueView.CompareTo(lOtherMDProperty.SortValueView);
      // When SortValueView ties, TMDProperty's own ordering decides, so two distinct items don't
      // compare as equal.
      if (lResult != 0) return lResult;
      return lMDProperty.CompareTo(lOtherMDProperty);
    }

    /// <summary>
    /// This overload has no type or null checks.
    /// </summary>
    public int Compare(TMDProperty mdProperty1, TMDProperty mdProperty2)
    {
      // MDProperty werden in der Reihenfolge ihrer 'kopierten' Sortierung
      // bezueglich der Ansicht sortiert
      int lResult;
      lResult = mdProperty1.SortValueView.CompareTo(mdProperty2.SortValueView);
      if (lResult != 0) return lResult;
      return mdProperty1.CompareTo(mdProperty2);
    }
  }
}
