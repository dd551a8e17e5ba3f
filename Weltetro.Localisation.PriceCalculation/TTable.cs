/*
 * Abstract base class for a named table of price data held in a DataTable, with ways to fill it
 * and to read values out of it. The Initialize overloads load the table from minimized text, a
 * database connection, another DataTable or an XML stream. Serialize and SerializeMinimized
 * produce the XML and text forms, and SerializeMinimized and the string Initialize are inverse to
 * each other through the separators defined here. Numbers in text are normalised by FormatNumber
 * and parsed in en-US, so either a comma or a dot can be the decimal mark. GetValue, GetValues and
 * ComputeValue run DataTable Select or Compute and convert the result to the requested type.
 */
namespace Weltetro.Localisation.PriceCalculation
{
	using System;
    using System.Data;
	using System.Data.Common;
    using System.Data.SqlClient;
	using System.Globalization;
	using System.IO;
    using System.Collections.Generic;
    using System.Linq;
    using System.ComponentModel;
    using System.Text;

	[Serializable()]
	public abstract class TTable
	{
		/// <summary>
		/// In minimized text, every value ends with COLUMN_SEPARATOR and every row ends with
		/// ROW_SEPARATOR; CalculationParameters ends every table with TABLE_SEPARATOR.
		/// </summary>
		public static readonly string COLUMN_SEPARATOR = ";";
		public static readonly string ROW_SEPARATOR = @"\\";
		public static readonly string TABLE_SEPARATOR = @"$$";
		public static readonly CultureInfo CULTURE_INFO_EN = new CultureInfo("en-US");
		public static readonly CultureInfo CULTURE_INFO_DE = new CultureInfo("de-DE");
        

		protected string _TableName;
        /// <summary>
        /// When set, _ColumnNames lists the columns that the DataTable overload of Initialize
        /// keeps; when null, all columns are kept.
        /// </summary>
        protected string[] _ColumnNames;


		/// <summary>
		/// The DataTable overload of Initialize replaces this object with a copy, so a reference to
		/// DataTable taken before that call still points to the old table.
		/// </summary>
		protected DataTable _dataTable = new DataTable();
		public DataTable DataTable
		{
			get { return this._dataTable; }
		}

		public TTable(string pTableName)
		{
			this._TableName = pTableName;
			this._dataTable.TableName = this._TableName;
		}

		/// <summary>
		/// The TypeCode range SByte through Decimal covers the integral types plus Single, Double
		/// and Decimal; Char, Boolean, DateTime and String fall outside it.
		/// </summary>
		private static bool _IsNumericType(Type type)
		{
			TypeCode typeCode = Type.GetTypeCode(type);
			return (typeCode >= TypeCode.SByte) && (typeCode <= TypeCode.Decimal);
		}

		/// <summary>
		/// Replaces only the first occurrence of search and returns text unchanged when search is
		/// absent.
		/// </summary>
		private static string _ReplaceFirst(string text, string search, string replace)
		{
			int pos = text.IndexOf(search);
			if (pos < 0)
			{
				return text;
			}
			return text.Substring(0, pos) + replace + text.Substring(pos + search.Length);
		}

        #region Intialisierung
        /// <summary>
        /// Reads the text written by SerializeMinimized, where the first row holds pairs of type
        /// name and column name and every later row holds values. For example, 'System.String
        /// Id;System.Decimal Value;\\A;1,5;\\' gives columns Id and Value and one row holding 'A'
        /// and 1.5.
        /// </summary>
        public void Initialize(string pMinimizedString)
        {
            string[] rows = pMinimizedString.Split(new string[] { ROW_SEPARATOR }, StringSplitOptions.RemoveEmptyEntries);
            // Splitting the header drops the empty piece after its trailing separator.
            string[] columns = rows[0].Split(new string[] { COLUMN_SEPARATOR }, StringSplitOptions.RemoveEmptyEntries);

            List<Type> types = new List<Type>();
            foreach (string column in columns)
            {
                string[] typeAndName = column.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                // Type.GetType resolves the full type name that SerializeMinimized wrote for the
                // column.
                Type t = Type.GetType(typeAndName[0]);
                types.Add(t);

                string name = typeAndName[1];
                this._dataTable.Columns.Add(name, t);
            }
            foreach (string row in rows.Skip(1))
            {
                DataRow data = this._dataTable.NewRow();
                int dataItemNumber = 0;
                // Rows are split without dropping empty pieces so that an empty value keeps its
                // position, and Take then drops the empty piece after the last separator.
                foreach (string item in row.Split(new string[] { COLUMN_SEPARATOR }, StringSplitOptions.None).Take(types.Count))
                {
                    if (_IsNumericType(types[dataItemNumber]))
                    {
                        // A numeric column gets the parsed decimal, or DBNull for an empty value,
                        // because SerializeMinimized writes a null as an empty value.
                        data[dataItemNumber++] = item.Length == 0 ? (object)DBNull.Value : ToDecimal(item);
                    }
                    else
                    {
                        data[dataItemNumber++] = item;
                    }
                }
                this._dataTable.Rows.Add(data);
            }
        } 

		public void Initialize(DbConnection pConnection, string[] pColumnNames)
		{	
			using (DbCommand command = pConnection.CreateCommand())
			{
				// Each column is wrapped in RTRIM to drop trailing padding. The expressions carry
				// no alias, so the loop below renames the loaded columns to pColumnNames by
				// position.
				command.CommandText = "SELECT " + String.Join(",", pColumnNames.Select(x => "RTRIM(" + x + ")").ToArray()) + " FROM " + this._TableName;
				using (DbDataReader reader = command.ExecuteReader())
				{
					this.DataTable.Load(reader);
				}

				for (int i = 0; i < pColumnNames.Length; i++)
				{
					this._dataTable.Columns[i].ColumnName = pColumnNames[i];
				}
			}
		}

        public void Initialize(DataTable pDataTable, string pIdName = null, string[] pIds = null)
        {
            // Works on a copy, which leaves the caller's table unchanged.
            this._dataTable = pDataTable.Copy();
            this._dataTable.Locale = pDataTable.Locale;
    
            // Unnötige Spalten löschen.
            if (this._ColumnNames != null)
            {
                // ToList takes a snapshot because removing columns from the collection being
                // enumerated would throw. Columns whose names contain NewDataSet_Id are kept even
                // when they are not listed.
                foreach (DataColumn dc in 
                    this._dataTable.Columns
                        .Cast<DataColumn>()
                        .Where(x=>!this._ColumnNames.Contains(x.ColumnName) && !x.ColumnName.Contains("NewDataSet_Id"))
                        .ToList()
                )
                {
                    this._dataTable.Columns.Remove(dc.ColumnName);
                }
            }

            // Trimmen.
            foreach (DataRow r in this._dataTable.Rows)
            {
                foreach (DataColumn c in this._dataTable.Columns)
                {
                    // Only values ending in at least two spaces are trimmed, and then on both
                    // sides; 'abc ' with a single trailing space stays as it is.
                    if (r[c].ToString().EndsWith("  "))
                    {
                        r[c] = r[c].ToString().Trim();
                    }
                }
            }

            // Weitere Trimmungen für speziellere Tabellen.
            if (pIds != null)
            {
                List<DataRow> rowsToRemove = new List<DataRow>();
                // Rows whose trimmed pIdName value is not in pIds are collected first and removed
                // afterwards, because removing them during the foreach would break the
                // enumeration. An empty pIds array removes every row.
                foreach (DataRow r in this._dataTable.Rows)
                {
                    if (!pIds.Contains(r[pIdName].ToString().Trim()))
                    {
                        rowsToRemove.Add(r);
                    }
                }
                foreach (DataRow r in rowsToRemove)
                {
                    this._dataTable.Rows.Remove(r);
                }
            }

            // Commits the trimming and the removals so that every remaining row is in the
            // Unchanged state.
            this._dataTable.AcceptChanges();
        }

		public void Initialize(Stream pStream)
		{
			DataSet data = new DataSet();
			data.ReadXml(pStream);
			// Loads the DataSet read from the stream into the existing table through a data
			// reader, with OverwriteChanges.
			this._dataTable.Load(data.CreateDataReader(), LoadOption.OverwriteChanges);
		} 

        public Stream Serialize()
        {
            // Adds a copy so that _dataTable itself stays out of the DataSet. The MemoryStream is
            // rewound for the caller, who then owns it.
            DataSet set = new DataSet(this._dataTable.TableName);
            set.Tables.Add(this._dataTable.Copy());

            MemoryStream ms = new MemoryStream();
            set.WriteXml(ms);
            ms.Position = 0;
            return ms;
        } 
        #endregion

        #region Statics
        public static string FormatNumber(string pNumber)
        {
            // Treats the last comma or dot as the decimal mark and removes every separator before
            // it: '1.234,5' becomes '1.234.5' and then '1234.5'. A lone separator always counts as
            // the decimal mark, so '1.234' stays 1.234.
            pNumber = pNumber.Replace(',', '.');
            int lastCommaPosition = pNumber.LastIndexOf('.');
            if (lastCommaPosition >= 0)
            {
                pNumber = pNumber.Substring(0, lastCommaPosition).Replace(".", String.Empty) + pNumber.Substring(lastCommaPosition);
            }
            return pNumber;
        }

        public static decimal ToDecimal(string pString)
        {
            pString = FormatNumber(pString);

            decimal value;
            // NumberStyles.Any in en-US accepts signs, whitespace and grouping, and a failed parse
            // throws instead of returning zero.
            if (decimal.TryParse(pString, NumberStyles.Any, CULTURE_INFO_EN, out value))
            {
                return value;
            }
            throw new Exception("TTable.GetNumberFromString(): Unable to parse '" + pString + "' to a number.");
        }
        #endregion

        #region Public Methods
        public string SerializeMinimized()
        {
            StringBuilder sb = new StringBuilder();

            foreach (DataColumn c in this._dataTable.Columns)
            {
                // DataType prints the full type name, such as System.Decimal, which the string
                // Initialize passes to Type.GetType.
                sb.Append(c.DataType + " " + c.ColumnName + COLUMN_SEPARATOR);
            }

            sb.Append(ROW_SEPARATOR);

            foreach (DataRow r in this._dataTable.Rows)
            {
                foreach (DataColumn c in this._dataTable.Columns)
                {
                    // Numeric values print in the current culture and then pass through
                    // FormatNumber, so a German '1,5' is written as '1.5'. A DBNull prints as an
                    // empty value.
                    string item = _IsNumericType(c.DataType) ? FormatNumber(r[c].ToString()) : r[c].ToString();
                    sb.Append(item + COLUMN_SEPARATOR);
                }
                sb.Append(ROW_SEPARATOR);
            }

            return sb.ToString();
        }

        public T GetValue<T>(string pSelect, string pColumnName)
        {
            T returnValue;


            // Uses the first row that matches the Select filter; with no matching row, the [0]
            // index throws IndexOutOfRangeException.
            object o = (this._dataTable.Select(pSelect))[0][pColumnName];
            if (o.GetType() == typeof(T))
            {
                returnValue = (T)o;
            }
            else
            {
                // A value of any other type is converted through its string form with the
                // TypeConverter for T in the invariant culture.
                var converter = TypeDescriptor.GetConverter(typeof(T));
                if (converter != null)
                    returnValue = (T)converter.ConvertFromInvariantString(o.ToString());
                else
                    returnValue = default(T);
            }

            return returnValue;
        }
        
        public T[] GetValues<T>(string pSelect, string pColumnName)
        {
            var rows = this._dataTable.Select(pSelect);
            if (rows == null || rows.Length == 0)
                return new T[0];
            
            // The type of the first row's value alone decides between casting and converting for
            // all rows.
            if (rows[0][pColumnName].GetType() == typeof(T))
            {
                return rows.Select(x => x[pColumnName]).Cast<T>().ToArray();
            }
            else
            {
                var converter = TypeDescriptor.GetConverter(typeof(T));
                if (converter != null)
                    return rows.Select(x => converter.ConvertFromInvariantString(x[pColumnName].ToString())).Cast<T>().ToArray();
            }
            return null;
        }

        public T ComputeValue<T>(string pExpression, string pFilter = null)
        {
            T returnValue;

            // Compute evaluates an expression such as Sum(Value) over the rows matching pFilter,
            // or over all rows when pFilter is null.
            object o = (this._dataTable.Compute(pExpression, pFilter));
            if (o.GetType() == typeof(T))
            {
                returnValue = (T)o;
            }
            else
            {
                returnValue = 
                    TypeDescriptor.GetConverter(typeof(T)) == null 
                        ? default(T) 
                        : (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(o.ToString()); 
            }

            return returnValue;
        }
        #endregion
    }
}
