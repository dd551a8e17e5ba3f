using System;
using System.Runtime.Serialization;

namespace Weltetro.Localisation.BusinessObjects
{
	/// <summary>
	/// Image
	/// </summary>

	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
	[DataContract(Name = "FDLocalisationImage", Namespace = "http://schemas.datacontract.org/2004/07/Weltetro.Localisation.BusinessObjects")]
	public class FDLocalisationImage : IExtensibleDataObject
	{
    public ExtensionDataObject ExtensionData { get; set; }

    [DataMember]
    public string Id { get; set; }
    [DataMember]
    public int Level { get; set; }
    [DataMember]
    public Byte[] File { get; set; }
    [DataMember]
    public string FileName  { get; set; }
    [DataMember]
    public FDImageType FileType { get; set; }
	}
}
