/*
 * Models a price as four lists of cost parts (wage, material, unit and other) plus a standalone
 * price, a time and a unit. Each cost part is a read-only record of caption, quantity, unit and
 * base price, with a copy constructor that GetClone uses to deep-copy every list. Reset and the
 * parameterless constructor both leave four empty lists, so callers can append to them unless a
 * setter has stored null. GetClone yields an object that shares no list or cost part with the
 * original, while strings are shared as references.
 */
using System;
using System.Collections.Generic;

namespace BELNORO.MasterData.Types 
{

    [System.Serializable]
    public class TMDPriceinfoCostPart
    {
        private string _CostPartGroupCaption;// in case of this instance represents an article => article name
        private decimal _CostPartQuantity;
        private decimal _CostPartBasePrice;//base price for target unit
        private string _CostPartGroupQuantityUnit; // unit in case of this instance represents an article

    public TMDPriceinfoCostPart (string groupCaption, decimal quantity, string quantityUnit, decimal basePrice)
	{	
        _CostPartGroupCaption = groupCaption;
        _CostPartQuantity = quantity;
        _CostPartBasePrice = basePrice;
        _CostPartGroupQuantityUnit = quantityUnit;
	}


    /// <summary>
    /// Field-by-field copy; every field is a decimal or a string, so the new instance shares no
    /// mutable state with copy, which must be non-null.
    /// </summary>
    public TMDPriceinfoCostPart(TMDPriceinfoCostPart copy)
    {
        _CostPartGroupCaption = copy._CostPartGroupCaption;
        _CostPartQuantity = copy._CostPartQuantity;
        _CostPartBasePrice = copy._CostPartBasePrice;
        _CostPartGroupQuantityUnit = copy._CostPartGroupQuantityUnit;
    }

            public string CostPartGroupCaption
            {
                get { return _CostPartGroupCaption;}
            }

            public decimal CostPartQuantity
            {
                get { return _CostPartQuantity;}
            }

            public decimal CostPartBasePrice
            {
                get { return _CostPartBasePrice; }
            }

            public string CostPartGroupQuantityUnit
            {
                get { return _CostPartGroupQuantityUnit; }
            }


    }


//DB-Classes
[System.Serializable]
public class TMDPriceinfo
    {
        private List<TMDPriceinfoCostPart> _WageParts;
        private List<TMDPriceinfoCostPart> _MaterialParts;
        private List<TMDPriceinfoCostPart> _UnitParts;
        private List<TMDPriceinfoCostPart> _OtherParts;
        /// <summary>
        /// Stored as a double, unlike the decimal amounts in cost parts; nothing here derives it
        /// from the parts.
        /// </summary>
        private double _OnlyPrice;
        private double _Time;
        private String _Unit;

        public TMDPriceinfo()
        {
            _WageParts = new List<TMDPriceinfoCostPart>();
            _MaterialParts = new List<TMDPriceinfoCostPart>();
            _UnitParts = new List<TMDPriceinfoCostPart>();
            _OtherParts = new List<TMDPriceinfoCostPart>();
        }


        /// <summary>
        /// Assigns fresh lists instead of clearing the old ones, so a list a caller took from
        /// WageParts before Reset keeps its entries and is no longer referenced here.
        /// </summary>
        public void Reset()
        {
            _WageParts = new List<TMDPriceinfoCostPart>();
            _MaterialParts = new List<TMDPriceinfoCostPart>();
            _UnitParts = new List<TMDPriceinfoCostPart>();
            _OtherParts = new List<TMDPriceinfoCostPart>();
            _OnlyPrice = 0;
            _Time = 0;
            _Unit = null;
        }

        public List<TMDPriceinfoCostPart> WageParts
        {
            get { return _WageParts; }
            set { _WageParts = value; }
        }

        public List<TMDPriceinfoCostPart> MaterialParts
        {
            get { return _MaterialParts; }
            set { _MaterialParts = value; }
        }

        public List<TMDPriceinfoCostPart> UnitParts
        {
            get { return _UnitParts; }
            set { _UnitParts = value; }
        }

        public List<TMDPriceinfoCostPart> OtherParts
        {
            get { return _OtherParts; }
            set { _OtherParts = value; }
        }

        public String Unit
        {
            get { return _Unit; }
            set { _Unit = value; }
        }

        public double OnlyPrice
        {
            get { return _OnlyPrice; }
            set { _OnlyPrice = value; }
        }

        public double Time
        {
            get { return _Time; }
            set { _Time = value; }
        }


        public TMDPriceinfo GetClone()
        {
            // The constructor already creates empty lists; the lines below replace them with new
            // ones before filling them.
            TMDPriceinfo result = new TMDPriceinfo();

            result._WageParts = new List<TMDPriceinfoCostPart>();
            // Each part is copied, so changing result's lists or their parts leaves this instance
            // untouched.
            this._WageParts.ForEach(w => result._WageParts.Add(new TMDPriceinfoCostPart(w)));

            result._MaterialParts = new List<TMDPriceinfoCostPart>();
            this._MaterialParts.ForEach(m => result._MaterialParts.Add(new TMDPriceinfoCostPart(m)));


            result._UnitParts = new List<TMDPriceinfoCostPart>();
            this._UnitParts.ForEach(u => result._UnitParts.Add(new TMDPriceinfoCostPart(u)));


            result._OtherParts = new List<TMDPriceinfoCostPart>();
            this._OtherParts.ForEach(o => result._OtherParts.Add(new TMDPriceinfoCostPart(o)));


            // Scalars are copied by value; _Unit is a string, so both instances point to the same
            // immutable string.
            result._OnlyPrice = this._OnlyPrice;

            result._Time = this._Time;

            result._Unit = this._Unit;

            return result;
        }



    }

}
