/*
 * Wraps a norm administration record and gives access to its NormList array. GetNorm reads a norm
 * by position, GetIndexOfNorm finds its position by binary search, and FindNorms returns all norms
 * that match a search text.
 */
using System;
using System.Collections.Generic;
using BELNORO.MasterData.Types;

namespace BELNORO.MasterData.Logic
{
  public class TNormAdministration
  {
    private BELNORO.MasterData.Types.TMDNormAdministration _MDNormAdministration;

    public TNormAdministration(BELNORO.MasterData.Types.TMDNormAdministration aMDNormAdministration)
    {
      _MDNormAdministration = aMDNormAdministration;
    }

    public BELNORO.MasterData.Types.TMDNormAdministration MDNormAdministration
    {
      get { return _MDNormAdministration; }
    }

    public BELNORO.MasterData.Types.TMDNorm GetNorm(int aIndexOfNorm)
    {
      // Returns null instead of throwing when the list is missing or the index lies outside
      // 0..Length-1.
      if (_MDNormAdministration.NormList != null && _MDNormAdministration.NormList.Length > aIndexOfNorm && aIndexOfNorm >= 0)
        return _MDNormAdministration.NormList[aIndexOfNorm];
      else
        return null;
    }

    public int GetIndexOfNorm(BELNORO.MasterData.Types.TMDNorm aMDNorm)
    {
      if (_MDNormAdministration.NormList == null)
        return -1;
      // Array.BinarySearch only gives correct results if NormList is sorted by TMDNorm's own
      // ordering. A miss returns a negative number, the bitwise complement of the insertion point,
      // which can differ from the -1 returned for a null list.
      return Array.BinarySearch(_MDNormAdministration.NormList, aMDNorm);
    }

    public int GetIndexOfNorm(string aDocumentNumber)
    {
      // Builds a probe norm from the document number alone, so this lookup depends on how TMDNorm
      // compares instances built this way.
      BELNORO.MasterData.Types.TMDNorm lMDNorm = new BELNORO.MasterData.Types.TMDNorm(aDocumentNumber);
      return GetIndexOfNorm(lMDNorm);
    }

    public BELNORO.MasterData.Types.TMDNorm[] FindNorms(string aSearchText)
    {
      List<BELNORO.MasterData.Types.TMDNorm> result = new List<TMDNorm>();
      if (_MDNormAdministration.NormList != null)
      {
        foreach (BELNORO.MasterData.Types.TMDNorm lTMDNorm in _MDNormAdministration.NormList)
        {
          // Upper-casing both sides makes the match case-insensitive, and a hit in either the
          // number or the caption is enough.
          if (lTMDNorm.DocumentNumber.ToUpper().IndexOf(aSearchText.ToUpper()) > -1 || lTMDNorm.DocumentCaption.ToUpper().IndexOf(aSearchText.ToUpper()) > -1)
          {
            result.Add(lTMDNorm);
          }
        }
      }
      // The matches are re-sorted with TMDNormStringSort, so the result order need not follow
      // NormList order.
      result.Sort(new TMDNormStringSort());
      return result.ToArray();
    }
  }
}
