namespace Weltetro.Localisation.PriceCalculation {
    using System;
    
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Localisation.BusinessObj" +
        "ects")]
    public class FDCraft {
        
        private string CaptionField;
        
        private string IdField;
        
        private bool IsSurchargeField;
        
        private bool IsSurchargeFieldSpecified;
        
        private decimal ProfitMarginFactorField;
        
        private bool ProfitMarginFactorFieldSpecified;
        
        private string RemarksField;
        
        private decimal SiteEquipmentFactorField;
        
        private bool SiteEquipmentFactorFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string Caption {
            get {
                return this.CaptionField;
            }
            set {
                this.CaptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string Id {
            get {
                return this.IdField;
            }
            set {
                this.IdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool IsSurcharge {
            get {
                return this.IsSurchargeField;
            }
            set {
                this.IsSurchargeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsSurchargeSpecified {
            get {
                return this.IsSurchargeFieldSpecified;
            }
            set {
                this.IsSurchargeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public decimal ProfitMarginFactor {
            get {
                return this.ProfitMarginFactorField;
            }
            set {
                this.ProfitMarginFactorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ProfitMarginFactorSpecified {
            get {
                return this.ProfitMarginFactorFieldSpecified;
            }
            set {
                this.ProfitMarginFactorFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string Remarks {
            get {
                return this.RemarksField;
            }
            set {
                this.RemarksField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public decimal SiteEquipmentFactor {
            get {
                return this.SiteEquipmentFactorField;
            }
            set {
                this.SiteEquipmentFactorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SiteEquipmentFactorSpecified {
            get {
                return this.SiteEquipmentFactorFieldSpecified;
            }
            set {
                this.SiteEquipmentFactorFieldSpecified = value;
            }
        }
        
        public FDCraft() {
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Localisation.BusinessObj" +
        "ects")]
    public class FDWage {
        
        private Weltetro.Localisation.PriceCalculation.FDCraft FDCraftField;
        
        private Weltetro.Localisation.PriceCalculation.FDState FDStateField;
        
        private decimal WageField;
        
        private bool WageFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public Weltetro.Localisation.PriceCalculation.FDCraft FDCraft {
            get {
                return this.FDCraftField;
            }
            set {
                this.FDCraftField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public Weltetro.Localisation.PriceCalculation.FDState FDState {
            get {
                return this.FDStateField;
            }
            set {
                this.FDStateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public decimal Wage {
            get {
                return this.WageField;
            }
            set {
                this.WageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WageSpecified {
            get {
                return this.WageFieldSpecified;
            }
            set {
                this.WageFieldSpecified = value;
            }
        }
        
        public FDWage() {
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Localisation.BusinessObj" +
        "ects")]
    public class FDState {
        
        private string CaptionField;
        
        private Weltetro.Localisation.PriceCalculation.FDCountry CountryField;
        
        private decimal FactorAdditionalField;
        
        private bool FactorAdditionalFieldSpecified;
        
        private decimal FactorExtraField;
        
        private bool FactorExtraFieldSpecified;
        
        private string IdField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string Caption {
            get {
                return this.CaptionField;
            }
            set {
                this.CaptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public Weltetro.Localisation.PriceCalculation.FDCountry Country {
            get {
                return this.CountryField;
            }
            set {
                this.CountryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public decimal FactorAdditional {
            get {
                return this.FactorAdditionalField;
            }
            set {
                this.FactorAdditionalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FactorAdditionalSpecified {
            get {
                return this.FactorAdditionalFieldSpecified;
            }
            set {
                this.FactorAdditionalFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public decimal FactorExtra {
            get {
                return this.FactorExtraField;
            }
            set {
                this.FactorExtraField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FactorExtraSpecified {
            get {
                return this.FactorExtraFieldSpecified;
            }
            set {
                this.FactorExtraFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string Id {
            get {
                return this.IdField;
            }
            set {
                this.IdField = value;
            }
        }
        
        public FDState() {
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Localisation.BusinessObj" +
        "ects")]
    public class FDCountry {
        
        private string CaptionField;
        
        private string CurrencyField;
        
        private string IdField;
        
        private bool IsEUField;
        
        private bool IsEUFieldSpecified;
        
        private decimal VatField;
        
        private bool VatFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string Caption {
            get {
                return this.CaptionField;
            }
            set {
                this.CaptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string Currency {
            get {
                return this.CurrencyField;
            }
            set {
                this.CurrencyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string Id {
            get {
                return this.IdField;
            }
            set {
                this.IdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool IsEU {
            get {
                return this.IsEUField;
            }
            set {
                this.IsEUField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsEUSpecified {
            get {
                return this.IsEUFieldSpecified;
            }
            set {
                this.IsEUFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public decimal Vat {
            get {
                return this.VatField;
            }
            set {
                this.VatField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VatSpecified {
            get {
                return this.VatFieldSpecified;
            }
            set {
                this.VatFieldSpecified = value;
            }
        }
        
        public FDCountry() {
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Localisation.BusinessObj" +
        "ects")]
    public class FDLanguage {
        
        private string CaptionField;
        
        private string IdField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string Caption {
            get {
                return this.CaptionField;
            }
            set {
                this.CaptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string Id {
            get {
                return this.IdField;
            }
            set {
                this.IdField = value;
            }
        }
        
        public FDLanguage() {
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Localisati" +
        "on.BusinessObjects")]
    public class FDCyclicalFactorMonth {
        
        private decimal ProfitMarginFactorField;
        
        private bool ProfitMarginFactorFieldSpecified;
        
        private int YearField;
        
        private bool YearFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public decimal ProfitMarginFactor {
            get {
                return this.ProfitMarginFactorField;
            }
            set {
                this.ProfitMarginFactorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ProfitMarginFactorSpecified {
            get {
                return this.ProfitMarginFactorFieldSpecified;
            }
            set {
                this.ProfitMarginFactorFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int Year {
            get {
                return this.YearField;
            }
            set {
                this.YearField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool YearSpecified {
            get {
                return this.YearFieldSpecified;
            }
            set {
                this.YearFieldSpecified = value;
            }
        }
        
        public FDCyclicalFactorMonth() {
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Localisatio" +
        "n.BusinessObjects")]
    public class FDCyclicalFactorYear {
        
        private decimal ProfitMarginFactorField;
        
        private bool ProfitMarginFactorFieldSpecified;
        
        private int YearField;
        
        private bool YearFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public decimal ProfitMarginFactor {
            get {
                return this.ProfitMarginFactorField;
            }
            set {
                this.ProfitMarginFactorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ProfitMarginFactorSpecified {
            get {
                return this.ProfitMarginFactorFieldSpecified;
            }
            set {
                this.ProfitMarginFactorFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int Year {
            get {
                return this.YearField;
            }
            set {
                this.YearField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool YearSpecified {
            get {
                return this.YearFieldSpecified;
            }
            set {
                this.YearFieldSpecified = value;
            }
        }
        
        public FDCyclicalFactorYear() {
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Localisati" +
        "on.BusinessObjects")]
    public class FDRegionalFactorSet {
        
        private Weltetro.Localisation.PriceCalculation.FDCraft FDCraftField;
        
        private Weltetro.Localisation.PriceCalculation.FDRegion FDRegionField;
        
        private decimal FactorAdditionalField;
        
        private bool FactorAdditionalFieldSpecified;
        
        private decimal FactorExtraField;
        
        private bool FactorExtraFieldSpecified;
        
        private decimal FactorWageField;
        
        private bool FactorWageFieldSpecified;
        
        private decimal HomeRentField;
        
        private bool HomeRentFieldSpecified;
        
        private decimal PurchasingPowerIndexField;
        
        private bool PurchasingPowerIndexFieldSpecified;
        
        private decimal RegionalContributionMarginField;
        
        private bool RegionalContributionMarginFieldSpecified;
        
        private decimal WageField;
        
        private bool WageFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public Weltetro.Localisation.PriceCalculation.FDCraft FDCraft {
            get {
                return this.FDCraftField;
            }
            set {
                this.FDCraftField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public Weltetro.Localisation.PriceCalculation.FDRegion FDRegion {
            get {
                return this.FDRegionField;
            }
            set {
                this.FDRegionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public decimal FactorAdditional {
            get {
                return this.FactorAdditionalField;
            }
            set {
                this.FactorAdditionalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FactorAdditionalSpecified {
            get {
                return this.FactorAdditionalFieldSpecified;
            }
            set {
                this.FactorAdditionalFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public decimal FactorExtra {
            get {
                return this.FactorExtraField;
            }
            set {
                this.FactorExtraField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FactorExtraSpecified {
            get {
                return this.FactorExtraFieldSpecified;
            }
            set {
                this.FactorExtraFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public decimal FactorWage {
            get {
                return this.FactorWageField;
            }
            set {
                this.FactorWageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FactorWageSpecified {
            get {
                return this.FactorWageFieldSpecified;
            }
            set {
                this.FactorWageFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public decimal HomeRent {
            get {
                return this.HomeRentField;
            }
            set {
                this.HomeRentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HomeRentSpecified {
            get {
                return this.HomeRentFieldSpecified;
            }
            set {
                this.HomeRentFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public decimal PurchasingPowerIndex {
            get {
                return this.PurchasingPowerIndexField;
            }
            set {
                this.PurchasingPowerIndexField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PurchasingPowerIndexSpecified {
            get {
                return this.PurchasingPowerIndexFieldSpecified;
            }
            set {
                this.PurchasingPowerIndexFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public decimal RegionalContributionMargin {
            get {
                return this.RegionalContributionMarginField;
            }
            set {
                this.RegionalContributionMarginField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RegionalContributionMarginSpecified {
            get {
                return this.RegionalContributionMarginFieldSpecified;
            }
            set {
                this.RegionalContributionMarginFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public decimal Wage {
            get {
                return this.WageField;
            }
            set {
                this.WageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WageSpecified {
            get {
                return this.WageFieldSpecified;
            }
            set {
                this.WageFieldSpecified = value;
            }
        }
        
        public FDRegionalFactorSet() {
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Localisation.Busine" +
        "ssObjects")]
    public class FDRegion {
        
        private string CaptionField;
        
        private Weltetro.Localisation.PriceCalculation.FDCountry CountryField;
        
        private decimal HomeRentField;
        
        private bool HomeRentFieldSpecified;
        
        private string IdField;
        
        private decimal PurchasingPowerIndexField;
        
        private bool PurchasingPowerIndexFieldSpecified;
        
        private Weltetro.Localisation.PriceCalculation.FDRegionKind RegionKindField;

        private decimal RegionalContributionMarginField;
        
        private bool RegionalContributionMarginFieldSpecified;
        
        private Weltetro.Localisation.PriceCalculation.FDState StateField;
        
        private string TypeField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string Caption {
            get {
                return this.CaptionField;
            }
            set {
                this.CaptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public Weltetro.Localisation.PriceCalculation.FDCountry Country {
            get {
                return this.CountryField;
            }
            set {
                this.CountryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public decimal HomeRent {
            get {
                return this.HomeRentField;
            }
            set {
                this.HomeRentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HomeRentSpecified {
            get {
                return this.HomeRentFieldSpecified;
            }
            set {
                this.HomeRentFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string Id {
            get {
                return this.IdField;
            }
            set {
                this.IdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public decimal PurchasingPowerIndex {
            get {
                return this.PurchasingPowerIndexField;
            }
            set {
                this.PurchasingPowerIndexField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PurchasingPowerIndexSpecified {
            get {
                return this.PurchasingPowerIndexFieldSpecified;
            }
            set {
                this.PurchasingPowerIndexFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public Weltetro.Localisation.PriceCalculation.FDRegionKind RegionKind {
            get {
                return this.RegionKindField;
            }
            set {
                this.RegionKindField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public decimal RegionalContributionMargin {
            get {
                return this.RegionalContributionMarginField;
            }
            set {
                this.RegionalContributionMarginField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RegionalContributionMarginSpecified {
            get {
                return this.RegionalContributionMarginFieldSpecified;
            }
            set {
                this.RegionalContributionMarginFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public Weltetro.Localisation.PriceCalculation.FDState State {
            get {
                return this.StateField;
            }
            set {
                this.StateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public string Type {
            get {
                return this.TypeField;
            }
            set {
                this.TypeField = value;
            }
        }
        
        public FDRegion() {
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Localisation.Bus" +
        "inessObjects")]
    public class FDRegionKind {
        
        private string CaptionField;
        
        private decimal FactorWageField;
        
        private bool FactorWageFieldSpecified;
        
        private string IdField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string Caption {
            get {
                return this.CaptionField;
            }
            set {
                this.CaptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public decimal FactorWage {
            get {
                return this.FactorWageField;
            }
            set {
                this.FactorWageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FactorWageSpecified {
            get {
                return this.FactorWageFieldSpecified;
            }
            set {
                this.FactorWageFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string Id {
            get {
                return this.IdField;
            }
            set {
                this.IdField = value;
            }
        }
        
        public FDRegionKind() {
        }
    }
}
namespace Weltetro.Localisation.PriceCalculation {
    using System;
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Localisation.Busine" +
        "ssObjects")]
    public class FDBaseValue {
        
        private decimal BaseValueField;
        
        private bool BaseValueFieldSpecified;
        
        private string CaptionField;
        
        private string IdField;
        
        private string UnitField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public decimal BaseValue {
            get {
                return this.BaseValueField;
            }
            set {
                this.BaseValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BaseValueSpecified {
            get {
                return this.BaseValueFieldSpecified;
            }
            set {
                this.BaseValueFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string Caption {
            get {
                return this.CaptionField;
            }
            set {
                this.CaptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string Id {
            get {
                return this.IdField;
            }
            set {
                this.IdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string Unit {
            get {
                return this.UnitField;
            }
            set {
                this.UnitField = value;
            }
        }
        
        public FDBaseValue() {
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Localisati" +
        "on.BusinessObjects")]
    public class FDLocalisationImage {
        
        private byte[] FileField;
        
        private string FileNameField;
        
        private Weltetro.Localisation.BusinessObjects.FDImageType FileTypeField;

        private bool FileTypeFieldSpecified;

        private string IdField;
        
        private int LevelField;
        
        private bool LevelFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true, Order=0)]
        public byte[] File {
            get {
                return this.FileField;
            }
            set {
                this.FileField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string FileName {
            get {
                return this.FileNameField;
            }
            set {
                this.FileNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public Weltetro.Localisation.BusinessObjects.FDImageType FileType {
            get {
                return this.FileTypeField;
            }
            set {
                this.FileTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FileTypeSpecified {
            get {
                return this.FileTypeFieldSpecified;
            }
            set {
                this.FileTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string Id {
            get {
                return this.IdField;
            }
            set {
                this.IdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int Level {
            get {
                return this.LevelField;
            }
            set {
                this.LevelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LevelSpecified {
            get {
                return this.LevelFieldSpecified;
            }
            set {
                this.LevelFieldSpecified = value;
            }
        }
        
        public FDLocalisationImage() {
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ServiceModel.MessageContractAttribute(WrapperName="CreateFDCraft", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class CreateFDCraftRequest {
        
        public CreateFDCraftRequest() {
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ServiceModel.MessageContractAttribute(WrapperName="CreateFDCraftResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class CreateFDCraftResponse {
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Weltetro.Localisation.PriceCalculation.FDCraft CreateFDCraftResult;
        
        public CreateFDCraftResponse() {
        }
        
        public CreateFDCraftResponse(Weltetro.Localisation.PriceCalculation.FDCraft CreateFDCraftResult) {
            this.CreateFDCraftResult = CreateFDCraftResult;
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ServiceModel.MessageContractAttribute(WrapperName="DeleteFDCraft", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class DeleteFDCraftRequest {
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public FDCraft pFDCraft;
        public DeleteFDCraftRequest() {
        }
        
        public DeleteFDCraftRequest(Weltetro.Localisation.PriceCalculation.FDCraft pFDCraft) {
            this.pFDCraft = pFDCraft;
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ServiceModel.MessageContractAttribute(WrapperName="DeleteFDCraftResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class DeleteFDCraftResponse {
        
        public DeleteFDCraftResponse() {
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ServiceModel.MessageContractAttribute(WrapperName="GetFDLocalisationImage", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetFDLocalisationImageRequest {
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pFDLocalisationImageId;
        
        public GetFDLocalisationImageRequest() {
        }
        
        public GetFDLocalisationImageRequest(string pFDLocalisationImageId) {
            this.pFDLocalisationImageId = pFDLocalisationImageId;
        }
    }


    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ServiceModel.MessageContractAttribute(WrapperName="GetFDLocalisationImageResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetFDLocalisationImageResponse {
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Weltetro.Localisation.PriceCalculation.FDLocalisationImage GetFDLocalisationImageResult;
        
        public GetFDLocalisationImageResponse() {
        }
        
        public GetFDLocalisationImageResponse(Weltetro.Localisation.PriceCalculation.FDLocalisationImage GetFDLocalisationImageResult) {
            this.GetFDLocalisationImageResult = GetFDLocalisationImageResult;
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ServiceModel.MessageContractAttribute(WrapperName="SetFDLocalisationImage", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class SetFDLocalisationImageRequest {
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Weltetro.Localisation.PriceCalculation.FDLocalisationImage pFDLocalisationImage;
        
        public SetFDLocalisationImageRequest() {
        }
        
        public SetFDLocalisationImageRequest(Weltetro.Localisation.PriceCalculation.FDLocalisationImage pFDLocalisationImage) {
            this.pFDLocalisationImage = pFDLocalisationImage;
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ServiceModel.MessageContractAttribute(WrapperName="SetFDLocalisationImageResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class SetFDLocalisationImageResponse {
        
        public SetFDLocalisationImageResponse() {
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ServiceModel.MessageContractAttribute(WrapperName="CreateFDLocalisationImage", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class CreateFDLocalisationImageRequest {
        
        public CreateFDLocalisationImageRequest() {
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ServiceModel.MessageContractAttribute(WrapperName="CreateFDLocalisationImageResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class CreateFDLocalisationImageResponse {
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Weltetro.Localisation.PriceCalculation.FDLocalisationImage CreateFDLocalisationImageResult;
        
        public CreateFDLocalisationImageResponse() {
        }
        
        public CreateFDLocalisationImageResponse(Weltetro.Localisation.PriceCalculation.FDLocalisationImage CreateFDLocalisationImageResult) {
            this.CreateFDLocalisationImageResult = CreateFDLocalisationImageResult;
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ServiceModel.MessageContractAttribute(WrapperName="DeleteFDLocalisationImage", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class DeleteFDLocalisationImageRequest {
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public FDLocalisationImage pFDLocalisationImage;
        public DeleteFDLocalisationImageRequest() {
        }
        
    public DeleteFDLocalisationImageRequest(Weltetro.Localisation.PriceCalculation.FDLocalisationImage pFDLocalisationImage) {
            this.pFDLocalisationImage = pFDLocalisationImage;
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ServiceModel.MessageContractAttribute(WrapperName="DeleteFDLocalisationImageResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class DeleteFDLocalisationImageResponse {
        
        public DeleteFDLocalisationImageResponse() {
        }
    }
}
