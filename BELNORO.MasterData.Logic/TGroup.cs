/*
 * Keeps the working state of one master-data group while the user picks property values: which
 * properties and values are selected, which are excluded, which articles still match, and the
 * values of the group's variables. The master group passed to the constructor is read-only input,
 * and Reset builds fresh TProperty, TVariable and TSubGroup objects from it. Every selection goes
 * through CreateSelectedProperty, which narrows the article bits, merges exclusions, applies SME
 * sets, adds score and formula pointers, and updates IsComplete. The Complete methods pick values
 * automatically, while Rebuild and the Force methods reset the group and replay earlier selections
 * through ReInsert. For TLG groups, CalculatePrice adds up the prices of subgroups whose score
 * reaches 100, and most failures are recorded in StatusList instead of being thrown.
 */
namespace BELNORO.MasterData.Logic
{
    using BELNORO.MasterData.Types;
    using nsExpressionEvaluator;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;

    /// <summary>
    /// Instances sort by catalog name first and then by their master group. IsValid stays true only
    /// while no status entry has been recorded.
    /// </summary>
    [Serializable]
	public class TGroup : IComparable
	{
		
		/// <summary>
		/// Stays null until the first AddStatus call, and Reset sets it back to null, which IsValid
		/// reads as valid.
		/// </summary>
		private ArrayList _StatusList;
		
		/// <summary>
		/// Holds one bit per article. Reset sets every bit to true when the group has articles, and
		/// each selected value ANDs its own article bits in. Reset leaves it unassigned when the
		/// group has no articles, so such a group keeps null, which the selectability checks read
		/// as having no article filter.
		/// </summary>
		private BitArray _ArticleArray;
		
		private bool _IsComplete;
		
		private bool _IsLicensed;

        private bool _IsLicensedPrice;

        private bool _IsLicensedEFB;

        private bool _IsLicensedRegioPrice;

	    private bool _IsLicensedOfflineNorm;

        /// <summary>
        /// Changed through the IsMissing setter so that a missing-group status is recorded when the
        /// flag goes from false to true.
        /// </summary>
        private bool _IsMissing;
		
		private bool _IsSubDescr;
		
		private bool _IsSumDescr;

		/// <summary>
		/// Set by CompleteFullHidden. The other Complete methods call Rebuild first when it is set,
		/// which drops the hidden selections, and Reset clears it.
		/// </summary>
		private bool _IsCompletedFullHidden;

		/// <summary>
		/// While true, CreateSelectedProperty and CheckSmeSet mark new selections as hidden.
		/// Callers set it only around a completion run and then set it back to false.
		/// </summary>
		private bool _HideSelected;

		private TEFBPrice _EFBPrice;

	    /// <summary>
	    /// Created once and reset in place by Reset and CalculatePrice, so PriceInfo keeps
	    /// returning the same object for the life of the group.
	    /// </summary>
	    private TMDPriceinfo _PriceInfo = new TMDPriceinfo();

		private double _Quantity;
		
		private string _CatalogName;
		
		private string _Unit;
		
		private string _Currency;
		
		/// <summary>
		/// Holds one score counter per DIN276 entry of the master group. Reset creates it, and the
		/// DIN276 score pointers of selected values raise it.
		/// </summary>
		private int[] _DIN276Scores;
		
		private int _SortValue;
		
		/// <summary>
		/// Sized to the number of master properties. It collects excluded properties and values
		/// until the next Reset.
		/// </summary>
		private TExclusions _Exclusions;

        private TMDGroup _MDGroup;
		
		private TProperty[] _PropertyList;
		
		private TSubGroup[] _SubGroupList;
		
		private TVariable[] _VariableList;

        /// <summary>
        /// Null means the default short-text properties are used. Reset does not clear it, and
        /// Rebuild and the Force methods carry it over explicitly.
        /// </summary>
        private List<TPropertyInfo> _ShortTextPropertyInfos;

	    /// <summary>
	    /// Passed to TShortTextSettings.GenerateDefault when default short-text properties are
	    /// built.
	    /// </summary>
	    private string _ProductInterface;

        /// <summary>
        /// Reset must run here because it creates the property, variable, subgroup and exclusion
        /// state. The master group must not be null, since Reset reads its lists right away.
        /// </summary>
        public TGroup(string catalogName,TMDGroup mDGroup, string productInterface)
		{
			this._CatalogName = catalogName;
			this._MDGroup = mDGroup;
	        _ProductInterface = productInterface;
            Reset();
		}
		
		public ArrayList StatusList
		{
			get
			{
				return this._StatusList;
			}
			set
			{
				this._StatusList = value;
			}
		}
		
		public BitArray ArticleArray
		{
			get
			{
				return this._ArticleArray;
			}
			set
			{
				this._ArticleArray = value;
			}
		}

        public bool IsComplete
        {
            get
            {
                return this._IsComplete;
            }
            set
            {
                this._IsComplete = value;
            }
        }

        public bool IsLicensed
        {
            get
            {
                return this._IsLicensed;
            }
            set
            {
                this._IsLicensed = value;
            }
        }

        public bool IsLicensedOfflineNorm
	    {
	        get { return _IsLicensedOfflineNorm; }
	        set { _IsLicensedOfflineNorm = value; }
	    }

	    public bool IsLicensedPrice
        {
            get
            {
                return this._IsLicensedPrice;
            }
            set
            {
                this._IsLicensedPrice = value;
            }
        }

        public bool IsLicensedEFB
        {
            get
            {
                return this._IsLicensedEFB;
            }
            set
            {
                this._IsLicensedEFB = value;
            }
        }

        public bool IsLicensedRegioPrice
        {
            get
            {
                return this._IsLicensedRegioPrice;
            }
            set
            {
                this._IsLicensedRegioPrice = value;
            }
        }

	    public bool IsMissing
		{
			get
			{
				return this._IsMissing;
			}
			set
			{
				// Adds the status only on a change from false to true, so setting true again does
				// not add a duplicate entry.
				if (!this._IsMissing && value)
				{
					this.AddStatus(TStatus.NewStatusMissingGroup(this));
				}
				this._IsMissing = value;
			}
		}

		public bool IsCompletedFullHidden
		{
			get
			{
				return this._IsCompletedFullHidden;
			}
		}

		public bool IsRemark
		{
			get
			{
				return this._MDGroup.IsRemark;
			}
		}
		
		public bool IsSubDescr
		{
			get
			{
				return this._IsSubDescr;
			}
		}
		
		public bool IsSumDescr
		{
			get
			{
				return this._IsSumDescr;
			}
		}
		
		/// <summary>
		/// A group counts as valid while no status has been added since the last Reset.
		/// </summary>
		public bool IsValid
		{
			get
			{
				return (null == this._StatusList) || (0 == this._StatusList.Count);
			}
		}

		public double Level
		{
			get
			{
				return this._MDGroup.Level;
			}
		}

		public TEFBPrice EFBPrice
		{
			get
			{
				return this._EFBPrice;
			}
			set { this._EFBPrice = value; }
		}

        public double Quantity
		{
			get
			{
				return this._Quantity;
			}
			set
			{
				this._Quantity = value;
			}
		}

		public double AVRPerWorkDay
		{
			get
			{
				return this._MDGroup.AVRPerWorkDay;
			}
		}

		public double OperationHoursPerWorkDay
		{
			get
			{
				return this._MDGroup.OperationHoursPerWorkDay;
			}
		}
		
		public double MaterialPerWorkDay
		{
			get
			{
				return this._MDGroup.MaterialPerWorkDay;
			}
		}
		
		public double WageHoursPerOperationHour
		{
			get
			{
				return this._MDGroup.WageHoursPerOperationHour;
			}
		}

		public int ID
		{
			get
			{
				return this._MDGroup.ID;
			}
		}
		
		/// <summary>
		/// Returns 0 when the master group has no DIN276 list, instead of failing.
		/// </summary>
		public int MDDIN276Count
		{
			get
			{
			    if (this._MDGroup.DIN276List == null)
			    {
			        return 0;
			    }
			    return this._MDGroup.DIN276List.Length;
			}
		}
		
		public int MDPropertyCount
		{
			get
			{
			    if (this._MDGroup.MDPropertyList == null)
			    {
			        return 0;
			    }
			    return this._MDGroup.MDPropertyList.Length;
			}
		}

		public int NumberOfArticles
		{
			get
			{
				return this._MDGroup.NumberOfArticles;
			}
		}

		public int SortValue
		{
			get
			{
				return this._SortValue;
			}
		}

		public string Annotation
		{
			get
			{
				return this._MDGroup.Annotation;
			}
		}

		public string Caption
		{
			get
			{
			    if (this._MDGroup.Caption == null)
			    {
			        return string.Empty;
			    }
			    return this._MDGroup.Caption;
			}
		}

		public string CatalogName
		{
			get
			{
				return this._CatalogName;
			}
		}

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

		public string GroupType
		{
			get
			{
				return this._MDGroup.GroupType;
			}
		}

		public string Unit
		{
			get
			{
				return this._Unit;
			}
			set
			{
				this._Unit = value;
			}
		}

		public string WorkCategoryShortText
		{
			get
			{
				return this._MDGroup.WorkCategoryShortText;
			}
		}

		public string WorkCategoryLongText
		{
			get
			{
			    if (this._MDGroup.WorkCategoryLongText == null)
			    {
			        return string.Empty;
			    }
			    return this._MDGroup.WorkCategoryLongText;
			}
		}
		
		private TExclusions Exclusions
		{
			get
			{
				return this._Exclusions;
			}
		}
		
		public TMDDescriptorInfo[] DescriptorInfoList
		{
			get
			{
				return this._MDGroup.DescriptorInfoList;
			}
		}
		
		public TMDDIN276[] DIN276List
		{
			get
			{
				return this._MDGroup.DIN276List;
			}
		}
		
		public TMDSubGroup[] MDSubGroupList
		{
			get
			{
				return this._MDGroup.MDSubGroupList;
			}
		}

		public TProperty[] PropertyList
		{
			get
			{
				return this._PropertyList;
			}
		}

		public TMDExtraInfo[] ExtraInfoList
		{
			get
			{
				return this._MDGroup.ExtraInfoList;
			}
		}

		public TMDNormInfo[] NormInfoList
		{
			get 
			{
				return this._MDGroup.NormInfoList;
			}
		}

		public TMDGroupChangeLogEntry[] GroupChangeLogEntries
		{
			get
			{
				return this._MDGroup.ChangeLog;
			}
		}

		public TMDPriceinfo[][] PriceTable
		{
			get
			{
				return this._MDGroup.PriceTable;
			}
		}

		public int IndexOfPriceProperty1
		{
			get
			{
				return this._MDGroup.IndexOfPriceProperty1;
			}
		}

		public int IndexOfPriceProperty2
		{
			get
			{
				return this._MDGroup.IndexOfPriceProperty2;
			}
		}

		/// <summary>
		/// The first price-property index decides whether a price table exists. A negative index
		/// means there is none.
		/// </summary>
		public bool HasPriceTable
		{
			get
			{
				return this._MDGroup.IndexOfPriceProperty1 >= 0;
			}
		}

		public TMDDIN276 GlobaleDIN276fuerKE2
		{
			get
			{
				return this._MDGroup.GlobaleDIN276fuerKE2;
			}
		}

        public TVariable[] VariableList
		{
			get
			{
				return this._VariableList;
			}
		}

		public TSubGroup[] SubGroupList
		{
			get
			{
				return this._SubGroupList;
			}
		}

        /// <summary>
        /// Preisrelevanten Daten im Leistungsverzechnis.
        /// </summary>
        public TMDPriceinfo PriceInfo
        {
            get { return _PriceInfo; }
        }

        /// <summary>
        /// 
        ///  Gibt die aktuellen Eigenschaften an, die im KurzText ausgegeben werden.
        ///  
        /// </summary>
        public List<TPropertyInfo> ShortTextPropertyInfos
        {
            get
            {
                // When no list has been set and the group type is TLG or IFC, a new default list
                // is built on every call and is not stored. Other group types get null, which
                // GetShortText treats as accepting every selected property.
                if (_ShortTextPropertyInfos == null)
                {
                    if (GroupType == TGroupType.TLG || GroupType == TGroupType.IFC)
                    {
                        return TShortTextSettings.GenerateDefault(this, _ProductInterface);
                    }
                }
                return _ShortTextPropertyInfos;
            }
            set
            {
                _ShortTextPropertyInfos = value;
            }
        }

		public string GetPositionString()
		{
			return TPositionString.Encode(this);
		}
		
		/// <summary>
		/// Returns false when the string cannot be decoded. Otherwise it returns whatever applying
		/// the decoded position to this group returns.
		/// </summary>
		public bool LoadPositionString(string positionString)
		{
			TPositionString decodedPositionString = TPositionString.Decode(positionString);
			if (decodedPositionString == null)
			{
				return false;
			}
			return decodedPositionString.Apply(this);
		}

		/// <summary>
		/// Reset runs inside the constructor and clears _IsSumDescr, so the flag is set afterwards
		/// to make it stay.
		/// </summary>
		public static TGroup CreateEmptyGroup(bool aIsSumDescr, string productInterface)
		{
			TGroup empty = new TGroup(string.Empty, new TMDGroup(string.Empty, -1), productInterface);
			empty._IsSumDescr = aIsSumDescr;
			return empty;
		}

		/// <summary>
		/// Discards all selections. PropertyList gets one new TProperty per master property, and
		/// the exclusions are recreated at the same size. VariableList and SubGroupList are rebuilt
		/// only when the master lists exist, and ArticleArray only when there are articles;
		/// otherwise the previous arrays stay. The licence flags, IsMissing and
		/// _ShortTextPropertyInfos are not touched.
		/// </summary>
		public void Reset()
		{
			this._StatusList = null;
			this._IsComplete = false;
			this._IsSubDescr = false;
			this._IsSumDescr = false;
			this._IsCompletedFullHidden = false;
			this._EFBPrice = null;
			this._Quantity = 0;
			this._Unit = null;
			this._Currency = null;
			this._PriceInfo.Reset();
			int propertyCount = 0;
			if (this._MDGroup.MDPropertyList != null)
			{
				propertyCount = this._MDGroup.MDPropertyList.Length;
			}
			this._Exclusions = new TExclusions(propertyCount);
			if (this._MDGroup.NumberOfArticles > 0)
			{
				this._ArticleArray = new BitArray(this._MDGroup.NumberOfArticles, true);
			}
			this._PropertyList = new TProperty[propertyCount];
			for (int i = 0; i < propertyCount; i++)
			{
				this._PropertyList[i] = new TProperty(this._MDGroup.MDPropertyList[i]);
			}
			if (this._MDGroup.VariableList != null)
			{
				this._VariableList = new TVariable[this._MDGroup.VariableList.Length];
				for (int i = 0; i < this._MDGroup.VariableList.Length; i++)
				{
					this._VariableList[i] = new TVariable(this._MDGroup.VariableList[i]);
				}
			}
			if (this._MDGroup.MDSubGroupList != null)
			{
				int subGroupCount = this._MDGroup.MDSubGroupList.Length;
				this._SubGroupList = new TSubGroup[subGroupCount];
				for (int i = 0; i < subGroupCount; i++)
				{
                    TMDSubGroup mDSubGroup = this._MDGroup.MDSubGroupList[i];
					this._SubGroupList[i] = new TSubGroup(mDSubGroup);
				}
			}
			if (this._MDGroup.DIN276List != null)
			{
				int din276Count = this._MDGroup.DIN276List.Length;
				this._DIN276Scores = TLib.NewEmptyIntArray(din276Count);
			}
            // Clearing _StatusList removed the missing-group status. Setting the flag to false and
            // then true records it again through the setter.
            if ((_IsMissing))
            {
                IsMissing = false;
                IsMissing = true;
            }
        }

		/// <summary>
		/// TLG groups take the requested base value from the EFB price, or 0 when CalculatePrice
		/// has not produced one. All other types return the single price set by ComputeVariables.
		/// </summary>
		public double GetPrice(TRB_BasiswerteType basiswerteType)
		{
			if (this.GroupType == TGroupType.TLG)
			{
				if (this.EFBPrice == null)
				{
					return 0;
				}
				return this.EFBPrice.GetPrice(basiswerteType);
			}
			else
			{
				return this.PriceInfo.OnlyPrice;
			}
		}

		public string GetGroupLogIDs()
		{
			return string.Format("[Katalog: {0}, ID: {1}]", this.CatalogName, this.ID);
		}

		
		/// <summary>
		/// Throws ArgumentException for an object of another type. Groups with the same catalog
		/// name are ordered by comparing their master groups.
		/// </summary>
		public int CompareTo(object obj)
		{
			if (obj.GetType() != base.GetType())
			{
				throw new ArgumentException("obj hat nicht denselben Typ wie diese Instanz.");
			}
			TGroup group = obj as TGroup;
			int result = this._CatalogName.CompareTo(group._CatalogName);
			if (result != 0)
			{
				return result;
			}
			return this._MDGroup.CompareTo(group._MDGroup);
		}

		/// <summary>
		/// Wraps an exception in a status entry, so the try/catch blocks in this class report
		/// errors instead of throwing them.
		/// </summary>
		private void AddStatus(Exception aException)
		{
			this.AddStatus(TStatus.NewStatusException(aException));
		}
		
		/// <summary>
		/// Creates the list on first use, so an error-free group keeps a null list.
		/// </summary>
		internal void AddStatus(TStatus aStatus)
		{
			if (this._StatusList == null)
			{
				this._StatusList = new ArrayList();
			}
			this._StatusList.Add(aStatus);
		}
		
		/// <summary>
		/// Clears EFBPrice first, so it stays null for non-TLG groups, for groups without
		/// subgroups, without a price or EFB licence, or without a subgroup scoring 100. Only TLG
		/// groups reset PriceInfo here; other types keep the price from ComputeVariables. Each
		/// qualifying subgroup adds cost parts according to its type, and the EFB price is then
		/// built from the summed PriceInfo.
		/// </summary>
		public void CalculatePrice(TBaupreiseinstellungen aPriceSettings)
		{
			this.EFBPrice = null;
			if (this.GroupType != TGroupType.TLG)
			{
				return;
			}
			this._PriceInfo.Reset();
			if (this.SubGroupList == null)
			{
				return;
			}
			if (this.IsLicensedPrice || this.IsLicensedEFB)
			{
				TGroup[] subGroupGroups = this.GetSubGroupGroups();
				if (subGroupGroups != null)
				{
					foreach (TGroup subGroup in subGroupGroups)
					{
						if (subGroup != null)
						{
							string groupType = subGroup.GroupType;
							if (groupType == TGroupType.KGR_ML)
							{
								this.CalculatePriceMaschinelleLeistung(subGroup);
							}
							else if (groupType == TGroupType.KGR_Z)
							{
								this.CalculatePriceZeitwert(subGroup);
							}
							else
							{
								this.CalculatePriceDefault(subGroup);
							}
						}
					}
					this.EFBPrice = new TEFBPrice(aPriceSettings, this._PriceInfo, WorkCategoryShortText);
				}
			}
		}


	    

	    /// <summary>
	    /// Builds a new EFB price from the current PriceInfo without recalculating it, and returns
	    /// null unless the EFB licence flag is set.
	    /// </summary>
	    public TEFBPrice GetEFBPrice(TBaupreiseinstellungen aPriceSettings)
	    {
	        if (_IsLicensedEFB)
	        {
	            return new TEFBPrice(aPriceSettings, PriceInfo, WorkCategoryShortText);
	        }
	        return null;
        }




		/// <summary>
		/// Selects only visible, required properties. It does nothing once the group is complete,
		/// and rebuilds first when hidden full-completion selections are present so that they are
		/// removed.
		/// </summary>
		public void CompleteNormal()
		{
			if (this.IsComplete)
			{
				return;
			}
		    if (_IsCompletedFullHidden)
		    {
		        Rebuild(null);
		    }
			this.Complete(null, true, true);
			this.IsComplete = true;
		}

        /// <summary>
        /// Like CompleteNormal, except that optional visible properties are also filled in.
        /// </summary>
        public void CompleteWithNotRequired()
        {
            if (this.IsComplete)
            {
                return;
            }
            if (_IsCompletedFullHidden)
            {
                Rebuild(null);
            }
            this.Complete(null, true, false);
            this.IsComplete = true;
        }		
		
		/// <summary>
		/// Fills every remaining property, visible or not and required or not, but marks the
		/// selections hidden. GetSelectedPropertyList and the short texts therefore do not show
		/// them. It runs only once until Reset clears the flag.
		/// </summary>
		public void CompleteFullHidden()
		{
			if (this._IsCompletedFullHidden)
			{
				return;
			}
			this._HideSelected = true;
			this.Complete(null, false, false);
			this._HideSelected = false;
			this._IsCompletedFullHidden = true;
		}
		
		/// <summary>
		/// First fills the numeric properties as hidden selections, and then completes the visible
		/// required ones. It does not set _IsCompletedFullHidden, so CompleteNormal does not
		/// rebuild and the hidden numeric choices remain.
		/// </summary>
		public void CompleteNumeric()
		{
			if (this._IsCompletedFullHidden)
			{
				return;
			}
			this._HideSelected = true;
			this.Complete(TPropertyType.IfcNumeric, false, false);
			this._HideSelected = false;
			this.CompleteNormal();
		}
		
		/// <summary>
		/// Has no IsComplete guard, so it always runs, filling every visible and hidden property as
		/// visible selections.
		/// </summary>
		public void CompleteFull()
		{
		    if (_IsCompletedFullHidden)
		    {
		        Rebuild(null);
		    }
			this.Complete(null, false, false);
		    IsComplete = true;
		}

		/// <summary>
		/// Repeats GetNextAutoValue until no matching property is left. For a numeric property
		/// whose variable already holds a number that maps to the same automatically chosen value,
		/// the value is selected through SelectNumPropertyByValue, which keeps the exact number.
		/// Otherwise CreateSelectedProperty writes the value's own number into the variable. Any
		/// exception becomes a status entry and ends the run.
		/// </summary>
		private void Complete(string aOnlyPropertyType, bool aOnlyVisible, bool aOnlyRequired)
		{
			try
			{
				if (null == this._MDGroup.MDPropertyList)
				{
					// A group without master properties has nothing to choose, so it is complete
					// at once.
					this.IsComplete = true;
				}
				else
				{
					int aIndexOfMDProperty = -1;
                    int aIndexOfMDPropertyValue = -1;
                    while (this.GetNextAutoValue(aOnlyPropertyType, aOnlyVisible, aOnlyRequired, out aIndexOfMDProperty, out aIndexOfMDPropertyValue))
                    {
                        TProperty property = this.PropertyList[aIndexOfMDProperty];
                        // If the property is of numerical type.
                        if (property.MDProperty.Type == TPropertyType.IfcNumeric)
                        {
                            // Numeric properties are read through their variable index, so this
                            // path needs that index to be valid.
                            TVariable variable = this.VariableList[property.MDProperty.VariableIndex];
                            if (!double.IsNaN(variable.Value))
                            {
                                int valueIndex = this.GetIndexOfNumPropertyByValue(aIndexOfMDProperty, variable.Value);
                                if (valueIndex == aIndexOfMDPropertyValue)
                                {
                                    this.SelectNumPropertyByValue(aIndexOfMDProperty, variable.Value);
                                    continue;
                                }
                            }
                        }
                        CreateSelectedProperty(aIndexOfMDProperty, aIndexOfMDPropertyValue);
                    }
				    
				}
			}
			catch (Exception aException)
			{
				this.AddStatus(aException);
			}
		}
		
		/// <summary>
		/// Selects only required properties that have exactly one value left, and repeats until
		/// none remains. Text complements are selected without a value. The flag for hidden
		/// selections is always set back to false, even after an error.
		/// </summary>
		public void CompleteUnique(bool aHideSelected)
		{
			this._HideSelected = aHideSelected;
			try
			{
				int aIndexOfMDProperty = -1;
				int aIndexOfMDValue = -1;
				while (this.GetUniqueValue(out aIndexOfMDProperty, out aIndexOfMDValue))
				{
					this.CreateSelectedProperty(aIndexOfMDProperty, aIndexOfMDValue);
				}
			}
			catch (Exception aException)
			{
				this.AddStatus(aException);
			}
			this._HideSelected = false;
		}

        /// <summary>
        /// Solves the automatically computed variables, with Wert variables solved using the true
        /// flag. Every solved variable then feeds the group values: TLGMenge, TL and Menge set
        /// Quantity, Menge also sets Unit, and Wert sets Currency and the single price. When
        /// several variables of these types are solved, the last one in the list decides Quantity.
        /// Exceptions are recorded as status entries.
        /// </summary>
        public void ComputeVariables(ExpressionEvaluatorClass aExpressionEvaluator, bool aResolveInputVariables)
        {
            try
            {
                if (this._MDGroup.VariableList != null)
                {
                    foreach (TVariable variable in this._VariableList)
                    {
                        if (TVariableType.IsAutoCompute(variable.MDVariable.Type))
                        {
                            if (variable.MDVariable.Type == TVariableType.Wert)
                            {
                                variable.Solve(aExpressionEvaluator, this, true, aResolveInputVariables);
                            }
                            else
                            {
                                variable.Solve(aExpressionEvaluator, this, false, aResolveInputVariables);
                            }
                        }
                        if (!variable.IsSolved)
                        {
                            continue;
                        }
                        switch (variable.MDVariable.Type)
                        {
                            case TVariableType.TLGMenge:
                                Quantity = variable.Value;
                                break;
                            case TVariableType.TL:
                                Quantity = variable.Value;
                                break;
                            case TVariableType.Wert:
                                _Currency = variable.MDVariable.Unit;
                                PriceInfo.OnlyPrice = variable.Value;
                                break;
                            case TVariableType.Menge:
                                Quantity = variable.Value;
                                _Unit = variable.MDVariable.Unit;
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AddStatus(ex);
            }
        }
		
		/// <summary>
		/// Returns the selectable property with the lowest SortValueView that passes the required,
		/// visible and type filters; on a tie the earlier property in the list wins because the
		/// comparison is strict. A text complement is returned with value index -1. For any other
		/// property the free value with the lowest SortValueAuto is taken; when none is free, the
		/// property is excluded and the search runs again, so each pass either finishes or excludes
		/// one more property.
		/// </summary>
		public bool GetNextAutoValue(string aOnlyPropertyType, bool aOnlyVisible, bool aOnlyRequired, out int oIndexOfMDProperty, out int oIndexOfMDPropertyValue)
		{
			oIndexOfMDProperty = -1;
			oIndexOfMDPropertyValue = -1;
			try
			{
				while (true)
				{
					TProperty sortableProperty = null;
					oIndexOfMDProperty = -1;
					for (int i = 0; i < this.PropertyList.Length; i++)
					{
						TProperty iProperty = this.PropertyList[i];
						if (this.IsPropertySelectable(i) && ((iProperty.MDProperty.IsRequired || !aOnlyRequired) && ((iProperty.IsVisible || !aOnlyVisible) && ((aOnlyPropertyType == null || aOnlyPropertyType == iProperty.MDProperty.Type) && (sortableProperty == null || sortableProperty.MDProperty.SortValueView > iProperty.MDProperty.SortValueView)))))
						{
							sortableProperty = iProperty;
							oIndexOfMDProperty = i;
						}
					}
					if (null == sortableProperty)
					{
						return false;
					}
					else if (sortableProperty.MDProperty.IsTextComplement)
					{
						return true;
					}
					else
					{
						oIndexOfMDPropertyValue = this.GetFirstFreeValue(oIndexOfMDProperty, true);
						if (oIndexOfMDPropertyValue >= 0)
						{
							break;
						}
						else
						{
							if (this.ArticleArray == null)
							{
								// The no-values-left status is reported only for groups without
								// article tracking. With articles, running out of values is an
								// expected result of the filter.
								this.AddStatus(TStatus.NewStatusNoValuesLeft(sortableProperty.MDProperty));
							}
							this._Exclusions.ExcludeProperty(oIndexOfMDProperty);
						}
					}
				}
				return true;
			}
			catch (Exception aException)
			{
				this.AddStatus(aException);
			}
			return false;
		}
		
		/// <summary>
		/// Returns the index of the lowest SortValueAuto, keeping the earlier value on a tie, or -1
		/// when none qualifies. When aOnlySelectable is false, exclusions, article filters and the
		/// existing selection are ignored.
		/// </summary>
		public int GetFirstFreeValue(int aIndexOfMDProperty, bool aOnlySelectable)
		{
			TMDPropertyValue propertyValue = null;
			TProperty property = this.PropertyList[aIndexOfMDProperty];
			int index = -1;
			for (int i = 0; i < property.MDProperty.MDPropertyValueList.Length; i++)
			{
				TMDPropertyValue aPropertyValue = property.MDProperty.MDPropertyValueList[i];
				if (!aOnlySelectable || this.IsPropertyValueSelectable(aIndexOfMDProperty, i))
				{
					if (propertyValue == null || propertyValue.SortValueAuto > aPropertyValue.SortValueAuto)
					{
						propertyValue = aPropertyValue;
						index = i;
					}
				}
			}
			return index;
		}
		
		/// <summary>
		/// This route only accepts text complements, which are selected without a value. Other
		/// properties are refused with a status and have to be chosen with a value.
		/// </summary>
		public bool SelectMDProperty(int aIndexOfMDProperty)
		{
			try
			{
				TMDProperty mDProperty = this._MDGroup.MDPropertyList[aIndexOfMDProperty];
				if (!mDProperty.IsTextComplement)
				{
					this.AddStatus(TStatus.NewStatusNotATextComplement(mDProperty.PropertyID, mDProperty.PropertyIndex));
					return false;
				}
				return this.CreateSelectedProperty(aIndexOfMDProperty, -1);
			}
			catch (Exception aException)
			{
				this.AddStatus(aException);
				return false;
			}
		}
		
		/// <summary>
		/// The binary search needs MDPropertyList sorted in TMDProperty order. A miss gives a
		/// negative index, whose array access throws inside the called overload, where it is
		/// recorded as a status.
		/// </summary>
		public bool SelectMDProperty(TMDProperty aMDProperty)
		{
			try
			{
				int aIndexOfMDProperty = Array.BinarySearch<TMDProperty>(this._MDGroup.MDPropertyList, aMDProperty);
				return this.SelectMDProperty(aIndexOfMDProperty);
			}
			catch (Exception aException)
			{
				this.AddStatus(aException);
				return false;
			}
		}
		
		/// <summary>
		/// Finds the master property by a linear search on ID and index. A miss is reported as a
		/// missing-property status and returns false.
		/// </summary>
		public bool SelectMDProperty(int aPropertyID, int aPropertyIndex)
		{
			try
			{
				TMDProperty mDProperty = null;
				if (this._MDGroup.MDPropertyList != null)
				{
					foreach (TMDProperty current in this._MDGroup.MDPropertyList)
					{
						if (current.PropertyID == aPropertyID && current.PropertyIndex == aPropertyIndex)
						{
							mDProperty = current;
							break;
						}
					}
				}
				if (null == mDProperty)
				{
					this.AddStatus(TStatus.NewStatusMissingPropertyID(aPropertyID, aPropertyIndex));
					return false;
				}
				return this.SelectMDProperty(mDProperty);
			}
			catch (Exception aException)
			{
				this.AddStatus(aException);
				return false;
			}
		}
		
		public int GetDIN276Score(int aIndexOfDIN276)
		{
			return this._DIN276Scores[aIndexOfDIN276];
		}
		
		/// <summary>
		/// Builds an article number from the visible, text-forming selections. SortedList.Add
		/// throws on a repeated PropertyID. Each entry adds "B" plus the ID and "A" plus the value,
		/// in ascending ID order. The string is hashed with MD5 and Base64-encoded, and 22
		/// characters of the result follow the 8-digit hex group ID. For example, property 12 with
		/// value ID 7 and numeric property 30 set to 2.5 give "B12A7B30A2500".
		/// </summary>
		public string GenerateArticelNumber()
		{
			TProperty[] selectedPropertyList = this.GetSelectedPropertyList(null);
			SortedList sortedList = new SortedList();
			foreach (TProperty property in selectedPropertyList)
			{
				if (property.IsTextForming)
				{
					if (TPropertyType.IsNumeric(property.MDProperty.Type))
					{
						int variableIndex = property.MDProperty.VariableIndex;
						int value = 0;
						TVariable variable = this.VariableList[variableIndex];
						if (variable != null)
						{
							// Numeric values keep three decimal places by scaling by 1000.
							// Convert.ToInt32 rounds to even, so 0.0025 becomes 2.
							value = Convert.ToInt32(variable.Value * 1000);
						}
						sortedList.Add(property.PropertyID, value);
					}
					else
					{
						sortedList.Add(property.PropertyID, property.PropertyValueID);
					}
				}
			}
			string hashInput = string.Empty;
			for (int i = 0; i < sortedList.Count; i++)
			{
				object obj = sortedList.GetKey(i);
				hashInput = hashInput + "B" + obj.ToString();
				obj = sortedList.GetByIndex(i);
				hashInput = hashInput + "A" + obj.ToString();
			}
			MemoryStream memoryStream = new MemoryStream();
			StreamWriter streamWriter = new StreamWriter(memoryStream, Encoding.ASCII);
			string hash = string.Empty;
			try
			{
				streamWriter.Write(hashInput);
				streamWriter.Flush();
				memoryStream.Position = 0L;
				MD5CryptoServiceProvider mD5CryptoServiceProvider = new MD5CryptoServiceProvider();
				hash = Convert.ToBase64String(mD5CryptoServiceProvider.ComputeHash(memoryStream));
			}
			finally
			{
				streamWriter.Close();
				memoryStream.Close();
			}
			// Hex of the group ID, padded to 8 digits. For example, ID 255 gives "FF" and then
			// "000000FF". Negative IDs already give 8 digits in two's complement.
			string groupID = this._MDGroup.ID.ToString("X");
			while (groupID.Length < 8)
			{
				groupID = "0" + groupID;
			}
			// An MD5 hash has 16 bytes, which Base64 turns into 24 characters ending in "==". The
			// first 22 characters hold all the hash bits, so the result has 30 characters.
			return groupID + hash.Substring(0, 22);
		}

		/// <summary>
		/// For PRG groups with visible selections, joins the non-empty short texts of the
		/// text-forming properties with single spaces, in view order. That gives an empty string
		/// when none of them forms text. Otherwise it returns the raw master caption, which, unlike
		/// the Caption property, is not replaced by an empty string when null.
		/// </summary>
		public string GenerateMaterialDescription()
		{
			string result = string.Empty;
			TProperty[] selectedPropertyList = this.GetSelectedPropertyList(TPropertySortView.Instance);
            if (this._MDGroup.GroupType == TGroupType.PRG && selectedPropertyList.Length != 0)
			{
				foreach (TProperty property in selectedPropertyList)
				{
					if (property.IsTextForming)
					{
						string valueShortText = property.GetValueShortText(this.VariableList);
						if (valueShortText != null && valueShortText != string.Empty)
						{
							if (result == string.Empty)
							{
								result = valueShortText;
							}
							else
							{
								result = result + " " + valueShortText;
							}
						}
					}
				}
			}
			else
			{
				result = this._MDGroup.Caption;
			}
			return result;
		}
		
		/// <summary>
		/// Depends on MDPropertyList being sorted. A negative result means the property was not
		/// found.
		/// </summary>
		public int GetIndexOfMDProperty(TMDProperty aMDProperty)
		{
			return Array.BinarySearch<TMDProperty>(this._MDGroup.MDPropertyList, aMDProperty);
		}
		
		public int GetIndexOfMDProperty(int aPropertyID, int aPropertyIndex)
		{
			return TGroup.GetIndexOfMDProperty(this._MDGroup, aPropertyID, aPropertyIndex);
		}
		
		/// <summary>
		/// Builds a probe TMDProperty from ID and index and searches for it by binary search, so
		/// the array order must match TMDProperty's comparison.
		/// </summary>
		public static int GetIndexOfMDProperty(TMDGroup aGroup, int aPropertyID, int aPropertyIndex)
		{
			TMDProperty value = new TMDProperty(aPropertyID, aPropertyIndex);
			return Array.BinarySearch<TMDProperty>(aGroup.MDPropertyList, value);
		}

		/// <summary>
		/// Binary search on a probe variable built from the name. The master VariableList must be
		/// sorted in TMDVariable order, and a negative result means not found.
		/// </summary>
		public int GetIndexOfVariable(string aVariableName)
		{
			return Array.BinarySearch<TMDVariable>(this._MDGroup.VariableList, new TMDVariable(aVariableName));
		}

		public string GetShortText()
		{
			return this.GetShortText(this.ShortTextPropertyInfos);
		}
		
		/// <summary>
		/// Joins the short texts of the visible selections in long-text order. When a filter list
		/// is given, it must be sorted, because each property is looked up by binary search on ID
		/// and index. Returns null, not an empty string, when no property contributes.
		/// </summary>
		private string GetShortText(List<TPropertyInfo> aPropertyInfos)
		{
			string text = null;
			TProperty[] selectedPropertyList = this.GetSelectedPropertyList(TPropertySortLongText.Instance);
			foreach (TProperty property in selectedPropertyList)
			{
				string valueShortText = property.GetValueShortText(this.VariableList);
				if (valueShortText != null && (aPropertyInfos == null || aPropertyInfos.BinarySearch(new TPropertyInfo(property.PropertyID, property.PropertyIndex)) >= 0))
				{
					if (text == null)
					{
						text = valueShortText;
					}
					else
					{
						text = text + " " + valueShortText;
					}
				}
			}
			return text;
		}
		
		public TMDDIN276 GetMDDIN276(int aIndexOfMDDIN276)
		{
			return this._MDGroup.DIN276List[aIndexOfMDDIN276];
		}

		public TMDProperty GetMDProperty(int aIndexOfMDProperty)
		{
			return this._MDGroup.MDPropertyList[aIndexOfMDProperty];
		}

		/// <summary>
		/// Counts the selected, non-hidden properties first and then fills an array of exactly that
		/// size, optionally sorted. Never returns null: with no matches an empty array comes back.
		/// </summary>
		public TProperty[] GetSelectedPropertyList(IComparer aSortComparer)
		{
			int count = 0;
			TProperty[] result = null;
			if (this._PropertyList != null)
			{
				foreach (TProperty property in this._PropertyList)
				{
					if (property.IsSelected && !property.IsHidden)
					{
						count++;
					}
				}
				int index = 0;
				result = new TProperty[count];
				foreach (TProperty property in this._PropertyList)
				{
					if (property.IsSelected && !property.IsHidden)
					{
						result[index] = property;
						index++;
					}
				}
				if (aSortComparer != null)
				{
					Array.Sort(result, aSortComparer);
				}
			}
			if (count == 0)
			{
				return new TProperty[0];
			}
			return result;
		}
		
		/// <summary>
		/// The counterpart of SelectMDProperty: text complements are refused here because they have
		/// no values.
		/// </summary>
		public bool SelectMDPropertyValue(int aIndexOfMDProperty, int aIndexOfMDValue)
		{
			try
			{
				TMDProperty mDProperty = this._MDGroup.MDPropertyList[aIndexOfMDProperty];
				if (mDProperty.IsTextComplement)
				{
					this.AddStatus(TStatus.NewStatusNotAProperty(mDProperty.PropertyID, mDProperty.PropertyIndex));
					return false;
				}
				return this.CreateSelectedProperty(aIndexOfMDProperty, aIndexOfMDValue);
			}
			catch (Exception aException)
			{
				this.AddStatus(aException);
				return false;
			}
		}
		
		/// <summary>
		/// Turns both objects into indexes by binary search, so the property list and each value
		/// list must be sorted.
		/// </summary>
		private bool SelectMDPropertyValue(TMDProperty aMDProperty, TMDPropertyValue aMDValue)
		{
			try
			{
				int aIndexOfMDProperty = Array.BinarySearch<TMDProperty>(this._MDGroup.MDPropertyList, aMDProperty);
				int aIndexOfMDValue = Array.BinarySearch<TMDPropertyValue>(aMDProperty.MDPropertyValueList, aMDValue);
				return this.SelectMDPropertyValue(aIndexOfMDProperty, aIndexOfMDValue);
			}
			catch (Exception aException)
			{
				this.AddStatus(aException);
				return false;
			}
		}
		
		/// <summary>
		/// Finds the property by a linear search on ID and index, then the value by its ID. Each
		/// miss is recorded with its own status.
		/// </summary>
		public bool SelectMDPropertyValue(int aPropertyID, int aPropertyIndex, int aPropertyValueID)
		{
			try
			{
				TMDProperty mDProperty = null;
				if (this._MDGroup.MDPropertyList != null)
				{
					foreach (TMDProperty current in this._MDGroup.MDPropertyList)
					{
						if (current.PropertyID == aPropertyID && current.PropertyIndex == aPropertyIndex)
						{
							mDProperty = current;
							break;
						}
					}
				}
				if (null == mDProperty)
				{
					this.AddStatus(TStatus.NewStatusMissingPropertyID(aPropertyID, aPropertyIndex));
					return false;
				}
				return this.SelectMDPropertyValue(mDProperty, aPropertyValueID);
			}
			catch (Exception aException)
			{
				this.AddStatus(aException);
				return false;
			}
		}

		/// <summary>
		/// Searches the value list by binary search on a probe value built from the ID. A property
		/// without a value list is reported like an unknown value ID.
		/// </summary>
		private bool SelectMDPropertyValue(TMDProperty aMDProperty, int aPropertyValueID)
		{
			try
			{
				int index = -1;
				if (aMDProperty.MDPropertyValueList != null)
				{
					index = Array.BinarySearch<TMDPropertyValue>(aMDProperty.MDPropertyValueList, new TMDPropertyValue(aPropertyValueID));
				}
				if (index > -1)
				{
					TMDPropertyValue aMDValue = aMDProperty.MDPropertyValueList[index];
					return this.SelectMDPropertyValue(aMDProperty, aMDValue);
				}
				this.AddStatus(TStatus.NewStatusMissingPropertyValueID(aMDProperty.PropertyID, aMDProperty.PropertyIndex, aPropertyValueID));
				return false;
			}
			catch (Exception aException)
			{
				this.AddStatus(aException);
				return false;
			}
		}
		
        /// <summary>
        /// Pushes this group's state into one subgroup's own group. First, solved variables or
        /// variables with a formula are solved against this group and copied into the subgroup
        /// group's variable of the same name, scaled by aMultiply. Then every subgroup property
        /// value whose score has reached 100 is selected in the subgroup group. Finally, for PRG
        /// subgroups, all selected properties there become text-forming.
        /// </summary>
        public void TransferMDSubGroup(ExpressionEvaluatorClass aExpressionEvaluator, int aIndexOfSubGroup, int aMultiply, bool aResolveInputVariables)
		{
			TSubGroup subGroup = this.SubGroupList[aIndexOfSubGroup];
			if (subGroup.VariableList != null)
			{
				foreach (TVariable variable in subGroup.VariableList)
				{
					int indexOfVariable = Array.BinarySearch<TMDVariable>(subGroup.Group._MDGroup.VariableList, variable.MDVariable);
					if (indexOfVariable < 0)
					{
						// A subgroup variable without a matching variable in the subgroup's group
						// is reported and skipped.
						this.AddStatus(TStatus.NewStatusMissingVariable(subGroup.Group, variable.MDVariable.Name));
					}
					else if (variable.IsSolved || null != variable.Formula)
					{
                        variable.Solve(aExpressionEvaluator, this, false, aResolveInputVariables);
						variable.CopyToVariable(subGroup.Group.VariableList[indexOfVariable], aMultiply);
					}
				}
			}
			if (subGroup.MDSubGroup.PropertyValueList != null)
			{
				for (int i = 0; i < subGroup.MDSubGroup.PropertyValueList.Length; i++)
				{
					TMDSubGroupPropertyValue mDSubGroupPropertyValue = subGroup.MDSubGroup.PropertyValueList[i];
					int indexOfProperty = subGroup.Group.GetIndexOfMDProperty(mDSubGroupPropertyValue.PropertyID, mDSubGroupPropertyValue.PropertyIndex);
					TMDProperty mDProperty = subGroup.Group.GetMDProperty(indexOfProperty);
					TVariable numPropertyVariable = null;
					if (mDProperty.VariableIndex >= 0)
					{
						numPropertyVariable = subGroup.Group.VariableList[mDProperty.VariableIndex];
					}
					// Uses the same threshold of 100 as GetSubGroupGroups. A numeric property
					// bound to a variable that already has a value is matched by nearest value;
					// otherwise the stored value ID is used.
					if (subGroup.ValueListScores[i] >= 100)
					{
						if (numPropertyVariable != null && !double.IsNaN(numPropertyVariable.Value))
						{
                            subGroup.Group.SelectNumPropertyByValue(indexOfProperty, numPropertyVariable.Value);
						}
						else
						{
							subGroup.Group.SelectMDPropertyValue(mDSubGroupPropertyValue.PropertyID, mDSubGroupPropertyValue.PropertyIndex, mDSubGroupPropertyValue.ValueID);
						}
					}
				}
                // Make all properties TextForming for material groups.                
                if (subGroup.MDSubGroup.GroupType == TGroupType.PRG && subGroup.Group.GetSelectedPropertyList(null) != null)
				{
					TProperty[] selectedPropertyList = subGroup.Group.GetSelectedPropertyList(null);
					foreach (TProperty property in selectedPropertyList)
					{
						property.IsTextForming = true;
					}
				}
			}
		}
		
		/// <summary>
		/// Marks the group incomplete when a required, visible property is selected but hidden, or
		/// when one is still selectable. Along the way, a selectable non-text property that has no
		/// selectable value left under the article filter is excluded and not counted. Without
		/// aFullForArticles, or in a group without articles, the scan stops at the first hidden
		/// required selection, and the remaining properties are not checked for exclusion.
		/// </summary>
		public void CheckIsComplete(bool aFullForArticles)
		{
			bool isComplete = true;
			aFullForArticles = (aFullForArticles && this.NumberOfArticles > 0);
			for (int i = 0; i < this._MDGroup.MDPropertyList.Length; i++)
			{
				TProperty iProperty = this.PropertyList[i];
				if (iProperty.IsSelected && iProperty.IsHidden && iProperty.MDProperty.IsRequired && iProperty.MDProperty.IsVisible)
				{
					isComplete = false;
					if (!aFullForArticles)
					{
						break;
					}
				}
				if (this.IsPropertySelectable(i))
				{
					if (!iProperty.MDProperty.IsTextComplement && this.ArticleArray != null)
					{
						bool hasSelectableValue = false;
						for (int j = 0; j < iProperty.MDProperty.MDPropertyValueList.Length; j++)
						{
							TMDPropertyValue aPropertyValue = iProperty.MDProperty.MDPropertyValueList[j];
							if (this.IsPropertyValueSelectable(i, j))
							{
								hasSelectableValue = true;
							}
						}
						if (!hasSelectableValue)
						{
							this._Exclusions.ExcludeProperty(i);
							continue;
						}
					}
					if (iProperty.MDProperty.IsRequired && iProperty.MDProperty.IsVisible)
					{
						isComplete = false;
					}
				}
			}
			this.IsComplete = isComplete;
		}

		public string GetLongGroupType()
		{
			return TGroup.GetLongGroupType(this._MDGroup.GroupType);
		}
		
		/// <summary>
		/// The single selection step. It checks that the property or value is still selectable,
		/// narrows the article bits, marks the property, merges the property and value exclusions,
		/// applies SME sets, sets the unit, writes the numeric variable, and updates the sum/sub
		/// flags, score pointers and completeness. A value index below 0 selects a text complement
		/// without a value. Returns false, with a status, when the target is already excluded or
		/// selected.
		/// </summary>
		private bool CreateSelectedProperty(int aIndexOfMDProperty, int aIndexOfMDPropertyValue)
		{
			TMDProperty mDProperty = this._MDGroup.MDPropertyList[aIndexOfMDProperty];
			TMDPropertyValue mDPropertyValue = null;
			if (aIndexOfMDPropertyValue >= 0)
			{
				mDPropertyValue = mDProperty.MDPropertyValueList[aIndexOfMDPropertyValue];
				if (!this.IsPropertyValueSelectable(aIndexOfMDProperty, aIndexOfMDPropertyValue))
				{
					this.AddStatus(TStatus.NewStatusPropertyValueAlreadyExcluded(mDProperty.PropertyID, mDProperty.PropertyIndex, mDPropertyValue.ID));
					return false;
				}
			}
			else if (!this.IsPropertySelectable(aIndexOfMDProperty))
			{
				this.AddStatus(TStatus.NewStatusPropertyAlreadyExcluded(mDProperty.PropertyID, mDProperty.PropertyIndex));
				return false;
			}
			if (this.ArticleArray != null && mDPropertyValue != null)
			{
				// BitArray.And changes ArticleArray in place. Only a new Reset brings back
				// articles removed here.
				this.ArticleArray.And(mDPropertyValue.ArticleArray);
			}
			TProperty property = this._PropertyList[aIndexOfMDProperty];
			property.IsSelected = true;
			property.SelectedMDPropertyValue = mDPropertyValue;
			property.IsHidden = this._HideSelected;
			if (mDProperty.Exclusions != null)
			{
				this._Exclusions.Union(mDProperty.Exclusions);
			}
			if (mDPropertyValue != null && mDPropertyValue.Exclusions != null)
			{
				this._Exclusions.Union(mDPropertyValue.Exclusions);
			}
			// Runs after the exclusions have been merged, so it sees the SME sets that this
			// selection has just excluded.
			this.CheckSmeSet(mDProperty.SmeSet);
            // Only a visible quantity-unit selection sets the unit, so hidden automatic picks do
            // not change it.
            if (!property.IsHidden && mDProperty.Type == TPropertyType.QuantityUnitPropertyType && mDPropertyValue != null)
			{
				this._Unit = mDPropertyValue.ShortTextScreen;
			}
			if (mDPropertyValue != null)
			{
				this.SetNumPropertyVariable(mDProperty, mDPropertyValue.VariableValue);
			}
			this.CheckItemType(mDPropertyValue);
			this.CheckScorePointer(property);
			this.CheckIsComplete(false);
			return true;
		}

        /// <summary>
        /// Properties without a bound variable, shown by a negative index, are ignored. Otherwise
        /// the variable is set to the value and marked solved.
        /// </summary>
        private void SetNumPropertyVariable(TMDProperty mdProperty, double mdPropertyValue)
		{
			if (mdProperty.VariableIndex < 0)
			{
				return;
			}
			int variableIndex = mdProperty.VariableIndex;
			this.VariableList[variableIndex].Value = mdPropertyValue;
			this.VariableList[variableIndex].SetSolved();
		}

        /// <summary>
        /// Wertet aus obVariableIndex neu. Wenn numerische Konflikte entstehen muss dies von Hand aufgelöst werden.
        /// </summary>
        /// <param name="indexOfMDProperty"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool SelectNumPropertyByValue(int indexOfMDProperty, double value)
        {
            var success = true;
            int iIndexOfMDPropertyValue = GetIndexOfNumPropertyByValue(indexOfMDProperty, value);
            if (iIndexOfMDPropertyValue < 0)
            {
                return false;
            }
            else
            { 
               success = CreateSelectedProperty(indexOfMDProperty, iIndexOfMDPropertyValue);
            if (success)
            {
                SetNumPropertyVariable(PropertyList[indexOfMDProperty].MDProperty, value);
            }
            }
            return success;
        }

        /// <summary>
        /// Forces the numeric property to selecet the nearest property value.
        /// In this case all selections are released except the property itself.
        /// </summary>
        /// <param name="indexOfMDProperty"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public List<TDeletedProperty> ForceSelectNumPropertyByValue(int indexOfMDProperty, double value)
        {
            bool success = true;
            var savedSelectedProperties = GetSelectedPropertyList(TPropertySortView.Instance);
            var oldVariableList = VariableList;
            var oldShortTextPropertyInfos = _ShortTextPropertyInfos;
            int iIndexOfMDPropertyValue = GetIndexOfNumPropertyByValue(indexOfMDProperty, value);
            Reset();

            success = CreateSelectedProperty(indexOfMDProperty, iIndexOfMDPropertyValue);
            if (success)
            {
                SetNumPropertyVariable(PropertyList[indexOfMDProperty].MDProperty, value);
            }
            
            return ReInsert(savedSelectedProperties, null, oldVariableList, oldShortTextPropertyInfos);
        }

        /// <summary>
        /// Gibt den Index des numerischen Wertes zum obindexOfMDProperty zurück
        /// </summary>
        /// <param name="indexOfMDProperty"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private int GetIndexOfNumPropertyByValue(int indexOfMDProperty, double value)
        {
            TProperty property = this.PropertyList[indexOfMDProperty];
            if (double.IsNaN(value) || property.MDProperty.VariableIndex < 0)
            {
                return -1;
            }

            double minimalAbsoluteDistance = double.NaN;
            int indexOfSelectablePropertyValue = -1;
            for (int i = 0; i < property.MDProperty.MDPropertyValueList.Length; i++)
            {
                TMDPropertyValue mdPropertyvalue = property.MDProperty.MDPropertyValueList[i];
                var distance = Math.Abs(value - mdPropertyvalue.VariableValue);
                if (double.IsNaN(minimalAbsoluteDistance) || distance <= minimalAbsoluteDistance )
                {
                    indexOfSelectablePropertyValue = i;
                    minimalAbsoluteDistance = distance;

                }
            }

            return indexOfSelectablePropertyValue;
        }

		/// <summary>
		/// Works only for TLG groups. It gathers the SME sets of properties that are currently
		/// excluded. Each selectable member of the just-selected property's set is then marked
		/// selected without a value, and hidden when selections are being hidden. Selectable
		/// members of an excluded set are excluded as well. Members selected this way do not narrow
		/// the articles or add their own exclusions.
		/// </summary>
		private void CheckSmeSet(int aSmeSet)
		{
			if (!(this._MDGroup.GroupType == TGroupType.TLG))
			{
				return;
			}
			SortedList sortedList = null;
			for (int i = 0; i < this._MDGroup.MDPropertyList.Length; i++)
			{
				if (!this._Exclusions.IsPropertyAllowed(i))
				{
					TMDProperty mDProperty = this._MDGroup.MDPropertyList[i];
					if (mDProperty.SmeSet > -1)
					{
						if (sortedList == null)
						{
							sortedList = new SortedList();
						}
						if (!sortedList.ContainsKey(mDProperty.SmeSet))
						{
							sortedList.Add(mDProperty.SmeSet, null);
						}
					}
				}
			}
			// Stops early when no excluded property belongs to any set and the new property has no
			// set either, since there is nothing to propagate.
			if (sortedList == null && aSmeSet < 0)
			{
				return;
			}
			for (int i = 0; i < this._MDGroup.MDPropertyList.Length; i++)
			{
				if (this.IsPropertySelectable(i))
				{
					TProperty property = this._PropertyList[i];
					if (property.MDProperty.SmeSet > -1)
					{
						if (property.MDProperty.SmeSet == aSmeSet)
						{
							property.IsHidden = this._HideSelected;
							property.IsSelected = true;
						}
						else if (sortedList != null && sortedList.ContainsKey(property.MDProperty.SmeSet))
						{
							this._Exclusions.ExcludeProperty(i);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// A group cannot be both a sum and a sub description. The first flag set wins, and a later
		/// value asking for the other one only adds a status.
		/// </summary>
		private void CheckItemType(TMDPropertyValue aMDPropertyValue)
		{
			if (null == aMDPropertyValue)
			{
				return;
			}
			if (aMDPropertyValue.IsSumDescr)
			{
				if (this.IsSubDescr)
				{
					this.AddStatus(TStatus.NewStatusAlreadySubDescr(aMDPropertyValue));
				}
				else
				{
					this._IsSumDescr = true;
				}
			}
			if (aMDPropertyValue.IsSubDescr)
			{
				if (this.IsSumDescr)
				{
					this.AddStatus(TStatus.NewStatusAlreadySumDescr(aMDPropertyValue));
				}
				else
				{
					this._IsSubDescr = true;
				}
			}
		}

		/// <summary>
		/// Applies the pointers of the selected value: it adds to subgroup scores and subgroup
		/// value scores, assigns formulas to group variables and subgroup variables, and adds to
		/// DIN276 scores. A variable that already has a formula keeps it, and the conflict is
		/// reported. Scores only ever grow here; Reset is what clears them.
		/// </summary>
		private void CheckScorePointer(TProperty aSelectedProperty)
		{
			if (null == aSelectedProperty.SelectedMDPropertyValue)
			{
				return;
			}
			if (aSelectedProperty.SelectedMDPropertyValue.MDSubGroupScorePointerList != null)
			{
				foreach (TMDScorePointerSubGroup mDScorePointerSubGroup in aSelectedProperty.SelectedMDPropertyValue.MDSubGroupScorePointerList)
				{
					this._SubGroupList[mDScorePointerSubGroup.IndexOfSubGroup].Score += mDScorePointerSubGroup.Score;
				}
			}
			if (aSelectedProperty.SelectedMDPropertyValue.MDSubGroupPropertyValueScorePointerList != null)
			{
				foreach (TMDScorePointerSubGroupValue mDScorePointerSubGroupValue in aSelectedProperty.SelectedMDPropertyValue.MDSubGroupPropertyValueScorePointerList)
				{
                    this.SubGroupList[mDScorePointerSubGroupValue.IndexOfSubGroup].ValueListScores[mDScorePointerSubGroupValue.IndexOfSubGroupValue] += mDScorePointerSubGroupValue.Score;
				}
			}
			if (aSelectedProperty.SelectedMDPropertyValue.FormulaPointerList != null)
			{
				foreach (TMDFormulaPointer tMDFormulaPointer in aSelectedProperty.SelectedMDPropertyValue.FormulaPointerList)
				{
					TVariable variable = this.VariableList[tMDFormulaPointer.IndexOfVariable];
					if (null == variable.Formula)
					{
						variable.FormulaProperty = aSelectedProperty;
						variable.Formula = tMDFormulaPointer.Formula;
					}
					else
					{
						this.AddStatus(TStatus.NewStatusFormulaAlreadyAssigned(variable.MDVariable, null));
					}
				}
			}
			if (aSelectedProperty.SelectedMDPropertyValue.FormulaPointerSubGroupList != null)
			{
				foreach (TMDFormulaPointerSubGroup tMDFormulaPointerSubGroup in aSelectedProperty.SelectedMDPropertyValue.FormulaPointerSubGroupList)
				{
					TSubGroup subGroup = this.SubGroupList[tMDFormulaPointerSubGroup.IndexOfSubGroup];
					TVariable variable = subGroup.VariableList[tMDFormulaPointerSubGroup.IndexOfVariable];
					if (null == variable.Formula)
					{
						variable.Formula = tMDFormulaPointerSubGroup.Formula;
					}
					else
					{
						this.AddStatus(TStatus.NewStatusFormulaAlreadyAssigned(variable.MDVariable, subGroup.MDSubGroup));
					}
				}
			}
			if (aSelectedProperty.SelectedMDPropertyValue.DIN276ScorePointerList != null)
			{
				foreach (TMDScorePointerDIN276 tMDScorePointerDIN276 in aSelectedProperty.SelectedMDPropertyValue.DIN276ScorePointerList)
				{
					this._DIN276Scores[tMDScorePointerDIN276.IndexOfDIN276] += tMDScorePointerDIN276.Score;
				}
			}
		}

		/// <summary>
		/// Price is the subgroup's single price times its master level; for example, 12 × 0.5 gives
		/// 6. PRG and KGR_RSV subgroups count as material. All other types go to the other costs.
		/// </summary>
		private void CalculatePriceDefault(TGroup aGroup)
		{
			double price = aGroup.PriceInfo.OnlyPrice * aGroup._MDGroup.Level;
            if (aGroup._MDGroup.GroupType == TGroupType.PRG)
			{
				this._PriceInfo.MaterialParts.Add(new TMDPriceinfoCostPart(aGroup.Caption, Convert.ToDecimal(aGroup.Quantity), aGroup.Unit, Convert.ToDecimal(price)));
			}
			else if (aGroup._MDGroup.GroupType == TGroupType.KGR_RSV)
			{
                this._PriceInfo.MaterialParts.Add(new TMDPriceinfoCostPart(aGroup.Caption, Convert.ToDecimal(aGroup.Quantity), aGroup.Unit, Convert.ToDecimal(price)));
			}
			else
			{
                this._PriceInfo.OtherParts.Add(new TMDPriceinfoCostPart(aGroup.Caption, Convert.ToDecimal(aGroup.Quantity), aGroup.Unit, Convert.ToDecimal(price)));
			}
		}
		
		/// <summary>
		/// A quantity of 0 is skipped because it would be divided by. With 8 operating hours a day,
		/// 1.5 wage hours per operating hour and quantity 40: wage time is 8 × 1.5 / 40 = 0.3 h,
		/// which is added to Time at rate 1. The machine and material parts each use 8 / 40 = 0.2
		/// h, priced at AVRPerWorkDay / 8 and MaterialPerWorkDay / 8 per hour.
		/// </summary>
		private void CalculatePriceMaschinelleLeistung(TGroup aGroup)
		{
			if (aGroup.Quantity == 0)
			{
				return;
			}
			double hours = aGroup._MDGroup.OperationHoursPerWorkDay * aGroup._MDGroup.WageHoursPerOperationHour / aGroup.Quantity;
			this._PriceInfo.Time += hours;
			this._PriceInfo.WageParts.Add(new TMDPriceinfoCostPart(aGroup.Caption, Convert.ToDecimal(hours), "h", 1m));
			hours = aGroup._MDGroup.OperationHoursPerWorkDay / aGroup.Quantity;
			double pricePerHour = aGroup._MDGroup.AVRPerWorkDay / aGroup._MDGroup.OperationHoursPerWorkDay;
			this._PriceInfo.UnitParts.Add(new TMDPriceinfoCostPart(aGroup.Caption, Convert.ToDecimal(hours), "h", Convert.ToDecimal(pricePerHour)));
			hours = aGroup._MDGroup.OperationHoursPerWorkDay / aGroup.Quantity;
			pricePerHour = aGroup._MDGroup.MaterialPerWorkDay / aGroup._MDGroup.OperationHoursPerWorkDay;
			this._PriceInfo.UnitParts.Add(new TMDPriceinfoCostPart(aGroup.Caption, Convert.ToDecimal(hours), "h", Convert.ToDecimal(pricePerHour)));
		}
		
		/// <summary>
		/// The subgroup quantity is taken as hours. It is added to the total time and recorded as a
		/// wage part at rate 1.
		/// </summary>
		private void CalculatePriceZeitwert(TGroup aGroup)
		{
			this._PriceInfo.Time += aGroup.Quantity;
			this._PriceInfo.WageParts.Add(new TMDPriceinfoCostPart(aGroup.Caption, Convert.ToDecimal(aGroup.Quantity), "h", 1m));
		}
		
		/// <summary>
		/// Scans forward from startIndex for the next selectable required property. A text
		/// complement is returned at once with value index -1. Otherwise the non-excluded values
		/// are counted from the exclusion bits, or all values are counted when the property has no
		/// such bits. Only a count of exactly 1 returns the first value that is also allowed by the
		/// article filter; any other count moves on to the next property. Returns false once the
		/// scan reaches the end.
		/// </summary>
		private bool GetUniqueValue(out int aIndexOfMDProperty, out int aIndexOfMDValue)
		{
			aIndexOfMDProperty = -1;
			aIndexOfMDValue = -1;
			if (null == this._MDGroup.MDPropertyList)
			{
				return false;
			}
			try
			{
				int startIndex = 0;
				while (true)
				{
					aIndexOfMDProperty = -1;
					aIndexOfMDValue = -1;
					TMDProperty mDProperty = null;
					for (int i = startIndex; i < this._MDGroup.MDPropertyList.Length; i++)
					{
						if (this.IsPropertySelectable(i))
						{
							TMDProperty mDProperty2 = this._MDGroup.MDPropertyList[i];
							if (mDProperty2.IsRequired)
							{
								aIndexOfMDProperty = i;
								mDProperty = mDProperty2;
								startIndex = i + 1;
								break;
							}
						}
					}
					if (null == mDProperty)
					{
						return false;
					}
					if (mDProperty.IsTextComplement)
					{
						return true;
					}
					int valueCount = mDProperty.MDPropertyValueList.Length;
					BitArray bitArray = this._Exclusions.MDExclusions.ExcludedMDPropertyValues[aIndexOfMDProperty];
					if (bitArray != null)
					{
						valueCount = TBALib.CountFalse(bitArray);
					}
					if (valueCount == 1)
					{
						for (int j = 0; j < mDProperty.MDPropertyValueList.Length; j++)
						{
							if (this.IsPropertyValueAllowed(aIndexOfMDProperty, j))
							{
								aIndexOfMDValue = j;
								return true;
							}
						}
					}
				}
			}
			catch (Exception aException)
			{
				this.AddStatus(aException);
			}
			return false;
		}
		
		/// <summary>
		/// Linear search on ID and index that returns null when nothing matches.
		/// </summary>
		public static TMDProperty GetMDProperty(TMDGroup aGroup, int aPropertyID, int aPropertyIndex)
		{
			foreach (TMDProperty mDProperty in aGroup.MDPropertyList)
			{
				if (mDProperty.PropertyID == aPropertyID && mDProperty.PropertyIndex == aPropertyIndex)
				{
					return mDProperty;
				}
			}
			return null;
		}
        private TMDProperty GetMDProperty(int aPropertyID, int aPropertyIndex)
		{
			return TGroup.GetMDProperty(this._MDGroup, aPropertyID, aPropertyIndex);
		}
		
		/// <summary>
		/// Passing null makes SetTextComplementBody store the empty-body constant.
		/// </summary>
		public void ResetTextComplementBody(int aPropertyID, int aPropertyIndex)
		{
			this.SetTextComplementBody(this.GetIndexOfMDProperty(aPropertyID, aPropertyIndex), null);
		}
		
		public void SetTextComplementBody(int aPropertyID, int aPropertyIndex, string aLongTextBody)
		{
			this.SetTextComplementBody(this.GetIndexOfMDProperty(aPropertyID, aPropertyIndex), aLongTextBody);
		}
		
		/// <summary>
		/// Ignores out-of-range indexes and properties that are not owner-type text complements.
		/// TrimEnd with an empty array removes trailing white space, and then one trailing
		/// apostrophe is cut off. For example, "Text '  " becomes "Text '" and then "Text ".
		/// </summary>
		public void SetTextComplementBody(int aIndexOfProperty, string aLongTextBody)
		{
			if (aIndexOfProperty >= this.PropertyList.Length || aIndexOfProperty < 0)
			{
				return;
			}
			if (!this.PropertyList[aIndexOfProperty].MDProperty.IsTextComplement)
			{
				return;
			}
			if (this.PropertyList[aIndexOfProperty].MDProperty.Type != TPropertyType.TextComplementTypeOwner)
			{
				return;
			}
			if (aLongTextBody == null)
			{
				aLongTextBody = TConstants.EmptyTextComplementBody;
			}
			else
			{
			    aLongTextBody = aLongTextBody.TrimEnd(new char[0]);
				if (aLongTextBody != string.Empty && aLongTextBody[aLongTextBody.Length - 1] == '\'')
				{
					aLongTextBody = aLongTextBody.Substring(0, aLongTextBody.Length - 1);
				}
			}
			this.PropertyList[aIndexOfProperty].LongTextBody = aLongTextBody;
		}
		
		/// <summary>
		/// Null and empty lists count as equal. Otherwise it checks only that every entry of the
		/// first list has an entry in the second with the same property ID, index and value ID, so
		/// the test goes in one direction only.
		/// </summary>
		private bool AreSelectedPropertiesIdentic(ArrayList aSelectedPropertyList1, ArrayList aSelectedPropertyList2)
		{
			bool firstIsEmpty = aSelectedPropertyList1 == null || aSelectedPropertyList1.Count == 0;
			bool secondIsEmpty = aSelectedPropertyList2 == null || aSelectedPropertyList2.Count == 0;
			if (firstIsEmpty && secondIsEmpty)
			{
				return true;
			}
			if (firstIsEmpty || secondIsEmpty)
			{
				return false;
			}
			foreach (TProperty tProperty in aSelectedPropertyList1)
			{
				bool isContained = false;
				foreach (TProperty tProperty2 in aSelectedPropertyList2)
				{
					if (tProperty.PropertyID == tProperty2.PropertyID && tProperty.PropertyIndex == tProperty2.PropertyIndex && tProperty.PropertyValueID == tProperty2.PropertyValueID)
					{
						isContained = true;
						break;
					}
				}
				if (!isContained)
				{
					return false;
				}
			}
			return true;
		}
		
		/// <summary>
		/// Maps the three known group-type constants to display strings, with PRG mapped to "PGR".
		/// Any other input is returned unchanged.
		/// </summary>
		public static string GetLongGroupType(string aShortGroupType)
		{
			string result = aShortGroupType;
			switch (aShortGroupType)
			{
			case TGroupType.TLG:
				result = "TLG";
				break;
			case TGroupType.BTG:
				result = "BTG";
				break;
			case TGroupType.PRG:
				result = "PGR";
				break;
			}
			return result;
		}
		
		/// <summary>
		/// Creates a new, unselected group on the same master data with the same licence flags.
		/// IsMissing goes through its setter, so a missing duplicate also gets the missing-group
		/// status.
		/// </summary>
		public TGroup GetNewDuplicate()
		{
			TGroup result = new TGroup(this.CatalogName, this._MDGroup, this._ProductInterface)
				{
					IsLicensed = this.IsLicensed,
					IsLicensedPrice = this.IsLicensedPrice,
					IsLicensedEFB = this.IsLicensedEFB,
					IsLicensedRegioPrice = this.IsLicensedRegioPrice,
                    IsLicensedOfflineNorm = this.IsLicensedOfflineNorm,
					IsMissing = this.IsMissing
				};
			return result;
		}

	    /// <summary>
	    /// Replays earlier selections into the freshly reset group. It skips hidden entries, the
	    /// deleted property, and, when that property has an SME set, every member of the same set.
	    /// Values are found by reference in the old value list and are reselected only if they are
	    /// still selectable, and then the old variable value is restored. Entries that no longer
	    /// fit are returned, sorted for display. Finally, preserved variable types that are still
	    /// NaN get their old values back.
	    /// </summary>
	    private List<TDeletedProperty> ReInsert(TProperty[] aOldPropertyList, TProperty aDeletedProperty, TVariable[] aOldVariableList, List<TPropertyInfo> aShortTextPropertyInfos)
	    {
            this._ShortTextPropertyInfos = aShortTextPropertyInfos;
	        var deletedProperties = new List<TDeletedProperty>();
            if (aOldPropertyList != null)
            {
                foreach (TProperty iSelectedProperty in aOldPropertyList)
                {
                    var index = GetIndexOfMDProperty(iSelectedProperty.MDProperty);
                    var selectable = _PropertyList[index];
                    if (iSelectedProperty.IsSelected && !iSelectedProperty.IsHidden &&
                        (null == aDeletedProperty || (!object.ReferenceEquals(iSelectedProperty, aDeletedProperty))) &&
                        ((null == aDeletedProperty) || (!(aDeletedProperty.MDProperty.SmeSet > -1)) ||
                         (iSelectedProperty.MDProperty.SmeSet != aDeletedProperty.MDProperty.SmeSet)))
                    {
                        // The text body is copied before the selectability check, so it is kept on
                        // the property even when the complement cannot be selected again.
                        if (selectable.MDProperty.IsTextComplement)
                        {
                            SetTextComplementBody(index, iSelectedProperty.LongTextBody);
                        }
                        // SME members that CheckSmeSet has already selected during the replay are
                        // skipped, so they are not selected twice.
                        if (!(selectable.MDProperty.SmeSet > -1 && selectable.IsSelected))
                        {
                            if (selectable.MDProperty.IsTextComplement)
                            {
                                if (IsPropertySelectable(index))
                                {
                                    SelectMDProperty(index);
                                }
                                else
                                {
                                    deletedProperties.Add(new TDeletedProperty(iSelectedProperty, VariableList));
                                }
                            }
                            else
                            {
                                var indexOfMDPropertyValue =
                                    Array.IndexOf(iSelectedProperty.MDProperty.MDPropertyValueList,
                                        iSelectedProperty.SelectedMDPropertyValue);
                                if (IsPropertyValueSelectable(index, indexOfMDPropertyValue))
                                {
                                    SelectMDPropertyValue(index, indexOfMDPropertyValue);
                                    var variableIndex = iSelectedProperty.MDProperty.VariableIndex;
                                    if (variableIndex >= 0)
                                    {
                                        VariableList[variableIndex].Value = aOldVariableList[variableIndex].Value;
                                        VariableList[variableIndex].SetSolved();
                                    }
                                }
                                else
                                {
                                    deletedProperties.Add(new TDeletedProperty(iSelectedProperty, aOldVariableList));
                                }
                            }
                        }
                    }
                }
            }
	        if (aOldVariableList != null)
	        {
	            for (int n = 0; n < aOldVariableList.Length; n++)
	            {
	                var oldVariable = aOldVariableList[n];
                    // Old and new variable lists are matched by position, which holds because both
                    // come from the same master VariableList.
                    if (TVariableType.PreserveByRebuildGroup(oldVariable.MDVariable.Type) && double.IsNaN(_VariableList[n].Value))
	                {
	                    oldVariable.CopyToVariable(_VariableList[n], 1);
	                }
	            }
	        }
	        if (deletedProperties.Count > 0)
	        {
                deletedProperties.Sort(new TDeletedPropertySortView());
	        }
	        return deletedProperties;
	    }

        /// <summary>
        /// The old VariableList array is captured before Reset, which creates new TVariable objects
        /// when the master has variables, so the old values stay readable for ReInsert.
        /// </summary>
        public void Rebuild(TProperty aDeletedProperty)
        {
            var selectedProperty = GetSelectedPropertyList(null);
            var variableList = VariableList;
            var oldShortTextPropertyInfos = _ShortTextPropertyInfos;
            Reset();
            ReInsert(selectedProperty, aDeletedProperty, variableList, oldShortTextPropertyInfos);
        }


        /// <summary>
        /// Leaves this group untouched: a duplicate gets the replayed selections, and the list of
        /// dropped properties is thrown away.
        /// </summary>
        public TGroup GetRebuildedGroup(TProperty aDeletedProperty)
        {
            var result = GetNewDuplicate();
            result.ReInsert(GetSelectedPropertyList(null), aDeletedProperty, VariableList, _ShortTextPropertyInfos);
            return result;
        }
		
		/// <summary>
		/// Returns the groups of subgroups that reached a score of 100 and are not merged, in
		/// TSubGroupSort order. Returns null, not an empty array, when there are none.
		/// </summary>
		public TGroup[] GetSubGroupGroups()
		{
			if (this.SubGroupList == null)
			{
				return null;
			}
			ArrayList arrayList = new ArrayList();
			foreach (TSubGroup tSubGroup in this.SubGroupList)
			{
				if (tSubGroup.Score >= 100 && !tSubGroup.IsMerged)
				{
					arrayList.Add(tSubGroup);
				}
			}
			if (arrayList.Count == 0)
			{
				return null;
			}
			arrayList.Sort(new TSubGroupSort());
			TGroup[] result = new TGroup[arrayList.Count];
			for (int j = 0; j < arrayList.Count; j++)
			{
				TSubGroup tSubGroup = (TSubGroup)arrayList[j];
				result[j] = tSubGroup.Group;
			}
			return result;
		}

		/// <summary>
		/// Same replay pattern as ForceSelectNumPropertyByValue, but for a given value index. The
		/// result of the forced selection itself is not checked.
		/// </summary>
		public List<TDeletedProperty> ForceSelectMDProperty(int aIndexOfProperty, int aIndexOfValue)
		{
            var oldSelectedProperties = GetSelectedPropertyList(TPropertySortView.Instance);
		    var oldVariableList = VariableList;
		    var oldShortTextPropertyInfos = _ShortTextPropertyInfos;
		    Reset();
            CreateSelectedProperty(aIndexOfProperty, aIndexOfValue);
            return ReInsert(oldSelectedProperties,null,oldVariableList,oldShortTextPropertyInfos);
		    
		}

        /// <summary>
        /// Collects the norms of all visible selected values without duplicates, ordered by
        /// TMDNormInfo's comparison.
        /// </summary>
        public TMDNormInfo[] GetUsedNorms()
        {
            SortedList sortedList = new SortedList();
            TProperty[] selectedProps = GetSelectedPropertyList(null);
            if (selectedProps != null)
            {
                foreach (TProperty selectedProperty in selectedProps)
                {
                    if (selectedProperty.SelectedMDPropertyValue != null && selectedProperty.SelectedMDPropertyValue.NormInfoList != null)
                    {
                        foreach (BELNORO.MasterData.Types.TMDNormInfo normInfo in selectedProperty.SelectedMDPropertyValue.NormInfoList)
                        {
                            if (!sortedList.ContainsKey(normInfo))
                            {
                                sortedList.Add(normInfo, null);
                            }
                        }
                    }
                }
            }
            return (TMDNormInfo[])new ArrayList(sortedList.Keys).ToArray(typeof(TMDNormInfo));
        }

        /// <summary>
        /// Returns only group-level descriptors, meaning those without value connections, ordered
        /// by their comparison.
        /// </summary>
        public TMDDescriptorInfo[] GetUsedGroupDescriptors()
        {
            SortedList sortedList = new SortedList();
            if (_MDGroup.DescriptorInfoList != null)
            {
                foreach (TMDDescriptorInfo info in _MDGroup.DescriptorInfoList)
                {
                    if (info.ValueConnectionList == null)
                    {
                        sortedList.Add(info, null);
                    }
                }
            }
            return (TMDDescriptorInfo[])new ArrayList(sortedList.Keys).ToArray(typeof(TMDDescriptorInfo));
        }

        
        /// <summary>
        /// Gibt die Stichworte bzw. Beschreibungs Hinweise zurück
        /// </summary>
        /// <returns></returns>
		public TMDDescriptorInfo[] GetUsedDescriptors()
		{
            SortedList sortedList = new SortedList();
            if (this._MDGroup.DescriptorInfoList != null)
            {
                foreach (TMDDescriptorInfo info in this._MDGroup.DescriptorInfoList)
                {
                    if (info.ValueConnectionList == null)
                    {
                        sortedList.Add(info, null);
                    }
                }
            }
            var selectedPropertyList = GetSelectedPropertyList(null);
            foreach (var tProperty in selectedPropertyList)
            {
                if ((tProperty.SelectedMDPropertyValue != null) && (tProperty.SelectedMDPropertyValue.DescriptorInfoList != null))
                {
                    foreach (TMDDescriptorInfo info2 in tProperty.SelectedMDPropertyValue.DescriptorInfoList)
                    {
                        if (!sortedList.ContainsKey(info2))
                        {
                            sortedList.Add(info2, null);
                        }
                    }
                }
            }
           
            return (TMDDescriptorInfo[]) new ArrayList(sortedList.Keys).ToArray(typeof (TMDDescriptorInfo));
		}

        /// <summary>
        /// True only when the property is within range, not excluded, and not yet selected.
        /// </summary>
        public bool IsPropertySelectable(int aIndexOfProperty)
        {
            if (!IsPropertyAllowed(aIndexOfProperty))
            {
                return false;
            }
            else
            {
                return !PropertyList[aIndexOfProperty].IsSelected;
            }
        }
		
		public bool IsPropertyAllowed(int aIndexOfProperty)
		{
			if (aIndexOfProperty < 0 || aIndexOfProperty >= this.PropertyList.Length)
			{
				return false;
			}
			if (!this.Exclusions.IsPropertyAllowed(aIndexOfProperty))
			{
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// An already selected property offers no further values. The property index is not
		/// range-checked here.
		/// </summary>
		public bool IsPropertyValueSelectable(int aIndexOfProperty, int aIndexOfPropertyValue)
		{
			if (this.PropertyList[aIndexOfProperty].IsSelected)
			{
				return false;
			}
			return this.IsPropertyValueAllowed(aIndexOfProperty, aIndexOfPropertyValue);
		}
        /// <summary>
        /// Gibt true zurück, wenn die numerische Eigenschaft zur Auswahl steht.
        /// </summary>
        /// <param name="indexOfProperty"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool IsNumPropertySelectableByValue(int indexOfProperty, double value)
        {
           int indexOfMDPropertyValue = this.GetIndexOfNumPropertyByValue(indexOfProperty, value);
		   return this.IsPropertyValueSelectable(indexOfProperty, indexOfMDPropertyValue);
        }

        

		/// <summary>
		/// Besides the exclusion checks, the value must share at least one article with the
		/// articles still left, unless the group tracks no articles.
		/// </summary>
		public bool IsPropertyValueAllowed(int aIndexOfProperty, int aIndexOfPropertyValue)
		{
			if (!this.IsPropertyValueAllowedArticleIndependent(aIndexOfProperty, aIndexOfPropertyValue))
			{
				return false;
			}
			TProperty property = this.PropertyList[aIndexOfProperty];
			TMDPropertyValue propertyValue = property.MDProperty.MDPropertyValueList[aIndexOfPropertyValue];
			if (this.ArticleArray != null && !TBALib.AndAny(this.ArticleArray, propertyValue.ArticleArray))
			{
				return false;
			}
			return true;
		}
		
		private bool IsPropertyValueAllowedArticleIndependent(int aIndexOfProperty, int aIndexOfPropertyValue)
		{
			if (!this.IsPropertyAllowed(aIndexOfProperty))
			{
				return false;
			}
			TProperty property = this.PropertyList[aIndexOfProperty];
			if (property.MDProperty.MDPropertyValueList == null)
			{
				return false;
			}
			if (aIndexOfPropertyValue < 0 || aIndexOfPropertyValue >= property.MDProperty.MDPropertyValueList.Length)
			{
				return false;
			}
			if (!this._Exclusions.IsPropertyValueAllowed(aIndexOfProperty, aIndexOfPropertyValue))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Checks against the articles left by every other visible selected value, leaving out this
		/// property's own current value. This answers whether switching the property to another
		/// value would still match an article. Hidden selections are not included, because
		/// GetSelectedPropertyList leaves them out.
		/// </summary>
		public bool IsPropertyValueAllowedWelteTro(int aIndexOfProperty, int aIndexOfPropertyValue)
		{
			if (!this.IsPropertyValueAllowedArticleIndependent(aIndexOfProperty, aIndexOfPropertyValue))
			{
				return false;
			}
			if (this.ArticleArray == null)
			{
				return true;
			}
			TProperty selectabelProperty = this.PropertyList[aIndexOfProperty];
			TProperty[] selectedPropertyList = this.GetSelectedPropertyList(null);
			BitArray bitArray = new BitArray(this._MDGroup.NumberOfArticles, true);
			foreach (TProperty property in selectedPropertyList)
			{
				TMDPropertyValue selectedMDPropertyValue = property.SelectedMDPropertyValue;
				if (null != selectedMDPropertyValue && property != selectabelProperty)
				{
					bitArray.And(selectedMDPropertyValue.ArticleArray);
				}
			}
			TMDPropertyValue tMDPropertyValue = selectabelProperty.MDProperty.MDPropertyValueList[aIndexOfPropertyValue];
			return TBALib.AndAny(bitArray, tMDPropertyValue.ArticleArray);
		}


		/// <summary>
		/// Equal when catalog, ID and type match and both groups select the same properties with
		/// the same value IDs. Text-complement bodies are not compared, and both groups must share
		/// the same property count.
		/// </summary>
		public bool IsGroupIdentic(TGroup aGroup)
		{
			if (this._CatalogName != aGroup.CatalogName || this.ID != aGroup.ID || this.GroupType != aGroup.GroupType)
			{
				return false;
			}
			for (int i = 0; i < this.MDPropertyCount; i++)
			{
				TProperty property = this.PropertyList[i];
				TProperty property2 = aGroup.PropertyList[i];
				if (property.IsSelected || property2.IsSelected)
				{
					if (!property.IsSelected || !property2.IsSelected)
					{
						return false;
					}
					if (!property.MDProperty.IsTextComplement && property.PropertyValueID != property2.PropertyValueID)
					{
						return false;
					}
				}
			}
			return true;
		}
		
		/// <summary>
		/// Returns the properties that this property's own exclusions would exclude and that are
		/// not yet excluded, as mine AND NOT current. For example, current 0110 and mine 1010 give
		/// 1001 AND 1010, which is 1000. Not changes the clone in place, so the group's own bits
		/// stay unchanged.
		/// </summary>
		public BitArray GetNewExcludedProperties(int aIndexOfProperty)
		{
			TMDProperty mDProperty = this._MDGroup.MDPropertyList[aIndexOfProperty];
			BitArray excludedMDProperties = mDProperty.Exclusions != null ? mDProperty.Exclusions.ExcludedMDProperties : new BitArray(this._MDGroup.MDPropertyList.Length);
			BitArray bitArray = (BitArray)this.Exclusions.MDExclusions.ExcludedMDProperties.Clone();
			return bitArray.Not().And(excludedMDProperties);
		}
		
		public int CountNewExcludedProperties(int aIndexOfProperty)
		{
			BitArray newExcludedProperties = this.GetNewExcludedProperties(aIndexOfProperty);
			return TBALib.CountTrue(newExcludedProperties);
		}

		/// <summary>
		/// Excludes a property by hand. An index outside the master list throws inside
		/// GetMDProperty instead of returning false.
		/// </summary>
		public bool DisableProperty(int iIndexOfProperty)
		{
			TMDProperty mDProperty = this.GetMDProperty(iIndexOfProperty);
			if (mDProperty == null)
			{
				return false;
			}
			this._Exclusions.ExcludeProperty(iIndexOfProperty);
			return true;
		}

		/// <summary>
		/// Excludes a single value. The value count is passed so that the exclusion bits can be
		/// sized for the property.
		/// </summary>
		public bool DisablePropertyValue(int iIndexOfProperty, int iIndexOfPropertyValue)
		{
			TMDProperty mDProperty = this.GetMDProperty(iIndexOfProperty);
			if (mDProperty == null || mDProperty.MDPropertyValueList == null)
			{
				return false;
			}
			this._Exclusions.ExcludePropertyValue(iIndexOfProperty, iIndexOfPropertyValue, mDProperty.MDPropertyValueList.Length);
			return true;
		}
	}
}
