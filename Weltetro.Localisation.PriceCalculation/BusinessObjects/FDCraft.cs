using System;
using System.Runtime.Serialization;

using Weltetro.Common;

namespace Weltetro.Localisation.BusinessObjects
{
  /// <summary>
  /// Craft
  /// </summary>

  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
  [DataContract(Name = "FDCraft", Namespace = "http://schemas.datacontract.org/2004/07/Weltetro.Localisation.BusinessObjects")]
  public class FDCraft : IExtensibleDataObject
  {
    public ExtensionDataObject ExtensionData { get; set; }

    [DataMember]
    public String Id { get; set; }
    [DataMember]
    public String Caption { get; set; }
    [DataMember]
    public Boolean IsSurcharge { get; set; }
    [DataMember]
    public Decimal ProfitMarginFactor { get; set; }
    [DataMember]
    public Decimal SiteEquipmentFactor { get; set; }
    [DataMember]
    public String Remarks { get; set; }
  }
}
