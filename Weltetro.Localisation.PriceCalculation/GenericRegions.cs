/*
 * Provides per-state and per-country tables that map an id to three region ids (min, mid and max),
 * built on TTable. The table name and all column names come from appSettings, so these keys must
 * be configured before any instance is built. A private constructor reads them and fills
 * _ColumnNames, and each public constructor chains to it before calling the matching TTable
 * Initialize overload. Lookups build a filter of the form idColumn='value' and read a single
 * column.
 */
using System;
using System.Configuration;

namespace Weltetro.Localisation.PriceCalculation
{

  [Serializable]
  public class TGenericStateRegion : TTable
  {
    private String _id;
    private String _MinRegionId;
    private String _MidRegionId;
    private String _MaxRegionId;

    /// <summary>
    /// Every public constructor calls this one first, so _ColumnNames is already set when
    /// Initialize runs.
    /// </summary>
    private TGenericStateRegion()
        : base(ConfigurationManager.AppSettings.Get("Price_Table_GenericStateRegion"))
    {
      _id = ConfigurationManager.AppSettings.Get("Price_GenericStateRegion_StateId");
      _MinRegionId = ConfigurationManager.AppSettings.Get("Price_GenericStateRegion_MINRegionId");
      _MidRegionId = ConfigurationManager.AppSettings.Get("Price_GenericStateRegion_MIDRegionId");
      _MaxRegionId = ConfigurationManager.AppSettings.Get("Price_GenericStateRegion_MAXRegionId");
      _ColumnNames = new string[] {_id, _MinRegionId, _MidRegionId, _MaxRegionId};
    }

    public TGenericStateRegion(System.Data.Common.DbConnection pConnection)
        : this()
    {
      Initialize(pConnection, _ColumnNames);
    }

    public TGenericStateRegion(String pMinimizedString)
        : this()
    {
      Initialize(pMinimizedString);
    }

    public TGenericStateRegion(System.Data.DataTable pDataTable, String pStateId = null)
        : this()
    {
      // The id column is always passed; a null or empty pStateId passes null in place of a
      // one-element array holding that id.
      Initialize(pDataTable, _id, String.IsNullOrEmpty(pStateId) ? null : new string[] { pStateId });
    }

    public TGenericStateRegion(System.IO.Stream pStream)
        : this()
    {
      Initialize(pStream);
    }

    /// <summary>
    /// Single quotes are doubled and null becomes an empty string, so O'Brien yields the filter
    /// StateColumn='O''Brien' instead of breaking the quoting; the result is trimmed of padding.
    /// </summary>
    public String minRegionId(String pStateId)
    {
      return GetValue<String>(_id + "='" + (pStateId ?? String.Empty).Replace("'", "''") + "'", _MinRegionId).Trim();
    }

    public String midRegionId(String pStateId)
    {
      return GetValue<String>(_id + "='" + (pStateId ?? String.Empty).Replace("'", "''") + "'", _MidRegionId).Trim();
    }

    public String maxRegionId(String pStateId)
    {
      return GetValue<String>(_id + "='" + (pStateId ?? String.Empty).Replace("'", "''") + "'", _MaxRegionId).Trim();
    }
  }


  [Serializable]
  public class TGenericCountryRegion : TTable
  {
    private String _Id;
    private String _MinRegionId;
    private String _MidRegionId;
    private String _MaxRegionId;

    /// <summary>
    /// Same setup as the state table, but every name is read from the Price_GenericCountryRegion_*
    /// keys.
    /// </summary>
    private TGenericCountryRegion()
        : base(ConfigurationManager.AppSettings.Get("Price_Table_GenericCountryRegion"))
    {
      _Id = ConfigurationManager.AppSettings.Get("Price_GenericCountryRegion_CountryId");
      _MinRegionId = ConfigurationManager.AppSettings.Get("Price_GenericCountryRegion_MINRegionId");
      _MidRegionId = ConfigurationManager.AppSettings.Get("Price_GenericCountryRegion_MIDRegionId");
      _MaxRegionId = ConfigurationManager.AppSettings.Get("Price_GenericCountryRegion_MAXRegionId");
      _ColumnNames = new string[] {_Id, _MinRegionId, _MidRegionId, _MaxRegionId};
    }

    public TGenericCountryRegion(System.Data.Common.DbConnection pConnection)
        : this()
    {
      Initialize(pConnection, _ColumnNames);
    }

    public TGenericCountryRegion(String pMinimizedString)
        : this()
    {
      Initialize(pMinimizedString);
    }

    public TGenericCountryRegion(System.Data.DataTable pDataTable, String pCountryId = null) :
        this()
    {
      Initialize(pDataTable, _Id, String.IsNullOrEmpty(pCountryId) ? null : new string[] { pCountryId });
    }
    public TGenericCountryRegion(System.IO.Stream pStream)
        : this()
    {
      Initialize(pStream);
    }

    /// <summary>
    /// Builds the filter the same way as the state lookup, for example CountryColumn='DE', and
    /// trims the value read from the min column.
    /// </summary>
    public String minRegionId(String pCountryId)
    {
      return GetValue<String>(_Id + "='" + (pCountryId ?? String.Empty).Replace("'", "''") + "'", _MinRegionId).Trim();
    }

    public String midRegionId(String pCountryId)
    {
      return GetValue<String>(_Id + "='" + (pCountryId ?? String.Empty).Replace("'", "''") + "'", _MidRegionId).Trim();
    }

    public String maxRegionId(String pCountryId)
    {
      return GetValue<String>(_Id + "='" + (pCountryId ?? String.Empty).Replace("'", "''") + "'", _MaxRegionId).Trim();
    }

    /// <summary>
    /// Passes an empty filter to read the id column of every row and maps each trimmed id to
    /// itself; two ids that are equal after trimming make Dictionary.Add throw.
    /// </summary>
    public System.Collections.Generic.Dictionary<String, String> CountryList()
    {
      String[] vCountryIds = GetValues<String>("", _Id);
      System.Collections.Generic.Dictionary<String, String> vCountryList = new System.Collections.Generic.Dictionary<string, string>();
      for (int i = 0; i < vCountryIds.Length; i++)
      {
      	vCountryList.Add(vCountryIds[i].Trim(),vCountryIds[i].Trim());
      }
      return vCountryList;
    }
  }
}
