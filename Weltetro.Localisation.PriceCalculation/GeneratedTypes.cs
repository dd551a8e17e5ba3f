namespace Weltetro.Localisation.PriceCalculation {
[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("svcutil", "3.0.4506.2152")]
[System.Xml.Serialization.XmlType(Namespace = "http://schemas.datacontract.org/2004/07/Weltetro.Localisation.BusinessObjects")]
public enum PriceRange : int
{
    MIN = 0,
    MID = 1,
    MAX = 2,
}
}

namespace Weltetro.Common.Faults
{
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "FDFaultCode", Namespace = "http://schemas.datacontract.org/2004/07/Weltetro.Common.Faults")]
    public enum FDFaultCode : int
    {
        [System.Runtime.Serialization.EnumMember]
        ERROR = 0,
        [System.Runtime.Serialization.EnumMember]
        INCORRECT_PARAMETER = 1,
        [System.Runtime.Serialization.EnumMember]
        RESOURCE = 2,
        [System.Runtime.Serialization.EnumMember]
        DB_SELECT_EMPTY = 3,
        [System.Runtime.Serialization.EnumMember]
        DB_INSERT = 4,
        [System.Runtime.Serialization.EnumMember]
        DB_UPDATE = 5,
        [System.Runtime.Serialization.EnumMember]
        DB_DELETE = 6,
    }
}

namespace Weltetro.Localisation.BusinessObjects
{
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "FDImageType", Namespace = "http://schemas.datacontract.org/2004/07/Weltetro.Localisation.BusinessObjects")]
    public enum FDImageType : int
    {
        [System.Runtime.Serialization.EnumMember]
        none = 0,
        [System.Runtime.Serialization.EnumMember]
        png = 1,
        [System.Runtime.Serialization.EnumMember]
        gif = 2,
        [System.Runtime.Serialization.EnumMember]
        jpg = 3,
        [System.Runtime.Serialization.EnumMember]
        svg = 4,
    }
}
