using System;
using System.Runtime.Serialization;

namespace Weltetro.Localisation.BusinessObjects
{
  /// <summary>
  /// Region
  /// </summary>

  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
  [DataContract(Name = "FDRegion", Namespace = "http://schemas.datacontract.org/2004/07/Weltetro.Localisation.BusinessObjects")]
  public class FDRegion : IExtensibleDataObject
  {
    public ExtensionDataObject ExtensionData { get; set; }

    [DataMember]
    public String Id { get; set; }
    [DataMember]
    public String Caption { get; set; }
    [DataMember]
    public String Type { get; set; }
    [DataMember]
    public FDCountry Country { get; set; }
    [DataMember]
    public FDState State { get; set; }
    [DataMember]
    public FDRegionKind RegionKind { get; set; }
    [DataMember]
    public decimal PurchasingPowerIndex { get; set; }
    [DataMember]
    public decimal HomeRent { get; set; }
    [DataMember]
    public decimal RegionalContributionMargin { get; set; }
  }

  /// <summary>
  /// Country
  /// </summary>

  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
  [DataContract(Name = "FDCountry", Namespace = "http://schemas.datacontract.org/2004/07/Weltetro.Localisation.BusinessObjects")]
  public class FDCountry : IExtensibleDataObject
  {
    public ExtensionDataObject ExtensionData { get; set; }

    [DataMember]
    public String Id { get; set; }
    [DataMember]
    public String Caption { get; set; }
    [DataMember]
    public Boolean IsEU { get; set; }
    [DataMember]
    public decimal Vat { get; set; }
    [DataMember]
    public String Currency { get; set; }
  }

  /// <summary>
  /// RegionKind
  /// </summary>

  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
  [DataContract(Name = "FDRegionKind", Namespace = "http://schemas.datacontract.org/2004/07/Weltetro.Localisation.BusinessObjects")]
  public class FDRegionKind : IExtensibleDataObject
  {
    public ExtensionDataObject ExtensionData { get; set; }

    [DataMember]
    public String Id { get; set; }
    [DataMember]
    public String Caption { get; set; }
    [DataMember]
    public decimal FactorWage { get; set; }
  }

  /// <summary>
  /// State
  /// </summary>

  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
  [DataContract(Name = "FDState", Namespace = "http://schemas.datacontract.org/2004/07/Weltetro.Localisation.BusinessObjects")]
  public class FDState : IExtensibleDataObject
  {
    public ExtensionDataObject ExtensionData { get; set; }

    [DataMember]
    public String Id { get; set; }
    [DataMember]
    public String Caption { get; set; }
    [DataMember]
    public decimal FactorAdditional { get; set; }
    [DataMember]
    public decimal FactorExtra { get; set; }
    [DataMember]
    public FDCountry Country { get; set; }
  }

}
