using System;
using System.Runtime.Serialization;

namespace Weltetro.Common.Faults
{
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
  [DataContract(Name = "FDFaultException", Namespace = "http://schemas.datacontract.org/2004/07/Weltetro.Common.Faults")]
  public class FDFaultException : IExtensibleDataObject
  {
    public ExtensionDataObject ExtensionData { get; set; }

    [DataMember]
    public FDFaultCode ErrorCode { get; set; }

    [DataMember]
    public String Message { get; set; }

    [DataMember]
    public String Details { get; set; }
  }
}
