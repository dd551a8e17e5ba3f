/*
 * Serves per-region purchasing-power values (RCM), home rents, names and state/country membership
 * from a region table whose column names come from app settings. RCM is stored multiplied by 100,
 * and every RCM getter divides by 100. The methods that find a region id for a min, mid or max RCM
 * multiply back by 100 and match a stored value exactly. The DataTable constructor loads all rows
 * first, then may reload keeping only the few region ids a calculation compares against. Lookups
 * build filter strings from the column names, and EscapeLiteral doubles single quotes in
 * caller-supplied ids.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Globalization;


namespace Weltetro.Localisation.PriceCalculation
{
    /// <summary>
    /// Table Region
    /// </summary>
    [Serializable]
    public class TRegion : TTable
    {
        // column names
        private String _Id;
        /// <summary>
        /// Column names, assigned once in the private constructor; every filter string below is
        /// built from them.
        /// </summary>
        private String _StateId;
        private String _CountryId;
        private String _RCM;
        private String _HomeRent;
        private String _Caption;
        private String _RegionKind;
        private String _RegionType;
        #region initialize
        /// <summary>
        /// Base initialization. 
        /// </summary>
        private TRegion() : base (ConfigurationManager.AppSettings.Get("Price_Table_Region"))
        {           
            _Id         = ConfigurationManager.AppSettings.Get("Price_Region_Id");
            _StateId    = ConfigurationManager.AppSettings.Get("Price_Region_State");
            _CountryId  = ConfigurationManager.AppSettings.Get("Price_Region_Country");
            _RCM        = ConfigurationManager.AppSettings.Get("Price_Region_RCM");
            _HomeRent   = ConfigurationManager.AppSettings.Get("Price_Region_HomeRent");
            _Caption    = ConfigurationManager.AppSettings.Get("Price_Region_Caption");
            _RegionKind = ConfigurationManager.AppSettings.Get("Price_Region_RegionKindId");
            _RegionType = ConfigurationManager.AppSettings.Get("Price_Region_Type");
            // The order of this array is the column list passed to Initialize in the connection
            // case.
            _ColumnNames = new String[]{
                _Id,
                _StateId,
                _CountryId,
                _RCM,
                _HomeRent,
                _Caption,
                _RegionKind,
                _RegionType
            };
        }
        /// <summary>
        /// Initialize with DBConnection
        /// </summary>
        /// <param name="pConnection"></param>
        public TRegion(DbConnection pConnection) : this()
        {
            // _ColumnNames is set by this() before this line runs.
            Initialize(pConnection, _ColumnNames);
        }
        /// <summary>
        /// Initialize with minimizedString
        /// </summary>
        /// <param name="pMinimizedString"></param>
        public TRegion(String pMinimizedString) : this()
        {
            Initialize(pMinimizedString);
        }
        /// <summary>
        /// Initialize with a database table from check database
        /// </summary>
        /// <param name="pDataTable"></param>
        /// <param name="pStateId"></param>
        /// <param name="pCountryId"></param>
        public TRegion(DataTable pDataTable, string pCountryId=null, string pStateId=null, string pRegionId=null, TGenericCountryRegion pTGenericCountryRegion = null, TGenericStateRegion pTGenericStateRegion = null) : this()
        {
            // Loads every row first, so that RCM_min and RCM_max below see the whole table rather
            // than a subset.
            Initialize(pDataTable, null, null);
            // A region id takes priority over a state id, which takes priority over a country id;
            // with none given, the full table from the first load stays.
            if (!String.IsNullOrEmpty(pRegionId))
            {
                // Finds the id of a region whose stored RCM equals the table minimum: RCM_min
                // returns stored/100, so multiplying by 100 restores the stored number (87 -> 0.87
                // -> 87.00), written in the invariant culture so the decimal point parses.
                String _MinRcmRegion = this.GetValue<String>(_RCM + "=" + (100 * RCM_min).ToString(CultureInfo.InvariantCulture), _Id).Trim();
                String _MaxRcmRegion = this.GetValue<String>(_RCM + "=" + (100 * RCM_max).ToString(CultureInfo.InvariantCulture), _Id).Trim();
                // Reloads keeping only three ids: the lowest-RCM region, the requested region and
                // the highest-RCM region.
                Initialize(pDataTable, _Id, new String[3] { _MinRcmRegion, pRegionId, _MaxRcmRegion });
            }
            else
            {
                if (!String.IsNullOrEmpty(pStateId))
                {
                    // Requires pTGenericStateRegion and pTGenericCountryRegion to be non-null;
                    // keeps the state's min, mid and max regions plus the country's min and max.
                    Initialize(pDataTable, _Id, new String[5] { 
                        pTGenericStateRegion.minRegionId(pStateId),
                        pTGenericStateRegion.midRegionId(pStateId),
                        pTGenericStateRegion.maxRegionId(pStateId),
                        pTGenericCountryRegion.minRegionId(pCountryId),
                        pTGenericCountryRegion.maxRegionId(pCountryId)
                        });
                }
                else
                {
                    // With only a country id, keeps the country's min, mid and max regions;
                    // pTGenericCountryRegion must be non-null.
                    if (!String.IsNullOrEmpty(pCountryId))                    
                        Initialize(pDataTable, _Id, new String[3] {                         
                            pTGenericCountryRegion.minRegionId(pCountryId),
                            pTGenericCountryRegion.midRegionId(pCountryId),
                            pTGenericCountryRegion.maxRegionId(pCountryId)
                            });                    
                }
            }
        }
        /// <summary>
        /// Initialize with a given file
        /// </summary>
        /// <param name="pStream"></param>
        public TRegion(Stream pStream) : this()
        {
            Initialize(pStream);
        }
        #endregion initialize
 #region Methods Region
        /// <summary>
        /// Regionaler Kaufkraft - Berwert, bedingt durch die geographische Lage
        /// </summary>
        /// <param name="pRegionId"></param>
        /// <returns></returns>
        public decimal RCM_R(String pRegionId)
        {
            // RCM is stored in hundredths: a stored 95 returns 0.95.
            return (this.GetValue<decimal>(_Id + "='" + EscapeLiteral(pRegionId) + "'", _RCM)) / 100.0M;
        }
        /// <summary>
        /// lowest RCM in database
        /// </summary>
        /// <returns></returns>
        public decimal RCM_min 
        { 
            // Minimum over all loaded rows with no filter, so the result depends on which
            // constructor and key list loaded the table.
            get  { return (this.ComputeValue<decimal>("min(" + _RCM + ")", null)) / 100; } 
        }
        /// <summary>
        /// returns lowest regional RCM in state
        /// </summary>
        /// <param name="pStateId"></param>
        /// <returns></returns>
        public decimal RCM_min_ByState(string pStateId)
        {
            // Same min aggregate, limited to one state's rows.
            return (this.ComputeValue<decimal>("min(" + _RCM + ")", _StateId+"='"+EscapeLiteral(pStateId)+"'")) / 100.0M;
        }

        public String RCM_min_RegionByState(string pStateId)
        {
            // Turns the state minimum back into the stored number so the filter below can match it
            // exactly; the invariant culture keeps a '.' separator.
            String _RCM_min = (100 * RCM_min_ByState(pStateId)).ToString(CultureInfo.InvariantCulture.NumberFormat);
            // If several regions share the minimum, GetValue decides which id comes back; unlike
            // the country variant, the result is not trimmed.
            return this.GetValue<String>(_StateId + "='" + EscapeLiteral(pStateId) + "' AND " + _RCM + "=" + _RCM_min, _Id);
        }

        public decimal RCM_min_ByCountry(string pCountryId)
        {
            return (this.ComputeValue<decimal>("min(" + _RCM + ")", _CountryId + "='" + EscapeLiteral(pCountryId) + "'")) / 100.0M;
        }

        public String RCM_min_RegionByCountry(string pCountryId)
        {
            // Same round trip as the state variant, using the country minimum.
            String _RCM_min= (RCM_min_ByCountry(pCountryId) * 100).ToString(CultureInfo.InvariantCulture.NumberFormat);
            return this.GetValue<String>(_CountryId + "='" + EscapeLiteral(pCountryId) + "' AND " + _RCM + "=" + _RCM_min, _Id).Trim();
        }
        /// <summary>
        /// average RCM in database
        /// </summary>
        /// <returns></returns>
        public decimal RCM_mid 
        { 
            get 
            {                
                // Plain LINQ average of every loaded RCM; if the result set is empty, Average
                // throws InvalidOperationException.
                return this.GetValues<decimal>("", _RCM).Average() / 100; 
            } 
        }

        public decimal RCM_mid_ByState(string pStateId)
        {            
            // State average computed via LINQ, whereas RCM_mid_ByCountry uses the avg aggregate
            // instead.
            return this.GetValues<decimal>(_StateId + "='" + EscapeLiteral(pStateId) + "'", _RCM).Average()/ 100;            
        }

        public String RCM_mid_RegionByState(string pStateId)
        {
            decimal _RCM_avg = 100 * RCM_mid_ByState(pStateId);
            // Picks the stored RCM nearest the average, because the average itself need not occur:
            // values 80, 90 and 130 average 100, with distances 20, 10 and 30, so 90 is chosen;
            // OrderBy is stable, so a tie keeps the earlier value.
            String _RCM_mid = this.GetValues<decimal>(_StateId + "='" + EscapeLiteral(pStateId) + "'", _RCM).OrderBy(x => Math.Abs(x - _RCM_avg)).First().ToString(CultureInfo.InvariantCulture.NumberFormat);
            // Looks up the id of a region in the state with that exact stored value.
            return this.GetValue<String>(_StateId + "='" + EscapeLiteral(pStateId) + "' AND " + _RCM + "=" + _RCM_mid, _Id);
        }
        public decimal RCM_mid_ByCountry(string pCountryId)
        {            
            // Country average via the avg aggregate over the filtered rows, scaled from
            // hundredths.
            return (this.ComputeValue<decimal>("avg(" + _RCM + ")", _CountryId + "='" + EscapeLiteral(pCountryId) + "'")) / 100.0M;            
        }
        public String RCM_mid_RegionByCountry(string pCountryId)
        {
            decimal _RCM_avg = RCM_mid_ByCountry(pCountryId) * 100;
            // Nearest-to-average selection as in RCM_mid_RegionByState, here over the country's
            // rows.
            String _RCM_mid = this.GetValues<decimal>(_CountryId + "='" + EscapeLiteral(pCountryId) + "'", _RCM).OrderBy(x => Math.Abs(x - _RCM_avg)).First().ToString(CultureInfo.InvariantCulture.NumberFormat);
            return this.GetValue<String>(_CountryId + "='" + EscapeLiteral(pCountryId) + "' AND " + _RCM + "=" + _RCM_mid, _Id).Trim();
        }
        /// <summary>
        /// highest RCM in database
        /// </summary>
        /// <returns></returns>
        public decimal RCM_max 
        { 
            get  { 
                // Maximum over all loaded rows, with no filter.
                return (this.ComputeValue<decimal>("max(" + _RCM + ")", null)) / 100; 
            } 
        }
        /// <summary>
        /// returns the highest regional RCM by state in database
        /// </summary>
        /// <param name="pStateId"></param>
        /// <returns></returns>
        public decimal RCM_max_ByState(string pStateId)
        {
            return (this.ComputeValue<decimal>("max(" + _RCM + ")", _StateId + "='" + EscapeLiteral(pStateId) + "'")) / 100.0M;
        }
        /// <summary>
        /// returns the highest regional RCM by country in database
        /// </summary>
        /// <param name="pCountryId"></param>
        /// <returns></returns>
        public decimal RCM_max_ByCountry(string pCountryId)
        {
            return (this.ComputeValue<decimal>("max(" + _RCM + ")", _CountryId + "='" + EscapeLiteral(pCountryId) + "'")) / 100.0M;
        }
        /// <summary>
        /// returns Region Id of region with highest RCM by country
        /// </summary>
        /// <param name="pCountryId"></param>
        /// <returns></returns>
        public String RCM_max_RegionByCountry(string pCountryId)
        {
            // Restores the stored maximum for an exact match, e.g. 1.25 -> 125.00.
            String _RCM_max = (RCM_max_ByCountry(pCountryId) * 100).ToString(CultureInfo.InvariantCulture.NumberFormat);
            return this.GetValue<String>(_CountryId + "='" + EscapeLiteral(pCountryId) + "' AND " + _RCM + "=" + _RCM_max, _Id).Trim();
        }
        /// <summary>
        /// returns Region Id of region with Highest RCM by state
        /// </summary>
        /// <param name="pStateId"></param>
        /// <returns></returns>
        public String RCM_max_RegionByState(string pStateId)
        {
            String _RCM_max = (100 * RCM_max_ByState(pStateId)).ToString(CultureInfo.InvariantCulture.NumberFormat);
            // Returns the untrimmed id, unlike RCM_max_RegionByCountry.
            return this.GetValue<String>(_StateId + "='" + EscapeLiteral(pStateId) + "' AND " + _RCM + "=" + _RCM_max, _Id);
        }

        /// <summary>
        /// returns StateId of Regions Id
        /// </summary>
        /// <param name="pRegionId"></param>
        /// <returns></returns>
        public String StateId(String pRegionId)
        {
            // The result is trimmed of surrounding whitespace, as in CountryId.
            return this.GetValue<String>(_Id + "='" + EscapeLiteral(pRegionId) + "'", _StateId).Trim();
        }
        /// <summary>
        /// returns CountryId of Regions Id
        /// </summary>
        /// <param name="pRegionId"></param>
        /// <returns></returns>
        public String CountryId(string pRegionId)
        {
            return this.GetValue<String>(_Id + "='" + EscapeLiteral(pRegionId) + "'", _CountryId).Trim();
        }
        /// <summary>
        /// returns mean rent for living in regionId
        /// </summary>
        /// <param name="pRegionId"></param>
        /// <returns></returns>
        public decimal HomeRent(string pRegionId)
        {
            // Returned as stored, with no scaling by 100, unlike the RCM values.
            return this.GetValue<decimal>(_Id + "='" + EscapeLiteral(pRegionId) + "'", _HomeRent);
        }
        /// <summary>
        /// assembles full region name for selected RegionId
        /// </summary>
        /// <param name="pRegionId"></param>
        /// <returns></returns>
        public String RegionName(string pRegionId)
        {
            // Two lookups on the same row; the result reads as Caption (Kind), e.g. North
            // (District).
            String _Name = this.GetValue<String>(_Id + "='" + EscapeLiteral(pRegionId) + "'", _Caption).Trim();
            String _Kind = this.GetValue<String>(_Id + "='" + EscapeLiteral(pRegionId) + "'", _RegionKind).Trim();
            return _Name + " (" + _Kind + ")";
        }
        /// <summary>
        /// Selects all Regions
        /// </summary>
        /// <returns></returns>
        public Dictionary<String, String> RegionList()
        {            
            String _whereCriterium = "";
            // Three parallel queries with the same empty filter; index i pairs caption, kind and
            // id only because each call returns rows in the same order.
            String[] _Captions = this.GetValues<String>(_whereCriterium, _Caption);
            String[] _RegionKinds = this.GetValues<String>(_whereCriterium, _RegionKind);
            String[] _RegionIds = this.GetValues<String>(_whereCriterium, _Id);
            Dictionary<String, String> _RegionList = new Dictionary<String, String>();
            for (int i=0; i<_Captions.Length; i++)
            {
                // Keyed by trimmed id; Dictionary.Add throws ArgumentException if two rows trim to
                // the same id.
                _RegionList.Add(_RegionIds[i].Trim(),_Captions[i].Trim()+" ("+_RegionKinds[i].Trim()+")");
            }
            return _RegionList;
        }

        public Dictionary<String, String> RegionList(String pStateId)
        {
            // Restricts all three queries to one state so that the arrays stay aligned.
            String _whereCriterium = _StateId + "='" + EscapeLiteral(pStateId) + "'";
            String[] _Captions = this.GetValues<String>(_whereCriterium, _Caption);
            // This overload shows the region type column in parentheses, whereas the parameterless
            // overload shows the region kind.
            String[] _RegionKinds = this.GetValues<String>(_whereCriterium, _RegionType);
            String[] _RegionIds = this.GetValues<String>(_whereCriterium, _Id);
            Dictionary<String, String> _RegionList = new Dictionary<String, String>();
            for (int i = 0; i < _Captions.Length; i++)
            {
                _RegionList.Add(_RegionIds[i].Trim(),_Captions[i].Trim() + " (" + _RegionKinds[i].Trim() + ")");
            }
            return _RegionList;
        }
        /// <summary>
        /// Selects all distinct state ids
        /// </summary>
        /// <returns></returns>
        public List<String> StateList()
        {
            String _whereCriterium = "";
            // Distinct compares the untrimmed values, so ids that differ only in padding stay
            // separate.
            return this.GetValues<String>(_whereCriterium, _StateId).Distinct().ToList();            
        }
        /// <summary>
        /// Selects all distinct country ids
        /// </summary>
        /// <returns></returns>
        public List<String> CountryList()
        {
            String _whereCriterium = "";
            // Same as StateList, applied to the country column.
            return this.GetValues<String>(_whereCriterium, _CountryId).Distinct().ToList();
        }

        public Dictionary<String, decimal> RegionalRCMs()
        {
            // One RCM_R lookup per id, so each value is scaled from hundredths (stored 95 ->
            // 0.95).
            String[] _RegionIds = this.GetValues<String>("", _Id);
            Dictionary<String, decimal> _RCMs = new Dictionary<String,decimal>();
            for (int i = 0; i < _RegionIds.Length; i++)
            {
                // Duplicate trimmed ids make Add throw.
                _RCMs.Add(_RegionIds[i].Trim(), RCM_R(_RegionIds[i].Trim()));
            }
            return _RCMs;
        }

        public Dictionary<String, decimal> RegionalHomeRents()
        {
            String[] _RegionIds = this.GetValues<String>("", _Id);
            Dictionary<String, decimal> _Rents = new Dictionary<String,decimal>();
            for (int i = 0; i < _RegionIds.Length; i++)
            {
                // Rents are returned as stored, with one HomeRent lookup per id; duplicate ids
                // throw as above.
                _Rents.Add(_RegionIds[i].Trim(), HomeRent(_RegionIds[i].Trim()));
            }
            return _Rents;
        }

        private static String EscapeLiteral(String pValue)
        {
            // Doubles each single quote so that an id like a'b stays one quoted literal in the
            // filter; null passes through unchanged.
            return pValue == null ? null : pValue.Replace("'", "''");
        }
#endregion Methods Region
    }
}
