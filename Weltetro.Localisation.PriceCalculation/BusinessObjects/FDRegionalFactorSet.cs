using System;
using System.Runtime.Serialization;

namespace Weltetro.Localisation.BusinessObjects
{
  /// <summary>
  /// RegionalFactor
  /// </summary>

  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
  [DataContract(Name = "FDRegionalFactorSet", Namespace = "http://schemas.datacontract.org/2004/07/Weltetro.Localisation.BusinessObjects")]
  public class FDRegionalFactorSet : IExtensibleDataObject
  {
    public ExtensionDataObject ExtensionData { get; set; }

    [DataMember]
    public FDCraft FDCraft  { get; set; }
    [DataMember]
    public FDRegion FDRegion { get; set; }
    [DataMember]
    public Decimal Wage { get; set; }
    [DataMember]
    public Decimal FactorWage { get; set; }
    [DataMember]
    public Decimal FactorAdditional { get; set; }
    [DataMember]
    public Decimal FactorExtra { get; set; }
    [DataMember]
    public Decimal PurchasingPowerIndex { get; set; }
    [DataMember]
    public Decimal HomeRent { get; set; }
    [DataMember]
    public Decimal RegionalContributionMargin { get; set; }
  }
}
