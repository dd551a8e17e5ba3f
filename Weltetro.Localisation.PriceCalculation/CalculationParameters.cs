/*
 * Holds the nine price-calculation tables and moves them between their sources and their
 * serialized forms. Each constructor fills all nine fields from one source: a web-service client
 * that takes table names from appSettings, a SQL connection, a compressed minimized string, or XML
 * read into a DataSet. The serializers go the other way and write a zipped set of per-table XML
 * files, a compressed minimized string, or DataSet XML. The IXmlSerializable members run through
 * SerializeToXML and _InitFromString, so the XML they write is the XML they read back. The
 * minimized string identifies each table by its position alone, while the XML forms identify
 * tables by name.
 */
namespace Weltetro.Localisation.PriceCalculation
{
	using System;
	using System.Collections.Generic;
	using System.Configuration;
	using System.Data;
	using System.Data.SqlClient;
	using System.IO;
	using Xml = System.Xml;
	using System.Xml.Serialization;
    using System.IO.Compression;
    using System.Text;
    using System.Linq;
    using System.ServiceModel;

	[Serializable()]
	public class CalculationParameters : IXmlSerializable 
	{
		/// <summary>
		/// All nine tables are public fields assigned by every constructor, and each one exposes
		/// DataTable, Serialize and SerializeMinimized, which the serializers below call on all
		/// nine.
		/// </summary>
		public TBaseValue TBaseValue;
		public TCyclicalFactorMonth TCyclicalFactorMonth;
		public TCyclicalFactorYear TCyclicalFactorYear;
		public TState TState;
		public TRegion TRegion;
		public TWage TWage;
        public TCraft TCraft;
		public TGenericCountryRegion TGenericCountryRegion;
		public TGenericStateRegion TGenericStateRegion;

        /// <summary>
        /// Takes each table name from an appSettings key and loads the table through
        /// FDLocalisationClient.GetTable. A missing key makes AppSettings.Get return null, which is
        /// then passed on as the table name. Every id argument is null here, unlike the three-id
        /// constructor below.
        /// </summary>
        public CalculationParameters()
        {
            var client = new FDLocalisationClient();

            TBaseValue = new TBaseValue(client.GetTable(ConfigurationManager.AppSettings.Get("Price_Table_BaseValues")));
            TCyclicalFactorMonth = new TCyclicalFactorMonth(client.GetTable(ConfigurationManager.AppSettings.Get("Price_Table_Month")));
            TCyclicalFactorYear = new TCyclicalFactorYear(client.GetTable(ConfigurationManager.AppSettings.Get("Price_Table_Year")));
            TState = new TState(client.GetTable(ConfigurationManager.AppSettings.Get("Price_Table_State")), null);
            TRegion = new TRegion(client.GetTable(ConfigurationManager.AppSettings.Get("Price_Table_Region")), null, null,null,null,null);
            TWage = new TWage(client.GetTable(ConfigurationManager.AppSettings.Get("Price_Table_Wage")), null);
            TCraft = new TCraft(client.GetTable(ConfigurationManager.AppSettings.Get("Price_Table_Craft")));
            TGenericCountryRegion = new TGenericCountryRegion(client.GetTable(ConfigurationManager.AppSettings.Get("Price_Table_GenericCountryRegion")), null);
            TGenericStateRegion = new TGenericStateRegion(client.GetTable(ConfigurationManager.AppSettings.Get("Price_Table_GenericStateRegion")), null);
        }

		/// <summary>
		/// pString is read as a connection string when pFromDatabase is true, and otherwise as the
		/// Base64 GZip text produced by SerializeToMinimizedString.
		/// </summary>
		public CalculationParameters(string pString, bool pFromDatabase = true)
		{
			if (pFromDatabase)
			{	
				using (SqlConnection connection = new SqlConnection(pString))
				{
					// One open connection is shared by all nine table loads and closed by the
					// using block afterwards, so each table has to finish reading inside its
					// constructor.
					connection.Open();

					this.TBaseValue = new TBaseValue(connection);
					this.TCyclicalFactorMonth = new TCyclicalFactorMonth(connection);
					this.TCyclicalFactorYear = new TCyclicalFactorYear(connection);
					this.TState = new TState(connection);
					this.TRegion= new TRegion(connection);
					this.TWage = new TWage(connection);
                    this.TCraft = new TCraft(connection);
					this.TGenericCountryRegion= new TGenericCountryRegion(connection);	
					this.TGenericStateRegion= new TGenericStateRegion(connection);	
				}
			}
			else
			{
                // The minimized string has a separator after every table, the last one included,
                // so RemoveEmptyEntries drops the empty tail and leaves nine entries. The indices
                // below must match the append order in SerializeToMinimizedString.
                string[] tables = Decompress(pString).Split(new string[] { TTable.TABLE_SEPARATOR }, StringSplitOptions.RemoveEmptyEntries);
                this.TBaseValue = new TBaseValue(tables[0]);
                this.TCyclicalFactorMonth = new TCyclicalFactorMonth(tables[1]);
                this.TCyclicalFactorYear = new TCyclicalFactorYear(tables[2]);
                this.TState = new TState(tables[3]);
                this.TRegion = new TRegion(tables[4]);
                this.TWage = new TWage(tables[5]);
                this.TCraft = new TCraft(tables[6]);
                this.TGenericCountryRegion = new TGenericCountryRegion(tables[7]);
                this.TGenericStateRegion = new TGenericStateRegion(tables[8]);
			}
		}

        /// <summary>
        /// Uses the same sources and appSettings keys as the parameterless constructor, but passes
        /// the given ids to the state, region, wage and generic-region tables.
        /// </summary>
        public CalculationParameters(string pCountryId, string pStateId, string pRegionId)
        {
            var client = new FDLocalisationClient();

            TBaseValue = new TBaseValue(client.GetTable(ConfigurationManager.AppSettings.Get("Price_Table_BaseValues")));
            TCyclicalFactorMonth = new TCyclicalFactorMonth(client.GetTable(ConfigurationManager.AppSettings.Get("Price_Table_Month")));
            TCyclicalFactorYear = new TCyclicalFactorYear(client.GetTable(ConfigurationManager.AppSettings.Get("Price_Table_Year")));
            TState = new TState(client.GetTable(ConfigurationManager.AppSettings.Get("Price_Table_State")), pStateId);
            // The two generic-region tables are built before TRegion because TRegion takes them as
            // arguments; moving them below the TRegion line would hand it null fields.
            TGenericCountryRegion = new TGenericCountryRegion(client.GetTable(ConfigurationManager.AppSettings.Get("Price_Table_GenericCountryRegion")), pCountryId);
            TGenericStateRegion = new TGenericStateRegion(client.GetTable(ConfigurationManager.AppSettings.Get("Price_Table_GenericStateRegion")), pStateId);
            TRegion = new TRegion(client.GetTable(ConfigurationManager.AppSettings.Get("Price_Table_Region")), pCountryId, pStateId, pRegionId, TGenericCountryRegion, TGenericStateRegion);
            TWage =  new TWage(client.GetTable(ConfigurationManager.AppSettings.Get("Price_Table_Wage")), pStateId);
            TCraft =  new TCraft(client.GetTable(ConfigurationManager.AppSettings.Get("Price_Table_Craft")));
        }


        public CalculationParameters(Xml.Linq.XDocument pXMLDocument)
		{
            // Reads the document through its string form, sharing the work with the XmlDocument
            // overload and ReadXml.
            this._InitFromString(pXMLDocument.ToString());
		}


        public CalculationParameters(Xml.XmlDocument pXMLDocument)
        {
            using (StringWriter sw = new StringWriter())
            {
                using (Xml.XmlWriter writer = Xml.XmlWriter.Create(sw))
                {
                    pXMLDocument.WriteTo(writer);
                    // The flush must come before the StringBuilder is read, otherwise output still
                    // buffered in the writer can be missing from the string.
                    writer.Flush();

                    this._InitFromString(sw.GetStringBuilder().ToString());
                }
            }
        }

        /// <summary>
        /// Rebuilds every table from DataSet XML, such as the output of SerializeToXML, and looks
        /// each table up by its appSettings name. DataTableCollection returns null for a name that
        /// is not present, and that null goes straight into the table constructor.
        /// </summary>
        private void _InitFromString(string pData)
        {
            var data = new DataSet();
            data.ReadXml(new StringReader(pData));

            this.TBaseValue = new TBaseValue(data.Tables[ConfigurationManager.AppSettings.Get("Price_Table_BaseValues")]);
            this.TCyclicalFactorMonth = new TCyclicalFactorMonth(data.Tables[ConfigurationManager.AppSettings.Get("Price_Table_Month")]);
            this.TCyclicalFactorYear = new TCyclicalFactorYear(data.Tables[ConfigurationManager.AppSettings.Get("Price_Table_Year")]);
            this.TState = new TState(data.Tables[ConfigurationManager.AppSettings.Get("Price_Table_State")], null);
            this.TRegion= new TRegion(data.Tables[ConfigurationManager.AppSettings.Get("Price_Table_Region")], null, null, null, null, null);
            this.TWage = new TWage(data.Tables[ConfigurationManager.AppSettings.Get("Price_Table_Wage")], null);
            this.TCraft = new TCraft(data.Tables[ConfigurationManager.AppSettings.Get("Price_Table_Craft")]);
            this.TGenericCountryRegion= new TGenericCountryRegion(data.Tables[ConfigurationManager.AppSettings.Get("Price_Table_GenericCountryRegion")], null);
            this.TGenericStateRegion= new TGenericStateRegion(data.Tables[ConfigurationManager.AppSettings.Get("Price_Table_GenericStateRegion")], null);
        } 


        /// <summary>
        /// Hands FileHelper.ZipFile one XML stream per table, keyed by file name; each stream comes
        /// from TTable.Serialize already rewound to position 0.
        /// </summary>
        public void SerializeToZippedXML(string pXMLPath)
        {
			FileHelper.ZipFile(
                pXMLPath,
                new Dictionary<string, Stream>()
                {
                    { "TBaseValue.xml", this.TBaseValue.Serialize() },
                    { "TCyclicalFactorMonth.xml", this.TCyclicalFactorMonth.Serialize() },
                    { "TCyclicalFactorYear.xml", this.TCyclicalFactorYear.Serialize() },
                    { "TState.xml", this.TState.Serialize() },
                    { "TRegion.xml", this.TRegion.Serialize() },
                    { "TWage.xml", this.TWage.Serialize() },
                    { "TCraft.xml", this.TCraft.Serialize() },
                    { "TGenericCountryRegion.xml", this.TGenericCountryRegion.Serialize() },
                    { "TGenericStateRegion.xml", this.TGenericStateRegion.Serialize() }
                }
            );
       }

        /// <summary>
        /// Appends the nine minimized tables in a fixed order, each followed by TABLE_SEPARATOR,
        /// then compresses the whole text. The string constructor reverses this by position, so
        /// both orders must stay in step.
        /// </summary>
        public string SerializeToMinimizedString()
        {
            var output = new StringBuilder();

            output.Append(this.TBaseValue.SerializeMinimized() + TTable.TABLE_SEPARATOR);
            output.Append(this.TCyclicalFactorMonth.SerializeMinimized() + TTable.TABLE_SEPARATOR);
            output.Append(this.TCyclicalFactorYear.SerializeMinimized() + TTable.TABLE_SEPARATOR);
            output.Append(this.TState.SerializeMinimized() + TTable.TABLE_SEPARATOR);
            output.Append(this.TRegion.SerializeMinimized() + TTable.TABLE_SEPARATOR);
            output.Append(this.TWage.SerializeMinimized() + TTable.TABLE_SEPARATOR);
            output.Append(this.TCraft.SerializeMinimized() + TTable.TABLE_SEPARATOR);
            output.Append(this.TGenericCountryRegion.SerializeMinimized() + TTable.TABLE_SEPARATOR);
            output.Append(this.TGenericStateRegion.SerializeMinimized() + TTable.TABLE_SEPARATOR);
            
            return Compress(output.ToString());
        }

        /// <summary>
        /// Serialize Parameters to XML.
        /// </summary>
        /// <param name="pXMLPath">String. File path.</param>
        public void SerializeToXML(string pXMLPath)
        {
            // Copies keep each table owned by its TTable. A DataTable can belong to only one
            // DataSet, so adding the originals would tie them to this set, and a second call would
            // throw.
            DataSet set = new DataSet()
            {
                Tables = 
                {
                    this.TBaseValue.DataTable.Copy(),
                    this.TCyclicalFactorMonth.DataTable.Copy(),
                    this.TCyclicalFactorYear.DataTable.Copy(),
                    this.TState.DataTable.Copy(),
                    this.TRegion.DataTable.Copy(),
                    this.TWage.DataTable.Copy(),
                    this.TCraft.DataTable.Copy(),
                    this.TGenericCountryRegion.DataTable.Copy(),
                    this.TGenericStateRegion.DataTable.Copy()
                }
            };

			set.WriteXml(pXMLPath);
        }

        /// <summary>
        /// Serialize Parameters to XML.
        /// </summary>
        public string SerializeToXML()
        {
            using (StringWriter sw = new StringWriter())
            {
                DataSet set = new DataSet();

                set.Tables.Add(this.TBaseValue.DataTable.Copy());
                set.Tables.Add(this.TCyclicalFactorMonth.DataTable.Copy());
                set.Tables.Add(this.TCyclicalFactorYear.DataTable.Copy());
                set.Tables.Add(this.TState.DataTable.Copy());
                set.Tables.Add(this.TRegion.DataTable.Copy());
                set.Tables.Add(this.TWage.DataTable.Copy());
                set.Tables.Add(this.TCraft.DataTable.Copy());
                set.Tables.Add(this.TGenericCountryRegion.DataTable.Copy());
                set.Tables.Add(this.TGenericStateRegion.DataTable.Copy());

                // Mapping every column to an attribute writes each row as one element carrying its
                // values as attributes. This is the shape ReadXml gets back through WriteXml. Only
                // the copies change, so the columns inside the TTables keep their own mapping.
                foreach (DataTable t in set.Tables)
                {
                    foreach (DataColumn c in t.Columns)
                    {
                        c.ColumnMapping = MappingType.Attribute;
                    }
                }

                set.WriteXml(sw);

                // Takes one space off the start of every line indented by two or more spaces, so a
                // line indented by four spaces ends up with three.
                return sw.ToString().Replace("\n  ", "\n ");
            }
        }
        /// <summary>
        /// Copies in 16 KB chunks until Read returns 0; neither stream is rewound or closed here.
        /// </summary>
        private static void _CopyTo(Stream input, Stream output)
        {
            byte[] buffer = new byte[16 * 1024];
            int bytesRead;
            while ((bytesRead = input.Read(buffer, 0, buffer.Length)) > 0)
            {
                output.Write(buffer, 0, bytesRead);
            }
        }
        /// <summary>
        /// Encodes the text as UTF-8, GZips it and returns the result as Base64 text; Decompress
        /// undoes these steps in reverse order.
        /// </summary>
        public static String Compress(string s)
        {
            using (var msi = new MemoryStream(Encoding.UTF8.GetBytes(s)))
            using (var mso = new MemoryStream())
            {
                msi.Position = 0;
                // The GZipStream must be disposed before ToArray so that its final block reaches
                // mso. Disposing it also closes mso, and MemoryStream.ToArray still works on a
                // closed stream.
                using (var gs = new GZipStream(mso, CompressionMode.Compress))
                {
                    CalculationParameters._CopyTo(msi, gs);
                }

                return Convert.ToBase64String(mso.ToArray());
            }
        }
        public static String Decompress(string s)
        {
            // Convert.FromBase64String throws FormatException on text that is not Base64, and
            // reading the GZip stream throws on bytes that are not GZip data.
            using (var msi = new MemoryStream(Convert.FromBase64String(s)))
            using (var mso = new MemoryStream())
            {
                msi.Position = 0;
                using (var gs = new GZipStream(msi, CompressionMode.Decompress))
                {
                    CalculationParameters._CopyTo(gs, mso);
                }

                return Encoding.UTF8.GetString(mso.ToArray());
            }
        }

        #region IXmlSerializable
        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }
        public void ReadXml(Xml.XmlReader reader)
        {
            // ReadOuterXml reads the current element whole and leaves the reader after its end
            // tag, so the calling serializer can go on from there.
            reader.MoveToContent();
            string xml = reader.ReadOuterXml();
            this._InitFromString(xml);
        }
        public void WriteXml(Xml.XmlWriter writer)
        {
            // Parses the attribute-style DataSet XML and writes its root element into the caller's
            // writer, which is the form ReadXml passes to _InitFromString.
            string xml = this.SerializeToXML();
            Xml.Linq.XElement.Parse(xml).WriteTo(writer);
        } 
        #endregion
	}
}
