/*
 * Computes construction unit prices from cost parts (wage, material, equipment, other) using
 * regional, state, craft and seasonal factors, and renders the results as HTML reports, region XML
 * and a coloured SVG map. Every intermediate value is an M3Vector that carries a min, mid and max
 * variant, taken from three regions that Calculate chooses, and `PriceNiveau` selects one of the
 * three for display. Calls must run in order: an Initialise overload loads the
 * CalculationParameters, then cost parts are added, then Calculate stores every intermediate
 * result in fields. The query methods, the Report methods and the min/max helpers then read those
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Data;
using System.Data.Odbc;
using System.ServiceModel;
using System.Xml.Linq;
using System.Xml;
[assembly: System.Reflection.AssemblyVersion("1.0.1.3")]
namespace Weltetro.Localisation.PriceCalculation
{
	/// <summary>
	/// Stateful calculator: one instance holds one parameter set, one list of input cost parts and
	/// the results of the most recent Calculate call, so a new Calculate overwrites all earlier
	/// results.
	/// </summary>
	public class PriceCalculations
	{
		/// <summary>
		/// The inputs of the last Calculate call, kept so that Report can echo them in its
		/// "Eingaben" table; RegionId and StateId may be null or empty when the calculation fell
		/// back to a state or country.
		/// </summary>
		private string _RegionId;
		private string _StateId;
		private string _CountryId;
		private string _CraftId;
		private int _Month;
		private int _Year;
		/// <summary>
		/// The input cost parts; Calculate writes V_R, C_R, DeltaC_R and UP_R into these same
		/// objects, so anyone holding references to them sees the results change.
		/// </summary>
		private List<CostPart> _CostParts;
		/// <summary>
		/// One aggregate CostPart per cost part type present in the last calculation; it is null
		/// until the first Calculate, so PricePart and the other sum queries depend on a prior
		/// Calculate.
		/// </summary>
		private List<CostPart> _CostPartsSum;
		private bool _WithSiteEquipment;
		private string _GroupCaption;
		private CalculationParameters _CalculationParameters;
		/// <summary>
		/// Set by _init and checked by Calculate, which refuses to run until one of the Initialise
		/// overloads has supplied parameters.
		/// </summary>
		private bool _isInitialised = false;
		/// <summary>
		/// Set by Calculate and cleared by _init; Report checks it, so a report is only produced
		/// after a calculation made with the current parameters.
		/// </summary>
		private bool _wasCalculated = false;
		/// <summary>
		/// Scalar mean contribution margin from the base values; it shifts and averages the
		/// regional margin and enters the material-share term of the wage surcharge.
		/// </summary>
		private decimal _m;
		/// <summary>
		/// Each M3Vector field from here on holds one component per region picked for min, mid and
		/// max; with an explicit region id all three components are equal.
		/// </summary>
		private M3Vector _RCM_R;
		private decimal _RCM_min;
		private decimal _RCM_max;
		private M3Vector _RCM_R_b;
		private M3Vector _RCM_R_b_a;
		private M3Vector _w_S_C;
		private M3Vector _f_W;
		private M3Vector _MW_S_C;
		private decimal _f_W_1;
		private decimal _f_W_2;
		private M3Vector _f_W_S_1;
		private M3Vector _f_W_S_2;
		private M3Vector _EC_S_1;
		private M3Vector _EC_S_2;
		private M3Vector _WF_R;
		private M3Vector _CW_R;
		private decimal _f_P_Mo;
		private decimal _f_P_Y;
		private decimal _f_P_C;
		private decimal _f_SE_C;
		private M3Vector _RCM_R_b_C_t;
		private decimal _p_W;
		private decimal _s_M;
		private decimal _s_U;
		private decimal _s_O;
		private M3Vector _SW_R_C_t;
		/// <summary>
		/// Sum of UP_R over all input cost parts from the last Calculate; the percentage queries
		/// divide by it and TotalUnitPrice rounds it.
		/// </summary>
		private M3Vector _UP_Sum;

		/// <summary>
		/// Creates a new <see cref="PriceCalculations"/> object.
		/// </summary>
		public PriceCalculations()
		{
			// An empty list is created here so that AddCostPart works before any Initialise call;
			// note that _init creates a new empty list again, dropping parts added before
			// initialisation.
			_InitialiseCostParts();
		}
		/// <summary>
		/// Gets a CalculationParameters object.
		/// </summary>
		/// <value></value>
		/// <returns>Returns a CalculationParameters object.</returns>
		public CalculationParameters CalculationParameters {
			// Null until one of the Initialise overloads has run; most members below dereference
			// it.
			get { return _CalculationParameters; }
		}
		/// <summary>
		/// Gets Mean contribution margin.
		/// </summary>
		/// <remarks></remarks>
		public decimal MeanContributionMargin { get { return _m; } }
		/// <summary>
		/// Gets Regional contribution margin.
		/// </summary>
		/// <remarks></remarks>
		public M3Vector RegionalContributionMargin { get { return _RCM_R; } }
		/// <summary>
		/// Gets minimal contribution margin.
		/// </summary>
		/// <remarks></remarks>
		public decimal MinContributionMargin { get { return _RCM_min; } }
		/// <summary>
		/// Gets maximal contribution margin.
		/// </summary>
		/// <remarks></remarks>
		public decimal MaxContributionMargin { get { return _RCM_max; } }
		/// <summary>
		/// Gets BiasedContributionMargin.
		/// </summary>
		/// <remarks></remarks>
		public M3Vector BiasedContributionMargin { get { return _RCM_R_b; } }
		/// <summary>
		/// Gets BiasedAveragedContributionMargin.
		/// </summary>
		/// <remarks></remarks>
		public M3Vector BiasedAveragedContributionMargin { get { return _RCM_R_b_a; } }
		/// <summary>
		/// Gets Wage.
		/// </summary>
		/// <remarks></remarks>
		public M3Vector Wage { get { return _w_S_C; } }
		/// <summary>
		/// Gets WageFactor.
		/// </summary>
		/// <remarks></remarks>
		public M3Vector WageFactor { get { return _f_W; } }
		/// <summary>
		/// Gets MeanWage.
		/// </summary>
		/// <remarks></remarks>
		public M3Vector MeanWage { get { return _MW_S_C; } }
		/// <summary>
		/// Gets NonWageLabourCosts1.
		/// </summary>
		/// <remarks></remarks>
		public decimal NonWageLabourCosts1 { get { return _f_W_1; } }
		/// <summary>
		/// Gets NonWageLabourCosts2.
		/// </summary>
		/// <remarks></remarks>
		public decimal NonWageLabourCosts2 { get { return _f_W_2; } }
		/// <summary>
		/// Gets StateFactor1.
		/// </summary>
		/// <remarks></remarks>
		public M3Vector StateFactor1 { get { return _f_W_S_1; } }
		/// <summary>
		/// Gets StateFactor2.
		/// </summary>
		/// <remarks></remarks>
		public M3Vector StateFactor2 { get { return _f_W_S_2; } }
		/// <summary>
		/// Gets ExtraCosts1.
		/// </summary>
		/// <remarks></remarks>
		public M3Vector ExtraCosts1 { get { return _EC_S_1; } }
		/// <summary>
		/// Gets ExtraCosts2.
		/// </summary>
		/// <remarks></remarks>
		public M3Vector ExtraCosts2 { get { return _EC_S_2; } }
		/// <summary>
		/// Gets RegionalWageFactor.
		/// </summary>
		/// <remarks></remarks>
		public M3Vector RegionalWageFactor { get { return _WF_R; } }
		/// <summary>
		/// Gets CalculationWage.
		/// </summary>
		/// <remarks></remarks>
		public M3Vector CalculationWage { get { return _CW_R; } }
		/// <summary>
		/// Gets MonthlyProfitFactor.
		/// </summary>
		/// <remarks></remarks>
		public decimal MonthlyProfitFactor { get { return _f_P_Mo; } }
		/// <summary>
		/// Gets YearlyProfitFactor.
		/// </summary>
		/// <remarks></remarks>
		public decimal YearlyProfitFactor { get { return _f_P_Y; } }
		/// <summary>
		/// Gets CraftSpecificProfitFactor.
		/// </summary>
		/// <remarks></remarks>
		public decimal CraftSpecificProfitFactor { get { return _f_P_C; } }
		/// <summary>
		/// Gets SiteEquipmentFactor.
		/// </summary>
		/// <remarks></remarks>
		public decimal SiteEquipmentFactor { get { return _f_SE_C; } }
		/// <summary>
		/// Gets CraftAndTimeSpecificContributionMargin.
		/// </summary>
		/// <remarks></remarks>
		public M3Vector CraftAndTimeSpecificContributionMargin {
			get { return _RCM_R_b_C_t; }
		}
		/// <summary>
		/// Gets PartWage.
		/// </summary>
		/// <remarks></remarks>
		public decimal PartWage { get { return _p_W; } }
		/// <summary>
		/// Gets FactorMaterial.
		/// </summary>
		/// <remarks></remarks>
		public M3Vector FactorMaterial { get { return _CalculationParameters.TBaseValue.f_M; } }
		/// <summary>
		/// Gets FactorUnit.
		/// </summary>
		/// <remarks></remarks>
		public M3Vector FactorUnit { get { return _CalculationParameters.TBaseValue.f_U; } }
		/// <summary>
		/// Gets FactorOther.
		/// </summary>
		/// <remarks></remarks>
		public M3Vector FactorOther { get { return _CalculationParameters.TBaseValue.f_O; } }
		/// <summary>
		/// Gets SurchargeMaterial.
		/// </summary>
		/// <remarks></remarks>
		public decimal SurchargeMaterial { get { return _s_M; } }
		/// <summary>
		/// Gets SurchargeUnit.
		/// </summary>
		/// <remarks></remarks>
		public decimal SurchargeUnit { get { return _s_U; } }
		/// <summary>
		/// Gets SurchargeOther.
		/// </summary>
		/// <remarks></remarks>
		public decimal SurchargeOther { get { return _s_O; } }
		/// <summary>
		/// Gets SurchargeWage.
		/// </summary>
		public M3Vector SurchargeWage {
			get { return _SW_R_C_t; }
		}
		/// <summary>
		/// Gets AccountableCost.
		/// </summary>
		/// <remarks></remarks>
		public M3Vector AccountableCost {
			// Computed on every read from the last calculation's fields; for example
			// CalculationWage 40, SurchargeWage 0.5 and SiteEquipmentFactor 0.1 without site
			// equipment gives 40 * 1.5 * 0.9 = 54 per component.
			get { return CalculationWage * (1 + SurchargeWage) * (_WithSiteEquipment ? 1 : (1 - _f_SE_C)); }
		}
		/// <summary>
		/// Gets the name of the current region.
		/// </summary>
		/// <value></value>
		/// <returns></returns>
		/// <remarks></remarks>
		public string RegionName {
			// Looks up the name of the region id from the last Calculate and trims padding from
			// the stored text.
			get { return _CalculationParameters.TRegion.RegionName(_RegionId).Trim(); }
		}
		/// <summary>
		/// Gets list of all RegionIds.
		/// </summary>
		/// <value></value>
		/// <returns></returns>
		/// <remarks></remarks>
		public List<string> RegionIdList {
			// Returns the keys of the full region dictionary in that dictionary's enumeration
			// order.
			get { return _CalculationParameters.TRegion.RegionList().Keys.ToList(); }
		}
		/// <summary>
		/// Gets list of all StateIds.
		/// </summary>
		/// <value></value>
		/// <returns></returns>
		/// <remarks></remarks>
		public List<string> StateIdList {
			get { return _CalculationParameters.TState.StateList().Keys.ToList(); }
		}
		/// <summary>
		/// Gets StateId for given RegionId..
		/// </summary>
		/// <param name="pRegionId"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		public string StateId(string pRegionId)
		{
			// Pure lookups in the parameter tables; they work after Initialise without a
			// Calculate.
			return _CalculationParameters.TRegion.StateId(pRegionId);
		}
		public string CountryIdByRegionId(string pRegionId)
		{
			return _CalculationParameters.TRegion.CountryId(pRegionId);
		}
		public string CountryIdByStateId(string pStateId)
		{
			return _CalculationParameters.TState.CountryId(pStateId);
		}



		/// <summary>
		/// Gets the calculated price part of given CostPartType.
		/// </summary>
		/// <param name="pCostPartType">CostPartType.</param>
		/// <returns></returns>
		/// <remarks></remarks>
		public M3Vector PricePart(CostPartType pCostPartType)
		{
			// A type that had no cost parts in the last calculation has no aggregate, so a zero
			// vector is returned instead of failing.
			CostPart _sum = _CostPartsSum.Where(x => x.CostPartType == pCostPartType).FirstOrDefault();
			if (_sum == null) {
				return M3Vector.Zero(2);
			} else {
				return M3Vector.Round(_sum.UP_R, 2);
			}
		}

		/// <summary>
		/// Gets percentage of the calculated price part of given CostPartType related to the total unit price (UP).
		/// </summary>
		/// <param name="pCostPartType">CostPartType</param>
		/// <returns></returns>
		/// <remarks></remarks>
		public M3Vector PricePartPercentials(CostPartType pCostPartType)
		{
			CostPart _sum = _CostPartsSum.Where(x => x.CostPartType == pCostPartType).FirstOrDefault();
			// Any zero component of the total would cause a division by zero, so the whole result
			// falls back to zero; otherwise, for example, a wage UP_R of 60 against a total of 150
			// yields 40.00 percent.
			if (_sum == null || _UP_Sum.Min == 0 || _UP_Sum.Mid == 0 || _UP_Sum.Max == 0) {
				return M3Vector.Zero(2);
			} else {
				return M3Vector.Round(_sum.UP_R / _UP_Sum * 100, 2);
			}
		}

		/// <summary>
		/// Gets the sum of all calculated price parts.
		/// </summary>
		/// <returns></returns>
		/// <remarks></remarks>
		public M3Vector PricePartSum()
		{
			// Sums C_R, the regional costs without contribution, over the aggregates, so the
			// result is not the unit price; that is TotalUnitPrice.
			return M3Vector.Round((_CostPartsSum.Select(x => x.C_R)).Sum(), 2);
		}

		/// <summary>
		/// Gets the sum of all calculated contribution parts, rounded.
		/// </summary>
		/// <param name="pCostPartType">CostPartType</param>
		/// <returns></returns>
		/// <remarks></remarks>
		public M3Vector ContributionPart(CostPartType pCostPartType)
		{
			// Since each type has at most one aggregate, the sum is that aggregate's DeltaC_R
			// rounded to two places.
			return M3Vector.Round((_CostPartsSum.Where(x => x.CostPartType == pCostPartType).Select(x => x.DeltaC_R)).Sum(), 2);
		}

		/// <summary>
		/// Gets percentage of the calculated contribution part of given CostPartType related to the sum of all calculated contribution parts.
		/// </summary>
		/// <param name="pCostPartType">CostPartType</param>
		/// <returns></returns>
		/// <remarks></remarks>
		public M3Vector ContributionPartPercentials(CostPartType pCostPartType)
		{
			CostPart _sum = _CostPartsSum.Where(x => x.CostPartType == pCostPartType).FirstOrDefault();
			if (_sum == null) {
				return M3Vector.Zero(2);
			} else {
				// The denominator is the unrounded total of all contribution parts, so the
				// per-type percentages are computed from exact values before the final rounding.
				return M3Vector.Round(_sum.DeltaC_R / ContributionPartSum() * 100, 2);
			}
		}

		/// <summary>
		/// Gets the sum of all calculated contribution parts.
		/// </summary>
		/// <returns></returns>
		/// <remarks></remarks>
		public M3Vector ContributionPartSum()
		{
			// Left unrounded so that ContributionPartPercentials divides by exact values; Report
			// formats it itself.
			return (_CostPartsSum.Select(x => x.DeltaC_R)).Sum();
		}

		/// <summary>
		/// Gets the total unit price.
		/// </summary>
		/// <returns></returns>
		/// <remarks></remarks>
		public M3Vector TotalUnitPrice()
		{
			// The rounding to two places applies per component of the min/mid/max vector.
			return M3Vector.Round(_UP_Sum, 2);
		}

		/// <summary>
		/// Gets a list of CostPart Objects.
		/// </summary>
		/// <value></value>
		/// <returns>Returns a list of CostPart objects.</returns>
		public List<CostPart> CostParts { get { return _CostParts; } }

		/// <summary>
		/// Initialises Calculation Parameters to default ones.
		/// </summary>
		/// <returns></returns>
		/// <remarks></remarks>
		public CalculationParameters Initialise()
		{
			// Every Initialise overload replaces the parameter set and then goes through _init,
			// which resets the calculation state and empties the cost part list.
			_CalculationParameters = new CalculationParameters();
			return _init();
		}

		/// <summary>
		/// Initialises Calculation Parameters by given connect string.
		/// </summary>
		/// <param name="pConnectString"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		public CalculationParameters Initialise(String pConnectString)
		{
			// The second argument true selects the connect-string interpretation;
			// InitialiseFromMinimizedString passes the same string type with false.
			_CalculationParameters = new CalculationParameters(pConnectString, true);
			return _init();
		}


		/// <summary>
		/// Initialises Calculation Parameters by given minimized String.
		/// </summary>
		/// <param name="pMinimizedString"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		public CalculationParameters InitialiseFromMinimizedString(String pMinimizedString)
		{
			_CalculationParameters = new CalculationParameters(pMinimizedString, false);
			return _init();
		}

		/// <summary>
		/// Initialises Calculation Parameters.
		/// </summary>
		/// <param name="pCalculationParameters"></param>
		/// <remarks></remarks>
		public void Initialise(CalculationParameters pCalculationParameters)
		{
			// The null check runs before any field is touched, so a rejected call leaves the
			// previous parameters and cost parts in place.
			if (pCalculationParameters == null) {
				throw new ArgumentNullException("Calculation parameters must not be null.");
			}
			_CalculationParameters = pCalculationParameters;
			// This overload discards the parameters returned by _init, since the caller already
			// holds them.
			_init();
		}

		/// <summary>
		/// Initialises Calculation Parameters by given country Id, state Id and region Id.
		/// </summary>
		/// <param name="pCountryId"></param>
		/// <param name="pStateId"></param>
		/// <param name="pRegionId"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		public CalculationParameters Initialise(String pCountryId, String pStateId, String pRegionId)
		{
			_CalculationParameters = new CalculationParameters(pCountryId, pStateId, pRegionId);
			return _init();
		}

		/// <summary>
		/// Initialises Calculation Parameters by given XDocument.
		/// </summary>
		/// <param name="pXMLDocument"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		public CalculationParameters Initialise(XDocument pXMLDocument)
		{
			_CalculationParameters = new CalculationParameters(pXMLDocument);
			return _init();
		}

		/// <summary>
		/// Initialises Calculation Parameters by given XmlDocument.
		/// </summary>
		/// <param name="pXMLDocument"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		public CalculationParameters Initialise(XmlDocument pXMLDocument)
		{
			_CalculationParameters = new CalculationParameters(pXMLDocument);
			return _init();
		}

		/// <summary>
		/// Common initialisation process.
		/// </summary>
		/// <returns></returns>
		/// <remarks></remarks>
		private CalculationParameters _init()
		{
			// Clearing _wasCalculated makes Report throw until the next Calculate, because the
			// stored results belong to the previous parameters.
			_isInitialised = true;
			_wasCalculated = false;
			// The cost part list is replaced with an empty one, so cost parts must be added after
			// initialisation.
			_InitialiseCostParts();
			return _CalculationParameters;
		}

		/// <summary>
		/// Serializes currently in use calculation parameters to XML.
		/// </summary>
		/// <param name="pXMLPath"></param>
		/// <remarks></remarks>
		public void SerializeCalculationParameterToXML(String pXMLPath)
		{
			// Delegates to the parameter set, so it requires a prior Initialise.
			_CalculationParameters.SerializeToXML(pXMLPath);
		}

		/// <summary>
		/// Serializes regions to XML.
		/// </summary>
		/// <remarks></remarks>
		public XDocument SerializeRegionsToXML()
		{
			// Builds a BPL/REGIONSDATEN root with a LAND element for each country, BL elements for
			// its states and REGION elements for each state's regions, each carrying ID and BEZ
			// attributes.
			XDocument _xmlDocument = new XDocument();
			XElement _rootElement = new XElement("BPL");
			_xmlDocument.Add(_rootElement);

			XElement _rootRegionsElement = new XElement("REGIONSDATEN");
			_rootElement.Add(_rootRegionsElement);

			Dictionary<string, string> _countryList = _CalculationParameters.TGenericCountryRegion.CountryList();

			foreach (String _countryId in _countryList.Keys) {
				// A stored country value of "DE" is written as "Deutschland"; any other value is
				// used unchanged as the BEZ attribute.
				String _countryName = _countryList[_countryId] == "DE" ? "Deutschland" : _countryList[_countryId];
				XElement _countryElement = new XElement("LAND", new XAttribute("ID", _countryId), new XAttribute("BEZ", _countryName));
				_rootRegionsElement.Add(_countryElement);

				// States are listed per country and regions per state, so a region appears only if
				// it is reachable through its state's list.
				Dictionary<string, string> _stateList = _CalculationParameters.TState.StateList(_countryId);
				foreach (String _stateId in _stateList.Keys) {
					String _stateName = _stateList[_stateId];
					XElement _stateElement = new XElement("BL", new XAttribute("ID", _stateId), new XAttribute("BEZ", _stateName));
					_countryElement.Add(_stateElement);

					Dictionary<string, string> _regionList = _CalculationParameters.TRegion.RegionList(_stateId);
					foreach (String _regionId in _regionList.Keys) {
						String _regionName = _regionList[_regionId];
						XElement _regionElement = new XElement("REGION", new XAttribute("ID", _regionId), new XAttribute("BEZ", _regionName));
						_stateElement.Add(_regionElement);

					}
				}
			}
			return _xmlDocument;
		}

		/// <summary>
		/// Serializes regions to XML-File.
		/// </summary>
		/// <param name="pXMLPath"></param>
		/// <remarks></remarks>
		public void SerializeRegionsToXML(String pXMLPath)
		{
			// XDocument.ToString writes the tree without an XML declaration, and File.WriteAllText
			// overwrites any existing file.
			File.WriteAllText(pXMLPath, SerializeRegionsToXML().ToString());
		}

		/// <summary>
		/// Initialises cost parts.
		/// </summary>
		/// <remarks></remarks>
		private void _InitialiseCostParts()
		{
			// A new list is created rather than clearing the old one, so a list obtained earlier
			// through CostParts keeps its items.
			_CostParts = new List<CostPart>();
		}

		/// <summary>
		/// Adds given data as a CostPart object to the List of CostParts.
		/// </summary>
		/// <param name="pCostPartType"></param>
		/// <param name="pCaption"></param>
		/// <param name="pQuantity"></param>
		/// <param name="pValue"></param>
		/// <param name="pUnit"></param>
		/// <remarks></remarks>
		public void AddCostPart(CostPartType pCostPartType, string pBELNOROType, string pCaption, decimal pQuantity, decimal pValue, string pUnit)
		{
			// A single scalar value is copied into all three components, so that cost part does
			// not vary between min, mid and max.
			_CostParts.Add(new CostPart(pCostPartType, pBELNOROType, pCaption, pQuantity, new M3Vector(pValue, pValue, pValue), pUnit));
		}

		/// <summary>
		/// Adds given data as a CostPart object to the List of CostParts.
		/// </summary>
		/// <param name="pCostPartType"></param>
		/// <param name="pCaption"></param>
		/// <param name="pQuantity"></param>
		/// <param name="pValue"></param>
		/// <param name="pUnit"></param>
		/// <remarks></remarks>
		public void AddCostPart(CostPartType pCostPartType, string pBELNOROType, string pCaption, decimal pQuantity, M3Vector pValue, string pUnit)
		{
			_CostParts.Add(new CostPart(pCostPartType, pBELNOROType, pCaption, pQuantity, pValue, pUnit));
		}

		/// <summary>
		/// Adds CostPart object to the List of CostParts.
		/// </summary>
		/// <param name="pCostPart"></param>
		/// <remarks></remarks>
		public void AddCostPart(CostPart pCostPart)
		{
			_CostParts.Add(pCostPart);
		}

		/// <summary>
		/// Replaces current list of cost parts with given list.
		/// </summary>
		/// <param name="pCostParts"></param>
		/// <remarks></remarks>
		public void SetCostParts(List<CostPart> pCostParts)
		{
			// The caller's list is stored by reference, so Calculate writes its results into the
			// caller's CostPart objects and later AddCostPart calls extend the caller's list.
			_CostParts = pCostParts;
		}

		/// <summary>
		/// Calculates price by given region id, craft id, date and with/ without SE.
		/// </summary>
		/// <param name="pRegionId"></param>
		/// <param name="pCraftId"></param>
		/// <param name="pDate"></param>
		/// <remarks></remarks>
		public void Calculate(String pCountryId, String pStateId, String pRegionId, String pCraftId, DateTime pDate, String pGroupCaption, bool pWithSiteEquipment)
		{
			// Only the month and year of the date are used; the day and time are ignored.
			Calculate(pCountryId, pStateId, pRegionId, pCraftId, pDate.Month, pDate.Year, pGroupCaption, pWithSiteEquipment);
		}

		/// <summary>
		/// Calculates price by given region id, craft id, month, year and with/ without SE.
		/// </summary>
		/// <param name="pRegionId"></param>
		/// <param name="pCraftId"></param>
		/// <param name="pMonth"></param>
		/// <param name="pYear"></param>
		/// <remarks></remarks>
		public void Calculate(String pCountryId, String pStateId, String pRegionId, String pCraftId, Int32 pMonth, Int32 pYear, String pGroupCaption, bool pWithSiteEquipment)
		{

			// Both guards run before any field is written, so a rejected call leaves the previous
			// results intact.
			if (!_isInitialised) {
				throw new System.InvalidOperationException("Object is not initialised!");
			}

			// The country id is required because it is the last fallback for choosing regions when
			// neither region nor state is given.
			if (String.IsNullOrEmpty(pCountryId)) {
				throw new ArgumentException("Country id must not be null or empty.");
			}

			_wasCalculated = true;

			this._RegionId = pRegionId;
			this._StateId = pStateId;
			this._CountryId = pCountryId;
			this._CraftId = pCraftId;
			this._Month = pMonth;
			this._Year = pYear;
			this._GroupCaption = pGroupCaption;
			// A fresh aggregate list per call keeps aggregates from earlier runs from piling up.
			_CostPartsSum = new List<CostPart>();
			_WithSiteEquipment = pWithSiteEquipment;


			String _minRegionId = null;
			String _midRegionId = null;
			String _maxRegionId = null;
			// Region choice: an explicit region fills all three slots; otherwise the state's
			// generic min/mid/max regions are used, and if no state is given either, the country's
			// generic regions are used.
			if (!String.IsNullOrEmpty(pRegionId)) {
				_minRegionId = pRegionId;
				_midRegionId = pRegionId;
				_maxRegionId = pRegionId;
			} else if (!String.IsNullOrEmpty(pStateId)) {
				_minRegionId = _CalculationParameters.TGenericStateRegion.minRegionId(pStateId);
				_midRegionId = _CalculationParameters.TGenericStateRegion.midRegionId(pStateId);
				_maxRegionId = _CalculationParameters.TGenericStateRegion.maxRegionId(pStateId);
			} else {
				_minRegionId = _CalculationParameters.TGenericCountryRegion.minRegionId(pCountryId);
				_midRegionId = _CalculationParameters.TGenericCountryRegion.midRegionId(pCountryId);
				_maxRegionId = _CalculationParameters.TGenericCountryRegion.maxRegionId(pCountryId);
			}
			// Each chosen region is mapped to its state, because wages and non-wage cost factors
			// are looked up per state.
			String _minStateId = _CalculationParameters.TRegion.StateId(_minRegionId);
			String _midStateId = _CalculationParameters.TRegion.StateId(_midRegionId);
			String _maxStateId = _CalculationParameters.TRegion.StateId(_maxRegionId);


			_m = _CalculationParameters.TBaseValue.m;

			// Region Contribution Margin
			_RCM_R = new M3Vector(_CalculationParameters.TRegion.RCM_R(_minRegionId), _CalculationParameters.TRegion.RCM_R(_midRegionId), _CalculationParameters.TRegion.RCM_R(_maxRegionId));
			_RCM_min = _CalculationParameters.TRegion.RCM_min;
			_RCM_max = _CalculationParameters.TRegion.RCM_max;
			// Worked example: RCM_R 0.20 and m 0.30 give RCM_R_b = 0.20 + 0.015 = 0.215 and
			// RCM_R_b_a = 0.5 * (0.20 + 0.315) = 0.2575.
			_RCM_R_b = _RCM_R + 0.05m * _m;
			_RCM_R_b_a = 0.5m * (_RCM_R + 1.05m * _m);

			// Calculation Wage
			_w_S_C = new M3Vector(_CalculationParameters.TWage.w_S_C(_minStateId, pCraftId), _CalculationParameters.TWage.w_S_C(_midStateId, pCraftId), _CalculationParameters.TWage.w_S_C(_maxStateId, pCraftId));
			_f_W = _CalculationParameters.TBaseValue.f_W;
			// Only the Mid component of the wage factor scales the mean wage here, while the Wage
			// cost parts later multiply by the whole f_W vector.
			_MW_S_C = _w_S_C * _f_W.Mid;
			_f_W_1 = _CalculationParameters.TBaseValue.f_W_1;
			_f_W_2 = _CalculationParameters.TBaseValue.f_W_2;
			_f_W_S_1 = new M3Vector(_CalculationParameters.TState.f_W_S_1(_minStateId), _CalculationParameters.TState.f_W_S_1(_midStateId), _CalculationParameters.TState.f_W_S_1(_maxStateId));
			_f_W_S_2 = new M3Vector(_CalculationParameters.TState.f_W_S_2(_minStateId), _CalculationParameters.TState.f_W_S_2(_midStateId), _CalculationParameters.TState.f_W_S_2(_maxStateId));
			// The scalar shares are multiplied component-wise by each state's factor, so the extra
			// costs vary by state.
			_EC_S_1 = _f_W_1 * _f_W_S_1;
			_EC_S_2 = _f_W_2 * _f_W_S_2;
			M3Vector RCM_RelPosition;
			// When all regions have the same margin, the division by zero is avoided by using the
			// raw RCM_R values as the exponent weight instead of a relative position.
			if (_RCM_min == _RCM_max) {
				RCM_RelPosition = _RCM_R;
			} else {
				RCM_RelPosition = (_RCM_R - _RCM_min) / (_RCM_max - _RCM_min);
			}
			// ln(1) - ln(0.9) is about 0.10536, so a relative position of 0 gives WF_R = 0.9 and a
			// position of 1 gives 0.9 * (1 / 0.9) = 1.0, while positions in between rise
			// exponentially.
			decimal _DiffLogs = (decimal)(Math.Log(1) - Math.Log(0.9));
			_WF_R = 0.9m * M3Vector.Exp(RCM_RelPosition * _DiffLogs);
			// Worked example: mean wage 20, EC_S_1 0.2, EC_S_2 0.1 and WF_R 0.95 give CW_R = 20 *
			// 1.3 * 1.06 * 0.95 = 26.182.
			_CW_R = _MW_S_C * (1 + _EC_S_1 + _EC_S_2) * 1.06m * _WF_R;

			// Flexible profit factors
			_f_P_Mo = _CalculationParameters.TCyclicalFactorMonth.f_P_Mo(pMonth);
			_f_P_Y = _CalculationParameters.TCyclicalFactorYear.f_P_Y(pYear);
			_f_P_C = _CalculationParameters.TCraft.f_P_C(pCraftId);
			_f_SE_C = _CalculationParameters.TCraft.f_SE_C(pCraftId);
			_RCM_R_b_C_t = _RCM_R_b * _f_P_Mo * _f_P_Y * _f_P_C;

			// BELNORO - Differentierter Lohnzuschlag
			_p_W = _CalculationParameters.TBaseValue.p_W;
			_s_M = _CalculationParameters.TBaseValue.s_M;
			_s_U = _CalculationParameters.TBaseValue.s_U;
			_s_O = _CalculationParameters.TBaseValue.s_O;
			// Worked example: RCM_R_b_C_t 0.25, p_W 0.5, m 0.3 and s_M 0.1 give SW = (0.25 - 0.2 *
			// 0.1) / 0.5 = 0.46.
			_SW_R_C_t = (_RCM_R_b_C_t - (1 - _p_W - _m) * _s_M) / _p_W;

			// This fixed order sets the order of the aggregates in _CostPartsSum and therefore the
			// order of rows in Report.
			CostPartType[] _costPartTypes = {
				CostPartType.Wage,
				CostPartType.Material,
				CostPartType.Equipment,
				CostPartType.Other
			};

			foreach (CostPartType costPartType in _costPartTypes) {
				// The query is deferred and is enumerated again for the count, the per-part loop
				// and each of the four sums below, always against the current list.
				IEnumerable<CostPart> _costParts = _CostParts.Where(x => x.CostPartType == costPartType);
				if (_costParts.Count() > 0) {
					CostPart _costPart;

					foreach (CostPart _new_CostPart in _costParts) {
						// Round every used number
						M3Vector _Value = M3Vector.Round(_new_CostPart.Value, 6);
						// The same multiplier applies to every non-wage part; for example m 0.3
						// and a RCM_R_b_a of 0.2575 give 0.7 / 0.7425, about 0.9428.
						M3Vector _Multi = (1 - _m) / (1 - M3Vector.Cut(_RCM_R_b_a, 6));
						switch (_new_CostPart.CostPartType) {
							case CostPartType.Wage:
								// Wage parts are priced as quantity times f_W * CW_R, and their
								// contribution uses the differentiated wage surcharge.
								_new_CostPart.V_R = M3Vector.Round(_f_W * _CW_R, 6);
								_new_CostPart.C_R = M3Vector.Round(_new_CostPart.Quantity * _new_CostPart.V_R, 6);
								_new_CostPart.DeltaC_R = M3Vector.Round(_new_CostPart.C_R * _SW_R_C_t, 6);
								break;
							case CostPartType.Material:
								// Material V_R is rounded to two places, whereas equipment and
								// other V_R keep six; the contributions use the scalar surcharges
								// s_M, s_U and s_O.
								_new_CostPart.V_R = M3Vector.Round(_CalculationParameters.TBaseValue.f_M * _Value * _Multi, 2);
								_new_CostPart.C_R = M3Vector.Round(_new_CostPart.Quantity * _new_CostPart.V_R, 6);
								_new_CostPart.DeltaC_R = M3Vector.Round(_new_CostPart.C_R * _s_M, 6);
								break;
							case CostPartType.Equipment:
								_new_CostPart.V_R = M3Vector.Round(_CalculationParameters.TBaseValue.f_U * _Value * _Multi, 6);
								_new_CostPart.C_R = M3Vector.Round(_new_CostPart.Quantity * _new_CostPart.V_R, 6);
								_new_CostPart.DeltaC_R = M3Vector.Round(_new_CostPart.C_R * _s_U, 6);
								break;
							case CostPartType.Other:
								_new_CostPart.V_R = M3Vector.Round(_CalculationParameters.TBaseValue.f_O * _Value * _Multi, 6);
								_new_CostPart.C_R = M3Vector.Round(_new_CostPart.Quantity * _new_CostPart.V_R, 6);
								_new_CostPart.DeltaC_R = M3Vector.Round(_new_CostPart.C_R * _s_O, 6);
								break;
						}
						// Without site equipment the contribution shrinks by the craft's site
						// equipment share after its six-place rounding; for example a DeltaC_R of
						// 10 with f_SE_C 0.08 becomes 9.2.
						if (!pWithSiteEquipment) {
							_new_CostPart.DeltaC_R *= (1 - _f_SE_C);
						}
						// The unit price part combines the cost rounded to cents with the
						// contribution rounded to six places, so their sum can carry more than two
						// decimals.
						_new_CostPart.UP_R = M3Vector.Round(_new_CostPart.C_R, 2) + M3Vector.Round(_new_CostPart.DeltaC_R, 6);
					}
					// The aggregate is a synthetic CostPart named after the type, with quantity 0
					// and a zero value; only its four result vectors are meaningful, each the sum
					// over that type's parts.
					_costPart = new CostPart(costPartType, null, costPartType.ToString(), 0, M3Vector.Zero(0), "");
					_costPart.V_R = (_costParts.Select(x => x.V_R)).Sum();
					_costPart.C_R = (_costParts.Select(x => x.C_R)).Sum();
					_costPart.DeltaC_R = (_costParts.Select(x => x.DeltaC_R)).Sum();
					_costPart.UP_R = (_costParts.Select(x => x.UP_R)).Sum();
					_CostPartsSum.Add(_costPart);
				}
			}
			// The total is taken over every input cost part, not over the aggregates.
			_UP_Sum = (_CostParts.Select(x => x.UP_R)).Sum();
		}

		/// <summary>
		/// Calculates minimal unit price.
		/// </summary>
		/// <param name="pCountryId"></param>
		/// <param name="pRegionIds"></param>
		/// <param name="pCraftId"></param>
		/// <param name="pDate"></param>
		/// <param name="pGroupCaption"></param>
		/// <param name="pWithSiteEquipment"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		public M3Vector CalculateMinUnitPrice(String pCountryId, String[] pRegionIds, String pCraftId, DateTime pDate, String pGroupCaption, bool pWithSiteEquipment)
		{
			// A separate instance keeps this object's results untouched, and the cost parts are
			// cloned because Calculate writes into them.
			PriceCalculations _Calculations = new PriceCalculations();
			_Calculations.Initialise(_CalculationParameters);
			_Calculations.SetCostParts(_CostParts.Select(x => (CostPart)x.Clone()).ToList());
			// Starting from the maximum value lets the first region's price replace it; with an
			// empty region array that start value is returned unchanged.
			M3Vector _minUP = M3Vector.MaxValue(6);
			foreach (String _regionId in pRegionIds) {
				// Each region is priced with no state id, so an empty region id falls back to the
				// country's generic regions.
				_Calculations.Calculate(pCountryId, null, _regionId, pCraftId, pDate, string.Empty, pWithSiteEquipment);
				_minUP = M3Vector.Minimum(_minUP, _Calculations.TotalUnitPrice());
			}
			return _minUP;
		}

		/// <summary>
		/// Calculates maximal unit price.
		/// </summary>
		/// <param name="pCountryId"></param>
		/// <param name="pStateId"></param>
		/// <param name="pRegionIds"></param>
		/// <param name="pCraftId"></param>
		/// <param name="pDate"></param>
		/// <param name="pGroupCaption"></param>
		/// <param name="pWithSiteEquipment"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		public M3Vector CalculateMaxUnitPrice(String pCountryId, String pStateId, String[] pRegionIds, String pCraftId, DateTime pDate, String pGroupCaption, bool pWithSiteEquipment)
		{
			PriceCalculations _Calculations = new PriceCalculations();
			_Calculations.Initialise(_CalculationParameters);
			_Calculations.SetCostParts(_CostParts.Select(x => (CostPart)x.Clone()).ToList());
			// Mirrors CalculateMinUnitPrice, starting from the minimum value and keeping the
			// larger price through M3Vector.Maximum; here the state id is passed on for fallback.
			M3Vector _maxUP = M3Vector.MinValue(6);
			foreach (String _regionId in pRegionIds) {
				_Calculations.Calculate(pCountryId, pStateId, _regionId, pCraftId, pDate, string.Empty, pWithSiteEquipment);
				_maxUP = M3Vector.Maximum(_maxUP, _Calculations.TotalUnitPrice());
			}
			return _maxUP;
		}

		/// <summary>
		/// Creates a string based "data" table row from string array.
		/// </summary>
		/// <param name="pData"></param>
		/// <param name="pListify"></param>
		/// <param name="pCSSClass"></param>
		/// <param name="pWithTranslation"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		private string _TableRow(string[] pData, bool pListify = true, string pCSSClass = null, bool pWithTranslation = true)
		{
			// A null class is turned into an empty string so that the concatenation below emits
			// class=''.
			if (pCSSClass == null) {
				pCSSClass = string.Empty;
			}
			// The first cell is optionally wrapped in a list item and the remaining cells are
			// joined with cell separators; for example {"A","B","C"} gives a row with A, B and C
			// as its three cells.
			return "<tr class='data'><td class='" + pCSSClass + "'>" + (pListify ? "<ul class='table'><li>" : string.Empty) + pData[0] + (pListify ? "</li></ul>" : string.Empty) + "</td><td class='" + pCSSClass + "'>" + string.Join("</td><td class='" + pCSSClass + "'>", pData.Skip(1).ToArray()) + "</td></tr>";
		}

		/// <summary>
		/// Creates a string based "heading" table row from strings.
		/// </summary>
		/// <param name="pHeading"></param>
		/// <param name="pColWidths"></param>
		/// <param name="pCSSClasses"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		private string _TableHeading(string pHeading, double[] pColWidths, string pCSSClasses = "")
		{
			StringBuilder sb = new StringBuilder();
			// The heading opens a table and writes only the column-width row; callers must append
			// their rows and the closing table tag themselves.
			sb.Append("<h2>" + pHeading + "</h2>");
			sb.Append("<table style='width:100%;table-layout:fixed' class='box " + (string.IsNullOrEmpty(pCSSClasses) ? string.Empty : pCSSClasses) + "'><thead>");
			for (Int32 i = 0; i < pColWidths.Length; i++) {
				// Each width fraction becomes a percentage, for example 0.2 becomes width:20%.
				sb.Append("<td style='width:" + pColWidths[i] * 100.00 + "%'></td>");
			}
			sb.Append("</thead>");
			return sb.ToString();
		}

		/// <summary>
		/// Converts given decimal to EUR-String with 2 digits after comma.
		/// </summary>
		/// <param name="pPrice"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		private string _EUR(decimal pPrice)
		{
			// The number is rounded to two places and formatted with the current culture's decimal
			// separator, followed by a euro sign.
			return Math.Round(pPrice, 2).ToString("0.00") + " €";
		}

		/// <summary>
		/// Creates html-document-String with calculated data.
		/// </summary>
		/// <param name="pPriceNiveau"></param>
		/// <remarks></remarks>
		public void Report(string pHTMLPath, PriceNiveau pPriceNiveau, bool pWithInputParameters = true)
		{
			// Wraps the HTML fragment from the other Report overload in a full page with MathJax
			// and table styles, then writes it to the path, overwriting any existing file.
			StringBuilder sb = new StringBuilder();
			sb.Append("<html><head><meta charset=\"utf-8\">");
			sb.Append(@"
				<script src='https://cdn.mathjax.org/mathjax/latest/MathJax.js?config=AM_HTMLorMML'></script>
				<script>
					MathJax.Hub.Config({
					  CommonHTML: { scale: 100 },
					  'HTML-CSS': { scale: 100 },
					  SVG: { scale: 100 }
					});
				</script>
				<style>
					ul.table {line-height:100%; margin-bottom:0; padding-bottom:0;}
					td {padding: 5px;padding-right:8px;vertical-align:middle;}
					.heading {margin-bottom: 0; background-color: white!important; }
					h2 {padding:0; margin: 0}
					.eng {color: #ddd!important; font-style: italic; }
					.bold {font-weight:bold!important;}
					.background { background-color: #ddd; }
					table { border-spacing: 0; *border-collapse: collapse; }
					tr.data:nth-child(2n+0) {background-color: #eee; }
					tr.data:hover {background-color: #DBEAF9!important; }
					ul {padding-left: 13px; }
					.costpart_Lohn { background: #18BC9C;}
					.costpart_Stoffe { background: #F39C12;}
					.costpart_Geräte { background: #3498DB;}
					.costpart_Sonstige { background: #E74C3C;}				
				</style>
			");
			sb.Append("</head><body><h1>Preisberechnung</h1>");
			sb.Append(Report(pPriceNiveau, pWithInputParameters));
			sb.Append("</body></html>");
			// Any InvalidOperationException from the inner Report is raised before the file is
			// written.
			File.WriteAllText(pHTMLPath, sb.ToString());
		}


		/// <summary>
		/// Creates html-String with calculated data.
		/// </summary>
		/// <param name="pPriceNiveau"></param>
		/// <remarks></remarks>
		public string Report(PriceNiveau pPriceNiveau, bool pWithInputParameters = true)
		{
			// Every value below comes from fields set by Calculate, so a report without a
			// calculation for the current parameters is refused.
			if (!_wasCalculated) {
				throw new System.InvalidOperationException("There is no current calculation!");
			}

			StringBuilder sb = new StringBuilder();

			// Five column widths that add up to 1, for the label, English label, formula, equals
			// sign and value columns.
			double[] _colWidths = { 0.2, 0.2, 0.32, 0.04, 0.24 };

			// This marker is appended to values read straight from the parameter tables, as
			// opposed to computed ones.
			string _constIndicator = "<span class='const' title='Konstanter Datenbank-Wert'></span>";

			// Region and state rows appear only when the last Calculate received those ids; craft,
			// month/year, group and site equipment rows always appear.
			if (pWithInputParameters) {
				sb.Append(_TableHeading("Eingaben", _colWidths));
				if (!string.IsNullOrEmpty(_RegionId)) {
					sb.Append(_TableRow(new string[5] { "Region", _CalculationParameters.TRegion.RegionName(_RegionId), string.Empty, string.Empty, string.Empty }));
				}
				if (!string.IsNullOrEmpty(_StateId)) {
					sb.Append(_TableRow(new string[5] { "Bundesland", _CalculationParameters.TState.StateName(_StateId), string.Empty, string.Empty, string.Empty }));
				}
				sb.Append(_TableRow(new string[5] { "Gewerk", _CraftId, string.Empty, string.Empty, string.Empty }));
				sb.Append(_TableRow(new string[5] { "Monat/ Jahr", _Month + "/ " + _Year, string.Empty, string.Empty, string.Empty }));
				sb.Append(_TableRow(new string[5] { "Gruppe", _GroupCaption, string.Empty, string.Empty, string.Empty }));
				sb.Append(_TableRow(new string[5] { "Baustelleneinrichtung", _WithSiteEquipment ? "ja" : "nein", string.Empty, string.Empty, string.Empty }));
				sb.Append("</table>");
			}

			sb.Append(_TableHeading("Deckungsbeitrag", _colWidths));
			// Each row shows a German label, an English label, an AsciiMath formula between
			// backticks for MathJax, an equals sign and the value.
			sb.Append(_TableRow(new string[5] { "Mittlerer Deckungsbeitrag", "median contribution margin", "`m`", "=", _m.ToString() + _constIndicator }));
			sb.Append(_TableRow(new string[5] { "Regionaler Deckungsbeitrag", "regional contribution margin", "`RCM_R`", "=", _RCM_R.ToString() }));
			sb.Append(_TableRow(new string[5] { "Minimaler Regionaler Deckungsbeitrag", @"min. reg. contribution margin", @"`RCM_(R,min)=min(RCM_(R,i))`", "=", _RCM_min.ToString() }));
			sb.Append(_TableRow(new string[5] { "Maximaler Regionaler Deckungsbeitrag", @"max. reg. contribution margin", @"`RCM_(R,max)=max(RCM_(R,i))`", "=", _RCM_max.ToString() }));
			sb.Append(_TableRow(new string[5] { "Regionaler Deckungsbeitrag (verschoben)", "biased reg. contribution margin", @"`RCM_(R,b)=RCM_R+0,05*m`", "=", _RCM_R_b.ToString() }));
			sb.Append(_TableRow(new string[5] { "Regionaler Deckungsbeitrag (gemittelt)", "biased averaged reg. contribution margin", @"`RCM_(R,b,a)=(RCM_(R,b)+m)/2`", "=", _RCM_R_b_a.ToString() }));
			sb.Append("</table>");

			sb.Append(_TableHeading("Kalkulationlohn", _colWidths));
			sb.Append(_TableRow(new string[5] { "Ecklohn", "wage", "`w_(S,C)`", "=", _w_S_C.ToString() + " €" + _constIndicator }));
			sb.Append(_TableRow(new string[5] { "EKT-Faktor Lohn (von/ mittel/ bis)", "wage factor", "`f_W`", "=", _CalculationParameters.TBaseValue.f_W.ToString() + _constIndicator }));
			sb.Append(_TableRow(new string[5] { "Mittellohn", "mean wage", @"`WM_(S,C)=w_(S,C)*f_(W,mid)`", "=", _MW_S_C.ToString() + " €" }));
			sb.Append(_TableRow(new string[5] { "Anteil Lohnzusatzkosten", "non wage labour cost factor", "`f_(W,1)`", "=", _f_W_1.ToString() + _constIndicator }));
			sb.Append(_TableRow(new string[5] { "Anteil Lohnnebenkosten", "non wage labour cost factor", "`f_(W,2)`", "=", _f_W_2.ToString() + _constIndicator }));
			sb.Append(_TableRow(new string[5] { "Regionalfaktor Lohnzusatzkosten", "state factor", "`f_(W,S,1)`", "=", _f_W_S_1.ToString() + _constIndicator }));
			sb.Append(_TableRow(new string[5] { "Regionalfaktor Lohnnebenkosten", "state factor", "`f_(W,S,2)`", "=", _f_W_S_2.ToString() + _constIndicator }));
			sb.Append(_TableRow(new string[5] { "Lohnzusatzkosten", "extra costs", @"`EC_(S,1) = f_(W,1) * f_(W,S,1)`", "=", _EC_S_1.ToString() + " €" }));
			sb.Append(_TableRow(new string[5] { "Lohnnebenkosten", "extra costs", @"`EC_(S,2) = f_(W,2) * f_(W,S,2)`", "=", _EC_S_2.ToString() + " €" }));
			sb.Append(_TableRow(new string[5] { "Regionaler Lohnfaktor", "wage factor", @"`WF_R = 0.9 * e^((RCM_R - RCM_min) / (RCM_max- RCM_min) * (ln(1) - ln(0.9)))`", "=", _WF_R.ToString() }));
			sb.Append(_TableRow(new string[5] { "Kalkulationslohn", "calculation wage", @"`CW_R = MW_(S,C )* (1 + EC_(S,1) + EC_(S,2)) * 1.06 * WF_R`", "=", _CW_R.ToString() + " €" }));
			sb.Append("</table>");

			sb.Append(_TableHeading("Differenzierter Lohnzuschlag", _colWidths));
			sb.Append(_TableRow(new string[5] { "Monatlicher Gewinnfaktor", "monthly profit factor", "`f_(P,Mo)`", "=", _f_P_Mo.ToString() + _constIndicator }));
			sb.Append(_TableRow(new string[5] { "Jährlicher Gewinnfaktor", "yearly profit factor", "`f_(P,Y)`", "=", _f_P_Y.ToString() + _constIndicator }));
			sb.Append(_TableRow(new string[5] { "Gewerkespezifischer Gewinnfaktor", "craft specific profit factor", "`f_(P,C)`", "=", _f_P_C.ToString() + _constIndicator }));
			sb.Append(_TableRow(new string[5] { "BE-Faktor", "site equipment factor", "`f_(SE,C)`", "=", _f_SE_C.ToString() + _constIndicator }));
			sb.Append(_TableRow(new string[5] { "Deckungsbeitrag", "contribution margin", @"`RCM_(R,b,C,t) = RCM_(R,b) * f_(P,Mo) * f_(P,Y) * f_(P,C)`", "=", _RCM_R_b_C_t.ToString() }));
			sb.Append(_TableRow(new string[5] { "EKT Lohnanteil", "part wage", "`p_W`", "=", _p_W.ToString() + _constIndicator }));
			sb.Append(_TableRow(new string[5] { "Zuschlag Material", "surcharge material", "`s_M`", "=", _s_M.ToString() + _constIndicator }));
			sb.Append(_TableRow(new string[5] { "Zuschlag Geräte", "surcharge unit", "`s_U`", "=", _s_U.ToString() + _constIndicator }));
			sb.Append(_TableRow(new string[5] { "Zuschlag Sonstige", "surcharge other", "`s_O`", "=", _s_O.ToString() + _constIndicator }));
			sb.Append(_TableRow(new string[5] { "EKT-Faktor Material (von/mittel/bis)", "factor material", "`f_M`", "=", _CalculationParameters.TBaseValue.f_M.ToString() + _constIndicator }));
			sb.Append(_TableRow(new string[5] { "EKT-Faktor Equipment (von/mittel/bis)", "factor unit", "`f_U`", "=", _CalculationParameters.TBaseValue.f_U.ToString() + _constIndicator }));
			sb.Append(_TableRow(new string[5] { "EKT-Faktor Sonstiges (von/mittel/bis)", "factor other", "`f_O`", "=", _CalculationParameters.TBaseValue.f_O.ToString() + _constIndicator }));
			sb.Append(_TableRow(new string[5] { "Differenzierter Lohnzuschlag", "surcharge wage", @"`SW_(R,C,t) = (RCM_(R,b,C,t) - (1 - p_W - m) * s_M) / p_W`", "=", _SW_R_C_t.ToString() }));
			// The formula text adds the site equipment factor only when it is excluded, matching
			// the AccountableCost property.
			sb.Append(_TableRow(new string[5] { "Verechnungslohn", "accountable cost", @"`AC_(R,C,t) = CW_R * (1 + SW_(R,C,t))" + (_WithSiteEquipment ? "`" : "*(1-f_(SE,C))`"), "=", AccountableCost.ToString() }));
			sb.Append("</table>");

			// Table for single prices
			_colWidths = new double[7] { 0.2, 0.1, 0.1, 0.2, 0.1, 0.2, 0.1 };
			sb.Append(_TableHeading("Preisanteile", _colWidths, "border"));
			sb.Append(_TableRow(new string[7] { "Kostenansatz", "Menge", "Wert", "reg. Wert", "reg. Kosten", "reg. Umlage", "reg. Preisanteil" }, false, "bold background", false));
			sb.Append(_TableRow(new string[7] { "", "quantity", "value", "reg. value", "reg. costs", "reg. contribution", "reg. price part" }, false, "bold background borderWhite", false));
			string _siteEquipmentFactorString = _WithSiteEquipment ? string.Empty : "*(1-f_(SE,C))";
			// A formula row documents how each column is derived; the site equipment term appears
			// in the contribution formulas only when site equipment is excluded.
			sb.Append(_TableRow(new string[7] { "", @"`Q`", @"`V_i`", @"`V_(R,i)=f_(W)*CW_R` (Lohn)<br/>`V_(R,i)=f_((M|U|O))*V_i*(1-m)/(1-RCM_(R,b,a))` (andere)", @"`C_(R,i)=Q*V_(R,i)`", @"`Delta C_(R,i)=C_(R,i)*SW_(R,c,t)" + _siteEquipmentFactorString + "` (Lohn)<br/>`Delta C_(R,(M|U|O))=C_(R,i)*s_((M|U|O))" + _siteEquipmentFactorString + "` (andere)", @"`C_(R,i)+Delta C_(R,i)`" }, false, "background", false));

			CostPartType[] _costPartTypes = {
				CostPartType.Wage,
				CostPartType.Material,
				CostPartType.Equipment,
				CostPartType.Other
			};
			// German display names for the four cost part types, used for the aggregate rows.
			Dictionary<CostPartType, String> _costPartNames = new Dictionary<CostPartType, String>() { { CostPartType.Wage, "Lohn" }, { CostPartType.Material, "Material" }, { CostPartType.Equipment, "Geräte" }, { CostPartType.Other, "Sonstiges" } };

			foreach (CostPartType _costPartType in _costPartTypes) {
				// For each type present, a bold aggregate row is written first and then one row
				// for each of that type's input parts; types without parts produce no rows.
				CostPart _sumCostPart = _CostPartsSum.Where(x => x.CostPartType == _costPartType).FirstOrDefault();
				if (_sumCostPart != null) {
					// Each M3Vector is indexed by pPriceNiveau, so the whole table shows only one
					// of the min, mid or max variants.
					sb.Append(_TableRow(new string[7] { _costPartNames[_costPartType], string.Empty, string.Empty, string.Empty, _EUR(_sumCostPart.C_R[pPriceNiveau]), _EUR(_sumCostPart.DeltaC_R[pPriceNiveau]), _EUR(_sumCostPart.UP_R[pPriceNiveau]) }, false, "bold costpart_" + _costPartType, false));
					IEnumerable<CostPart> _costParts = _CostParts.Where(x => x.CostPartType == _costPartType);
					foreach (CostPart _CostPart in _costParts) {
						// The input value column stays blank when the selected value is 0, which
						// covers wage parts added without a value.
						sb.Append(_TableRow(new string[7] { _CostPart.Caption, Math.Round(_CostPart.Quantity, 3).ToString("0.000") + " " + _CostPart.Unit, _CostPart.Value[pPriceNiveau] == 0 ? string.Empty : _EUR(_CostPart.Value[pPriceNiveau]) + "/" + _CostPart.Unit, _EUR(_CostPart.V_R[pPriceNiveau]) + "/" + _CostPart.Unit, _EUR(_CostPart.C_R[pPriceNiveau]), _EUR(_CostPart.DeltaC_R[pPriceNiveau]), _EUR(_CostPart.UP_R[pPriceNiveau]) }, false, null, false));
					}
				}
			}
			// The totals row combines PricePartSum for costs, ContributionPartSum for
			// contributions and TotalUnitPrice for the final price.
			sb.Append(_TableRow(new string[7] { "<span id='pricetable'>Einheitspreis (unit price)</span>", string.Empty, string.Empty, string.Empty, _EUR(PricePartSum()[pPriceNiveau]), _EUR(ContributionPartSum()[pPriceNiveau]), _EUR(TotalUnitPrice()[pPriceNiveau]) }, false, "bold background", false));
			sb.Append("</table>");

			// The legend amounts are summed over the individual parts and rounded to cents; for
			// example contributions 30 and costs 120 give a total of 150, shown as 20 % and 80 %,
			// and a zero total yields 0 for both.
			decimal _ContributionAmount = decimal.Round(_CostParts.Sum(x => x.DeltaC_R[pPriceNiveau]), 2);
			decimal _OriginalAmount = decimal.Round(_CostParts.Sum(x => x.C_R[pPriceNiveau]), 2);
			decimal _TotalAmount = _ContributionAmount + _OriginalAmount;
			decimal _ContributionPercentage = _TotalAmount == 0 ? 0 : decimal.Round(_ContributionAmount / _TotalAmount * 100, 2);
			decimal _OriginalPercentage = _TotalAmount == 0 ? 0 : decimal.Round(_OriginalAmount / _TotalAmount * 100, 2);

			string _proportionLegendPart1 = @"
				<table class='table table-condensed noborder' style='margin:auto'>
					<tr>
						<td><div style='height: 16px; width: 16px; border: 1px solid #1A242F; background: #2c3e50;'></div></td>
						<td style='text-align: right;'>" + _ContributionPercentage + @" %</td>
						<td>Umlage</td>
						<td  style='text-align: right;'> " + _ContributionAmount + @" &euro;</td>
					</tr>
					<tr>
						<td><div style='height: 16px; width: 16px; border: 1px solid #798D8F; background: #95a5a6;'></div></td>
						<td style='text-align: right;'>" + _OriginalPercentage + @" %</td>
						<td>Einzelkosten</td>
						<td  style='text-align: right;'> " + _OriginalAmount + @" &euro;</td>
					</tr>
				</table>
				";
			// The second legend shows each type's percentage of the total unit price and its
			// rounded price part, both from the same pPriceNiveau component.
			string _proportionLegendPart2 = @"
				<table class='table table-condensed noborder' style='margin:auto'>
					<tr>
						<td><div style='height: 16px; width: 16px; border: 1px solid #15A589; background: #18bc9c;'></div></td>
						<td style='text-align: right;'>" + PricePartPercentials(CostPartType.Wage)[pPriceNiveau] + @" %</td>
						<td>Lohnkosten</td>
						<td style='text-align: right;'>" + PricePart(CostPartType.Wage)[pPriceNiveau] + @" &euro;</td>
					</tr>
					<tr>
						<td><div style='height: 16px; width: 16px; border: 1px solid #E08E0B; background: #f39c12;'></div></td>
						<td style='text-align: right;'>" + PricePartPercentials(CostPartType.Material)[pPriceNiveau] + @" %</td>
						<td>Stoffkosten</td>
						<td style='text-align: right;'>" + PricePart(CostPartType.Material)[pPriceNiveau] + @" &euro;</td>
					</tr>
					<tr>
						<td><div style='height: 16px; width: 16px; border: 1px solid #258CD1; background: #3498db;'></div></td>
						<td style='text-align: right;'>" + PricePartPercentials(CostPartType.Equipment)[pPriceNiveau] + @" %</td>
						<td>Ger&auml;tekosten</td>
						<td style='text-align: right;'>" + PricePart(CostPartType.Equipment)[pPriceNiveau] + @" &euro;</td>
					</tr>
					<tr>
						<td><div style='height: 16px; width: 16px; border: 1px solid #E43725; background: #e74c3c;'></div></td>
						<td style='text-align: right;'>" + PricePartPercentials(CostPartType.Other)[pPriceNiveau] + @" %</td>
						<td>Sonstiges</td>
						<td style='text-align: right;'>" + PricePart(CostPartType.Other)[pPriceNiveau] + @" &euro;</td>
					</tr>			
				</table>
			";
			// The values are emitted as strings with any comma replaced by a dot, so decimals
			// formatted under a comma culture become dot-separated numbers in the page's pieData1
			// and pieData2 variables.
			string _pieData = @" <script>
				var pieData1 = [
				{
					value: '" + PricePartSum()[pPriceNiveau].ToString().Replace(",", ".") + @"',
					color: '#95a5a6',
					highlight: '#798D8F',
					label: 'Einzelkosten'
				},
				{
					value: '" + ContributionPartSum()[pPriceNiveau].ToString().Replace(",", ".") + @"',
					color: '#2c3e50',
					highlight: '#1A242F',
					label: 'Umlage'
				}
				];
	
			 var pieData2 = [
				{
					value: '" + PricePart(CostPartType.Wage)[pPriceNiveau].ToString().Replace(",", ".") + @"',
					color: '#18bc9c',
					highlight: '#15A589',
					label: 'Lohnkosten'
				},
				{
					value: '" + PricePart(CostPartType.Material)[pPriceNiveau].ToString().Replace(",", ".") + @"',
					color: '#f39c12',
					highlight: '#E08E0B',
					label: 'Stoffkosten'
				},
				{
					value: '" + PricePart(CostPartType.Equipment)[pPriceNiveau].ToString().Replace(",", ".") + @"',
					color: '#3498db',
					highlight: '#258CD1',
					label: 'Gerätekosten'
				},
				{
					value: '" + PricePart(CostPartType.Other)[pPriceNiveau].ToString().Replace(",", ".") + @"',
					color: '#e74c3c',
					highlight: '#E43725',
					label: 'Other'
				}
				];
			</script>";
			sb.Append(_pieData);

			// Table for pie charts
			_colWidths = new double[4] { 0.25, 0.25, 0.25, 0.25 };
			// A four-column table places canvases chart1 and chart2 next to their legends.
			sb.Append(_TableHeading("<span id='legend'>Charts</span>", _colWidths, "border"));
			sb.Append(_TableRow(new string[4] { "Preisanteile nach Einzelkosten/ Umlage", "", "Preisanteile nach Kostenart", "" }, false, "bold background", false));
			sb.Append(_TableRow(new string[4] { "<canvas id='chart1'></canvas>", _proportionLegendPart1, "<canvas id='chart2'></canvas>", _proportionLegendPart2 }, false, "", false));
			sb.Append("</table>");

			// Table for legend
			_colWidths = new double[6] { 1.0 / 12.0, 1.0 / 4.0, 1.0 / 12.0, 1.0 / 4.0, 1.0 / 12.0, 1.0 / 4.0 };
			// The legend table explains the index letters used in the formulas, three pairs per
			// row.
			sb.Append(_TableHeading("<span id='legend'>Legende</span>", _colWidths, "border"));
			sb.Append(_TableRow(new string[6] { "Index", "Bedeutung", "Index", "Bedeutung", "Index", "Bedeutung" }, false, "bold background legend", false));
			sb.Append(_TableRow(new string[6] { "`a`", "gemittelt (averaged)", "`m``ax`", "Maximum (maximum)", "`rt`", "wurzelgeglättet (root)" }, false, "", false));
			sb.Append(_TableRow(new string[6] { "`b`", "verschoben (biased)", "`mid`", "Median (mid value)", "`S`", "Bundesland (state)" }, false, "", false));
			sb.Append(_TableRow(new string[6] { "`C`", "Gewerk (Craft)", "`mi``n `", "Minimum (minimum)", "`SE`", "Baustelleneinrichtung (site equipment)" }, false, "", false));
			sb.Append(_TableRow(new string[6] { "`lm`", "logaritmisches Mittel (logaritmic mean)", "`O`", "Sonstige (other)", "`U`", "Equipment (unit)" }, false, "", false));
			sb.Append(_TableRow(new string[6] { "`M`", "Material (material)", "`P`", "Gewinn (profit)", "`W`", "Wage (wage)" }, false, "", false));
			sb.Append(_TableRow(new string[6] { "`Mo`", "Monat (month)", "`R`", "Region (region)", "`Y`", "Jahr (year)" }, false, "", false));
			sb.Append("</table>");

			return sb.ToString();
		}

		/// <summary>
		/// Generates a SVG map by given data.
		/// </summary>
		/// <param name="pDataDict"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		public string GenerateSVGMap(Dictionary<string, decimal> pDataDict)
		{
			// Enumerable.Min and Max throw on an empty sequence, so the dictionary must contain at
			// least one entry.
			decimal minValue = pDataDict.Values.Min();
			decimal maxValue = pDataDict.Values.Max();
			// Begin load SVG file
			using (System.IO.StringReader _stringReader = new System.IO.StringReader(Weltetro.Localisation.PriceCalculation.Resources.Maps.MapGermanyWithStates)) {
				XmlTextReader _stringXMLReader = new XmlTextReader(_stringReader);
				_stringXMLReader.Namespaces = true;
				// With no XmlResolver, external entities and DTD references in the SVG are not
				// fetched while it is loaded.
				_stringXMLReader.XmlResolver = null;
				using (_stringXMLReader) {
					XDocument _svgDocument = XDocument.Load(_stringXMLReader);
					// End
					int offset = 0;
					// Only anchor elements in the SVG namespace count as regions; they are matched
					// to dictionary keys through their id attribute.
					List<XElement> _svgRegions = _svgDocument.Root.Descendants().Where(x => x.Name == "{http://www.w3.org/2000/svg}a").ToList();
					foreach (String regionId in pDataDict.Keys) {
						String regionName = _CalculationParameters.TRegion.RegionName(regionId);
						XElement _svgRegion = _svgRegions.Where(x => x.Attribute("id").Value == regionId).FirstOrDefault();
						if (_svgRegion != null) {
							decimal _value = pDataDict[regionId];
							// The intensity scales each value into 0 to 1, with 0.5 when all
							// values are equal; for example min 10, max 30 and value 25 give 0.75,
							// so r = 191 and g = 63, a reddish fill.
							double intensity = maxValue == minValue ? 0.5 : (double)((_value - minValue) / (maxValue - minValue));
							int r = (int)((255.0 - offset) * intensity + offset);
							int g = (int)((255.0 - offset) * (1.0 - intensity) - offset);
							int b = 0;
							_svgRegion.SetAttributeValue("fill", "rgb(" + r + "," + g + "," + b + ")");
							// A title element with the region name, the value rounded to two
							// places and the intensity percentage is inserted before the anchor's
							// first descendant, which serves as its hover text.
							XElement _svgTitle = _svgRegion.Descendants().FirstOrDefault();
							if (_svgTitle != null) {
								_svgTitle.AddBeforeSelf(new XElement(_svgRegion.Name.Namespace + "title", regionName + " (" + Decimal.Round(_value, 2) + " | " + Math.Round(intensity * 100.0, 2) + "%)"));
							}
						}
					}
					// Keys without a matching anchor are skipped silently, and the modified
					// document is returned as a string without being written to disk.
					return _svgDocument.ToString();
				}
			}
		}
	}
}
