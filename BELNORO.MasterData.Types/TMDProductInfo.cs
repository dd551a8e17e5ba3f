/*
 * Holds descriptive data about one product for display in a PropertyGrid: company contact details,
 * version month and year, currency, interface, catalog information and three feature flags. Every
 * property is marked Browsable and ReadOnly, so the grid shows the values under the Daten,
 * Einstellungen, Firma and Datenbank categories but does not let the user edit them. Code still
 * fills them through the public setters. DefaultProperty makes Caption the entry the grid selects
 * first.
 */
using System;
using System.Collections;

namespace BELNORO.MasterData.Types
{
    using System.ComponentModel;

    /// <summary>
    /// Mini-Klasse für PropertyGrid
    /// </summary>
    [Serializable]
    [DefaultProperty("Caption")]
    public class TMDProductInfo
    {
        /// <summary>
        /// Created together with the object and never replaced, because CatalogList has no setter,
        /// so it is never null. Callers fill or clear it through the reference the getter returns.
        /// Under binary serialization, every key and value put into it must itself be serializable,
        /// because the Hashtable is serialized along with this object.
        /// </summary>
        private Hashtable _CatalogList = new Hashtable();
        private bool _HasCalculationInfo;
        private bool _HasDescriptors;
        private bool _HasNorms;
        /// <summary>
        /// Plain ints that stay 0 until set. No range, such as 1 to 12 for the month, is checked
        /// here.
        /// </summary>
        private int _VersionMonth;
        private int _VersionYear;
        /// <summary>
        /// All string fields start as null until assigned, so readers of these properties must
        /// allow for a missing value.
        /// </summary>
        private string _City;
        private string _Country;
        private string _Currency;
        private string _Caption;
        private string _EMail;
        private string _FaxNumber;
        private string _Interface;
        private string _Firm;
        private string _MainCatalogName;
        private string _ProductID;
        private string _Street;
        private string _TelephoneNumber;
        private string _URL;
        private string _ZipCode;

        /// <summary>
        /// ReadOnly(true) only stops editing in the PropertyGrid. The setter is still public, so
        /// code can change the flag at any time, and the grid shows the new value when it next
        /// refreshes.
        /// </summary>
        [Browsable(true), Category("Daten"),
        Description("Kennzeichen, ob das Produkt Informationen für eine Preisgenerierung besitzt"), ReadOnly(true)]
        public bool HasCalculationInfo
        {
            get
            {
                return this._HasCalculationInfo;
            }
            set
            {
                this._HasCalculationInfo = value;
            }
        }

        [Browsable(true), Category("Einstellungen"),
        Description("Schlagworte werden, wenn vorhanden, mit konvertiert"), ReadOnly(true)]
        public bool HasDescriptors
        {
            get
            {
                return this._HasDescriptors;
            }
            set
            {
                this._HasDescriptors = value;
            }
        }

        [Browsable(true), Category("Einstellungen"),
        Description("Normen werden, wenn vorhanden, mit konvertiert"), ReadOnly(true)]
        public bool HasNorms
        {
            get
            {
                return this._HasNorms;
            }
            set
            {
                this._HasNorms = value;
            }
        }

        /// <summary>
        /// The property is read-only, yet the grid and every caller receive the live Hashtable.
        /// Entries added or removed through it therefore show up on the next read, and nothing here
        /// copies or guards the table.
        /// </summary>
        [Browsable(true), Category("Daten"),
        Description("Hashtable mit Informationen über vorkommende Kataloge"), ReadOnly(true)]
        public Hashtable CatalogList
        {
            get
            {
                return this._CatalogList;
            }
        }

        [Browsable(true), Category("Daten"),
        Description("Versions-Monat"), ReadOnly(true)]
        public int VersionMonth
        {
            get
            {
                return this._VersionMonth;
            }
            set
            {
                this._VersionMonth = value;
            }
        }

        [Browsable(true), Category("Daten"),
        Description("Versions-Jahr"), ReadOnly(true)]
        public int VersionYear
        {
            get
            {
                return this._VersionYear;
            }
            set
            {
                this._VersionYear = value;
            }
        }

        /// <summary>
        /// The grid groups properties by this Category string. Changing the text moves the property
        /// into another group, and a new string creates a new group.
        /// </summary>
        [Browsable(true), Category("Firma"),
        Description("Stadt"), ReadOnly(true)]
        public string City
        {
            get
            {
                return this._City;
            }
            set
            {
                this._City = value;
            }
        }

        [Browsable(true), Category("Firma"),
        Description("Land"), ReadOnly(true)]
        public string Country
        {
            get
            {
                return this._Country;
            }
            set
            {
                this._Country = value;
            }
        }

        [Browsable(true), Category("Daten"),
        Description("Währung des Produktes"), ReadOnly(true)]
        public string Currency
        {
            get
            {
                return this._Currency;
            }
            set
            {
                this._Currency = value;
            }
        }

        [Browsable(true), Category("Daten"),
        Description("Bezeichnung des Produktes"), ReadOnly(true)]
        public string Caption
        {
            get
            {
                return this._Caption;
            }
            set
            {
                this._Caption = value;
            }
        }

        [Browsable(true), Category("Firma"),
        Description("E-Mail-Adresse"), ReadOnly(true)]
        public string EMail
        {
            get
            {
                return this._EMail;
            }
            set
            {
                this._EMail = value;
            }
        }

        [Browsable(true), Category("Firma"),
        Description("Fax-Nummer"), ReadOnly(true)]
        public string FaxNumber
        {
            get
            {
                return this._FaxNumber;
            }
            set
            {
                this._FaxNumber = value;
            }
        }

        [Browsable(true), Category("Firma"),
        Description("Name der Firma"), ReadOnly(true)]
        public string Firm
        {
            get
            {
                return this._Firm;
            }
            set
            {
                this._Firm = value;
            }
        }

        [Browsable(true), Category("Daten"),
        Description("Schnittstelle des Produktes"), ReadOnly(true)]
        public string Interface
        {
            get
            {
                return this._Interface;
            }
            set
            {
                this._Interface = value;
            }
        }

        [Browsable(true), Category("Daten"),
        Description("Name des Hauptkataloges"), ReadOnly(true)]
        public string MainCatalogName
        {
            get
            {
                return this._MainCatalogName;
            }
            set
            {
                this._MainCatalogName = value;
            }
        }

        /// <summary>
        /// The only property in the Datenbank category. It is held as a string, not a number, and
        /// the class does no format check on it.
        /// </summary>
        [Browsable(true), Category("Datenbank"),
        Description("Identifiaktor des Produktes"), ReadOnly(true)]
        public string ProductID
        {
            get
            {
                return this._ProductID;
            }
            set
            {
                this._ProductID = value;
            }
        }

        [Browsable(true), Category("Firma"),
        Description("Anschrift"), ReadOnly(true)]
        public string Street
        {
            get
            {
                return this._Street;
            }
            set
            {
                this._Street = value;
            }
        }

        [Browsable(true), Category("Firma"),
        Description("Telefon-Nummer"), ReadOnly(true)]
        public string TelephoneNumber
        {
            get
            {
                return this._TelephoneNumber;
            }
            set
            {
                this._TelephoneNumber = value;
            }
        }

        [Browsable(true), Category("Firma"),
        Description("Internet-Adresse"), ReadOnly(true)]
        public string URL
        {
            get
            {
                return this._URL;
            }
            set
            {
                this._URL = value;
            }
        }

        [Browsable(true), Category("Firma"),
        Description("Postleitzahl"), ReadOnly(true)]
        public string ZipCode
        {
            get
            {
                return this._ZipCode;
            }
            set
            {
                this._ZipCode = value;
            }
        }
    }
}
