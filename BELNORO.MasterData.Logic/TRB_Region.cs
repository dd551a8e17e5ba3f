/*
 * Models a three-level region hierarchy in which a country holds states and each state holds
 * regions, with every level carrying an ID and a BEZ string from TRB_Base. Children are kept in
 * SortedLists keyed by ID. States and regions receive their parent reference through their own
 * constructor. Lookups return null on a missing key or an empty list rather than throwing.
 */
using System;
using System.Collections.Generic;

namespace BELNORO.MasterData.Logic
{

  #region Basistypen

  [Serializable()]
  public class TRB_Base
  {
    private string _ID;
    private string _BEZ;

    public TRB_Base(string id, string bez)
    {
      _ID = id;
      _BEZ = bez;
    }

    public string ID
    {
      get { return _ID; }
    }

    public string BEZ
    {
      get { return _BEZ; }
    }
  }

  [Serializable()]
  public class TRB_Land : TRB_Base
  {
    private SortedList<string, TRB_Bundesland> _Bundeslaender;

    public TRB_Land(string id, string bez)
      : base(id, bez)
    {
      _Bundeslaender = new SortedList<string, TRB_Bundesland>();
    }

    public void AddBundesland(TRB_Bundesland bundesland)
    {
      // SortedList.Add throws ArgumentException if a state with the same ID was already added. The
      // state's parent is not set here.
      _Bundeslaender.Add(bundesland.ID, bundesland);
    }

    #region Get-Methoden

    public TRB_Bundesland GetBundesland(string bundeslandID)
    {
      if (_Bundeslaender == null || _Bundeslaender.Count == 0)
        return null;

      TRB_Bundesland bundesland = null;
      if (_Bundeslaender.TryGetValue(bundeslandID, out bundesland))
      {
        return bundesland;
      }

      return null;
    }

    public TRB_Bundesland[] GetBundeslandArray()
    {
      // An empty collection yields null rather than an empty array, so callers must check for
      // null.
      if (_Bundeslaender == null || _Bundeslaender.Count == 0)
        return null;

      TRB_Bundesland[] bundeslaender = new TRB_Bundesland[_Bundeslaender.Count];
      // Values come out in ascending key order, so the array is sorted by ID.
      _Bundeslaender.Values.CopyTo(bundeslaender, 0);

      return bundeslaender;
    }

    #endregion Get-Methoden
  }

  [Serializable()]
  public class TRB_Region : TRB_Base
  {
    private TRB_Bundesland _ParentState;

    public TRB_Region(string id, string bez, TRB_Bundesland parent)
      : base(id, bez)
    {
      _ParentState = parent;
    }

    public TRB_Bundesland ParentState
    {
      get { return _ParentState; }
    }
  }

  [Serializable()]
  public class TRB_Bundesland : TRB_Base
  {
    private TRB_Land _ParentCountry;
    private SortedList<string, TRB_Region> _Regionen;

    public TRB_Bundesland(string id, string bez, TRB_Land parent)
      : base(id, bez)
    {
      _Regionen = new SortedList<string, TRB_Region>();
      _ParentCountry = parent;
    }

    public void AddRegion(TRB_Region region)
    {
      _Regionen.Add(region.ID, region);
    }


    #region Get-Methoden

    public TRB_Region GetRegion(string regionID)
    {
      if (_Regionen == null || _Regionen.Count == 0)
        return null;

      TRB_Region region = null;
      // TryGetValue sets region to null when the ID is absent, so a miss returns null.
      _Regionen.TryGetValue(regionID, out region);

      return region;
    }

    public TRB_Region[] GetRegionArray()
    {
      if (_Regionen == null || _Regionen.Count == 0)
        return null;

      TRB_Region[] regionen = new TRB_Region[_Regionen.Count];
      _Regionen.Values.CopyTo(regionen, 0);

      return regionen;
    }

    #endregion Get-Methoden
  }
  #endregion Basistypen
}
