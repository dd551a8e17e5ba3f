using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;

namespace Weltetro.Localisation.PriceCalculation
{
    /// <summary>
    /// Tabelle fuer zyklischen Kostenfaktor f_(P,H).
    /// </summary>
    [Serializable]
    public class TCyclicalFactorMonth : TTable
    {
        private readonly String _Id;
        private readonly String _fPMo;

        #region initialize
        /// <summary>
        /// Base initialization. 
        /// </summary>
        private TCyclicalFactorMonth()
            : base(ConfigurationManager.AppSettings.Get("Price_Table_Month"))
        {
            // Both column names are set before any public constructor body calls Initialize.
            _Id = ConfigurationManager.AppSettings.Get("Price_Month_Id");
            _fPMo = ConfigurationManager.AppSettings.Get("Price_Month_f_P_Mo");
            _ColumnNames = new String[]{
                _Id,
                _fPMo
            };
        }

        /// <summary>
        /// Initialize with DBConnection
        /// </summary>
        /// <param name="pConnection"></param>
        public TCyclicalFactorMonth(DbConnection pConnection)
            : this()
        {
            // _ColumnNames is already filled by the private constructor.
            Initialize(pConnection, _ColumnNames);
        }
        /// <summary>
        /// Initialize with minimizedString
        /// </summary>
        /// <param name="pMinimizedString"></param>
        public TCyclicalFactorMonth(String pMinimizedString)
            : this()
        {
            Initialize(pMinimizedString);
        }
        /// <summary>
        /// Initialize with a database table from check database
        /// </summary>
        /// <param name="pDataTable"></param>
        public TCyclicalFactorMonth(DataTable pDataTable)
            : this()
        {
            // No filter column or values are passed for this source.
            Initialize(pDataTable, null, null);
        }
        /// <summary>
        /// Initialize with a given file
        /// </summary>
        /// <param name="pStream"></param>
        public TCyclicalFactorMonth(Stream pStream)
            : this()
        {
            Initialize(pStream);
        }
        #endregion initialize


#region Methods CyclicalFactorMonth

        /// <summary>
        /// Makes the adjustment by month for a day given in the chosen month
        /// </summary>
        /// <param name="pMonth"></param>
        /// <returns></returns>
        public decimal f_P_Mo(int pMonth)
        {
            // The month is written as its decimal text, so 3 gives Id='3' and not '03'. An int
            // cannot contain a quote, so no escaping is needed. The range of pMonth is not checked
            // here.
            return this.GetValue<decimal>(_Id + "='" + pMonth + "'", _fPMo);
        }

        #endregion Methods CyclicalFactorMonth
    }
}
