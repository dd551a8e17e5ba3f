/*
 * Loads one country with its states and regions from XML and computes wages and cost-part prices
 * for the current selection. The constructor hands the XML to a PriceCalculations instance, keeps
 * the CalculationParameters it returns, and reads the hierarchy from that instance's serialized
 * region XML. Each setter of CountryID, StateID and RegionID clears the other two, so at most one
 * level is selected at a time. Each price method builds a fresh PriceCalculations from the stored
 * parameters and passes the selected state and region. When parameters are missing or the
 * calculation throws, it returns a fallback value.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Weltetro.Localisation.PriceCalculation;
using System.Collections.Generic;
using BELNORO.MasterData.Types;

namespace BELNORO.MasterData.Logic
{
    /// <summary>
    /// Root-Element for calculation lohnbasis OhneDoppik - only for rambase
    /// </summary>
    [Serializable]
    public class TRB_Basiswerte
    {
        /// <remarks>Müsste Rambase/Weltetro exporieren können...</remarks>
        private TRB_Land _Deutschland;

        /// <summary>
        /// Holds every region of every state, keyed by region ID, for lookups by the selection
        /// methods; SortedList.Add throws on a duplicate region ID.
        /// </summary>
        private SortedList<string, TRB_Region> _AlleRegionen;

        //Settings for calculation
        private string _CountryID;
        private string _StateID;
        private string _RegionID;

        /// <summary>
        /// Stays null when the constructor gets a null document; the price methods then skip the
        /// calculator and return their fallback.
        /// </summary>
        private CalculationParameters _CalcParameters;

        public TRB_Land Deutschland
        {
            get
            {
                return _Deutschland;
            }
        }

        public string CountryID
        {
            get
            {
                return _CountryID;
            }
            set
            {
                // Blank or whitespace-only values are ignored and leave the current selection
                // unchanged; a null value throws on Trim.
                if (value.Trim().Length > 0)
                {
                    _StateID = null;
                    _RegionID = null;
                    this._CountryID = value;
                }
            }
        }

        public string StateID
        {
            get
            {
                return _StateID;
            }
            set
            {
                // Selecting a state drops any country or region selection, so the calculation uses
                // this state's ID.
                if (value.Trim().Length > 0)
                {
                    this._StateID = value;
                    _CountryID = null;
                    _RegionID = null;
                }
            }
        }

        public string RegionID
        {
            get
            {
                return _RegionID;
            }
            set
            {
                // Only null is rejected here, so an empty string is stored and still clears the
                // country and state.
                if (value != null)
                {
                    this._RegionID = value;
                    _CountryID = null;
                    _StateID = null;
                }
            }
        }

        /// <summary>
        /// Behandlung des XML in ein Object
        /// </summary>
        /// <param name="basiswerte"></param>
        public TRB_Basiswerte(XDocument basiswerte)
        {
            // With a null document every field stays null.
            if (basiswerte == null) return;

            PriceCalculations pCalc = new PriceCalculations();

            _CalcParameters = pCalc.Initialise(basiswerte);
            // Must exist before ReadBasiswerteFromXML, because ReadRegionenFromBundesland adds
            // every region to it.
            _AlleRegionen = new SortedList<string, TRB_Region>();
            // The hierarchy is read from the XML this initialised calculator produces, not from
            // the document passed in.
            XDocument priceXML = pCalc.SerializeRegionsToXML();
            ReadBasiswerteFromXML(priceXML);
        }

        private void ReadBasiswerteFromXML(XDocument basiswerte)
        {
            IEnumerable<XElement> countryElementList = basiswerte.Descendants("REGIONSDATEN").Descendants("LAND");

            if (countryElementList == null || countryElementList.Count() == 0) return;

            foreach (XElement countryElement in countryElementList)
            {
                // Each LAND element must carry ID and BEZ attributes, otherwise Value is read on a
                // null attribute and throws.
                string countryID = countryElement.Attribute("ID").Value;
                string countryBEZ = countryElement.Attribute("BEZ").Value;

                // Each LAND replaces the root, so with several countries only the last stays in
                // _Deutschland. The regions of earlier countries remain in _AlleRegionen.
                _Deutschland = new TRB_Land(countryID, countryBEZ);

                ReadBundeslaenderFromLand(countryElement);
            }
        }

        private void ReadBundeslaenderFromLand(XElement land)
        {
            // Descendants searches at any depth, so BL elements nested further down are also taken
            // as states.
            IEnumerable<XElement> bundeslandElementList = land.Descendants("BL");

            if (bundeslandElementList == null || bundeslandElementList.Count() == 0) return;

            foreach (XElement bundeslandElement in bundeslandElementList)
            {
                string bundeslandID = bundeslandElement.Attribute("ID").Value;
                string bundeslandBEZ = bundeslandElement.Attribute("BEZ").Value;
                TRB_Bundesland bRB_Bundesland = new TRB_Bundesland(bundeslandID, bundeslandBEZ, _Deutschland);
                ReadRegionenFromBundesland(bundeslandElement, bRB_Bundesland);
                _Deutschland.AddBundesland(bRB_Bundesland);
            }
        }

        private void ReadRegionenFromBundesland(XElement bundesland, TRB_Bundesland internalBundesland)
        {
            IEnumerable<XElement> regionElementList = bundesland.Descendants("REGION");

            if (regionElementList == null || regionElementList.Count() == 0) return;

            foreach (XElement regionElement in regionElementList)
            {
                string regionID = regionElement.Attribute("ID").Value;
                string regionBEZ = regionElement.Attribute("BEZ").Value;

                TRB_Region region = new TRB_Region(regionID, regionBEZ, internalBundesland);

                internalBundesland.AddRegion(region);
                _AlleRegionen.Add(region.ID, region);
            }
        }

        /// <summary>
        /// Any exception from the calculator is swallowed and yields 0.0. The same happens when no
        /// parameters were loaded.
        /// </summary>
        public double GetKalkulationslohn(string workCategoryShortText, TRB_BasiswerteType priceTypeVonMittelBis)
        {
            double priceResult = 0.0;

            if (_CalcParameters == null)
            {
                return priceResult;
            }

            PriceCalculations pCalc = new PriceCalculations();
            pCalc.Initialise(_CalcParameters);

            // When a country is selected, both IDs stay null, so the wage is calculated at country
            // level.
            string stateID = _StateID == null ? null : _StateID;
            string regionID = _RegionID == null ? null : _RegionID;

            try
            {
                // The country passed is always _Deutschland.ID, whatever CountryID holds, and the
                // wage is taken at today's date.
                pCalc.Calculate(_Deutschland.ID, stateID, regionID, workCategoryShortText, DateTime.Now, null, true);

                switch (priceTypeVonMittelBis)
                {
                    case TRB_BasiswerteType.von:
                        return Convert.ToDouble(pCalc.CalculationWage.Min);
                    case TRB_BasiswerteType.mittel:
                        return Convert.ToDouble(pCalc.CalculationWage.Mid);
                    case TRB_BasiswerteType.bis:
                        return Convert.ToDouble(pCalc.CalculationWage.Max);
                    // An unknown enum value falls back to the middle wage, the same as mittel.
                    default:
                        return Convert.ToDouble(pCalc.CalculationWage.Mid);
                }
            }
            catch
            {
                return priceResult;
            }
            finally
            {
                pCalc = null;
            }
        }

        public double GetCalculatetMaterialPrice(List<TMDPriceinfoCostPart> costParts, string workCategoryShortText, int? calculationYear, int? calculationMonth, TRB_BasiswerteType priceTypeVonMittelBis)
        {
            return GetCalculatetPrice(CostPartType.Material, costParts, workCategoryShortText, calculationYear, calculationMonth, priceTypeVonMittelBis);
        }

        public double GetCalculatetGeraetePrice(List<TMDPriceinfoCostPart> costParts, string workCategoryShortText, int? calculationYear, int? calculationMonth, TRB_BasiswerteType priceTypeVonMittelBis)
        {
            return GetCalculatetPrice(CostPartType.Equipment, costParts, workCategoryShortText, calculationYear, calculationMonth, priceTypeVonMittelBis);
        }

        public double GetCalculatetLohnPrice(List<TMDPriceinfoCostPart> costParts, string workCategoryShortText, int? calculationYear, int? calculationMonth, TRB_BasiswerteType priceTypeVonMittelBis)
        {
            return GetCalculatetPrice(CostPartType.Wage, costParts, workCategoryShortText, calculationYear, calculationMonth, priceTypeVonMittelBis);
        }

        public double GetCalculatetSonstigePrice(List<TMDPriceinfoCostPart> costParts, string workCategoryShortText, int? calculationYear, int? calculationMonth, TRB_BasiswerteType priceTypeVonMittelBis)
        {
            return GetCalculatetPrice(CostPartType.Other, costParts, workCategoryShortText, calculationYear, calculationMonth, priceTypeVonMittelBis);
        }

        /// <summary>
        /// The fallback is the plain sum of base price times quantity. For parts 10 × 2 and 5 × 3
        /// it is 35, returned when no parameters were loaded or the calculation throws.
        /// </summary>
        private double GetCalculatetPrice(CostPartType costPartType, List<TMDPriceinfoCostPart> costParts, string workCategoryShortText, int? calculationYear, int? calculationMonth, TRB_BasiswerteType priceTypeVonMittelBis)
        {
            double priceResult = 0;

            if ((costParts == null) || (costParts.Count == 0))
            {
                // An empty or null list returns 0 even when calculation parameters exist.
                return priceResult;
            }

            priceResult = Convert.ToDouble(costParts.Sum(p => p.CostPartBasePrice * p.CostPartQuantity));

            if (_CalcParameters == null)
            {
                return priceResult;
            }

            PriceCalculations pCalc = new PriceCalculations();
            pCalc.Initialise(_CalcParameters);

            // Every part is registered under the one cost-part type that the public wrapper chose.
            costParts.ForEach(cp =>
                {
                    pCalc.AddCostPart(costPartType, null, cp.CostPartGroupCaption, cp.CostPartQuantity, Convert.ToDecimal(cp.CostPartBasePrice), cp.CostPartGroupQuantityUnit);
                }
            );

            string stateID = _StateID == null ? null : _StateID;
            string regionID = _RegionID == null ? null : _RegionID;

            try
            {
                DateTime calcDate = DateTime.Now;
                // The date is used only when both year and month are given, and the day is fixed
                // to the 1st. An invalid month such as 13 makes the DateTime constructor throw,
                // and the current date is used instead.
                if (calculationYear.HasValue && calculationMonth.HasValue)
                {
                    try
                    {
                        calcDate = new DateTime(calculationYear.Value, calculationMonth.Value, 1);
                    }
                    catch (Exception)
                    {
                        calcDate = DateTime.Now;
                    }
                }
                pCalc.Calculate(_Deutschland.ID, stateID, regionID, workCategoryShortText, calcDate, "", true);

                switch (priceTypeVonMittelBis)
                {
                    case TRB_BasiswerteType.von:
                        return Convert.ToDouble(pCalc.PricePart(costPartType).Min);
                    case TRB_BasiswerteType.mittel:
                        return Convert.ToDouble(pCalc.PricePart(costPartType).Mid);
                    case TRB_BasiswerteType.bis:
                        return Convert.ToDouble(pCalc.PricePart(costPartType).Max);
                    default:
                        // Unknown enum values fall back to the middle price, as with mittel.
                        return Convert.ToDouble(pCalc.PricePart(costPartType).Mid);
                }
            }
            catch (Exception)
            {
                return priceResult;
            }
            finally
            {
                pCalc = null;
            }
        }

        /// <summary>
        /// Country, state and region are checked in that order and a later match overwrites an
        /// earlier one. Because the setters keep one level selected, the result is that level's
        /// BEZ. A state or region ID that is not found leaves an empty string.
        /// </summary>
        public string GetCurrentSettingBez()
        {
            //Liefert die zur ausgewählten Region gehörende EZ
            string resultBEZ = string.Empty;

            if (_CountryID != null)
            {
                resultBEZ = _Deutschland.BEZ;
            }

            if (_StateID != null)
            {
                TRB_Bundesland bRB_Bundesland = _Deutschland.GetBundesland(_StateID);

                if (bRB_Bundesland != null)
                {
                    resultBEZ = bRB_Bundesland.BEZ;
                }
            }

            TRB_Region region;
            if ((_RegionID != null) && _AlleRegionen.TryGetValue(_RegionID, out region))
            {
                resultBEZ = region.BEZ;
            }
            return resultBEZ;
        }

        public string GetChainedIdForCurrentRegion()
        {
            //Liefert chain ID der ausgewählten Region. Wird für Dschungel benötigt.
            //Bei schwankendem Lohn wird nur das Land (00) zurückgegeben, da das Bundesland und die Region keine Einfluß auf die Lohnberechnung hat
            //Bei Kalkulationslohn wird letzter Schlüssel (Bundeslandschlüssel + '-' + Regionschlüssel) übergeben, da dieser für die Berechnung according Dschungeltabelle benötigt wird.

            string resultId = string.Empty;

            // Starts from the country ID and lets a state or a known region override it, in the
            // same order as GetCurrentSettingBez.
            if (_CountryID != null)
            {
                resultId = _Deutschland.ID;
            }

            if (_StateID != null)
            {
                resultId = _StateID;
            }

            TRB_Region region;
            if ((_RegionID != null) && _AlleRegionen.TryGetValue(_RegionID, out region))
            {
                // Builds the state ID, a hyphen and the region ID. For state "05" and region "12"
                // this gives "05-12"; the char is appended through string concatenation.
                resultId = region.ParentState.ID + '-' + region.ID;
            }
            return resultId;
        }

        public TRB_Region GetRegionForID(string id)
        {
            // An unknown ID returns null. A null ID makes the SortedList throw
            // ArgumentNullException.
            if (!_AlleRegionen.ContainsKey(id))
            {
                return null;
            }
            // Reaches the value through its index in the sorted list. This matches the value the
            // indexer would return for the same key.
            return _AlleRegionen.Values[_AlleRegionen.IndexOfKey(id)];
        }
    }
}
