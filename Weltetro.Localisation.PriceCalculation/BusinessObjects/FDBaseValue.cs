using System;
using System.Runtime.Serialization;

namespace Weltetro.Localisation.BusinessObjects
{
  /// <summary>
  /// Base value
  /// </summary>

  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
  [DataContract(Name = "FDBaseValue", Namespace = "http://schemas.datacontract.org/2004/07/Weltetro.Localisation.BusinessObjects")]
  public class FDBaseValue : IExtensibleDataObject
  {
    public ExtensionDataObject ExtensionData { get; set; }

    [DataMember]
    public string Id { get; set; }
    [DataMember]
    public String Caption { get; set; }
    [DataMember]
    public string Unit { get; set; }
    [DataMember]
    public decimal BaseValue { get; set; }
  }
}
