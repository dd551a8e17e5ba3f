using System;
using System.Runtime.Serialization;


namespace Weltetro.Localisation.BusinessObjects
{
  /// <summary>
  /// Year as a season
  /// </summary>

  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
  [DataContract(Name = "FDCyclicalFactorYear", Namespace = "http://schemas.datacontract.org/2004/07/Weltetro.Localisation.BusinessObjects")]
  public class FDCyclicalFactorYear : IExtensibleDataObject
  {
    public ExtensionDataObject ExtensionData { get; set; }

    [DataMember]
    public int Year { get; set; }
    [DataMember]
    public Decimal ProfitMarginFactor { get; set; }
  }

  /// <summary>
  /// Month as season
  /// </summary>

  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
  [DataContract(Name = "FDCyclicalFactorMonth", Namespace = "http://schemas.datacontract.org/2004/07/Weltetro.Localisation.BusinessObjects")]
  public class FDCyclicalFactorMonth : IExtensibleDataObject
  {
    public ExtensionDataObject ExtensionData { get; set; }

    [DataMember]
    public int Year { get; set; }
    [DataMember]
    public Decimal ProfitMarginFactor { get; set; }
  }

}
