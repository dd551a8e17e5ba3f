namespace Weltetro.Localisation.PriceCalculation {

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetFDBaseValue", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class GetFDBaseValueRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public string pFDBaseValueId;
    
    public GetFDBaseValueRequest() {
    }
    
    public GetFDBaseValueRequest(string pFDBaseValueId) {
        this.pFDBaseValueId = pFDBaseValueId;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetFDBaseValueResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class GetFDBaseValueResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public Weltetro.Localisation.PriceCalculation.FDBaseValue GetFDBaseValueResult;
    
    public GetFDBaseValueResponse() {
    }
    
    public GetFDBaseValueResponse(Weltetro.Localisation.PriceCalculation.FDBaseValue GetFDBaseValueResult) {
        this.GetFDBaseValueResult = GetFDBaseValueResult;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="SetFDBaseValue", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class SetFDBaseValueRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public Weltetro.Localisation.PriceCalculation.FDBaseValue pFDBaseValue;
    
    public SetFDBaseValueRequest() {
    }
    
    public SetFDBaseValueRequest(Weltetro.Localisation.PriceCalculation.FDBaseValue pFDBaseValue) {
        this.pFDBaseValue = pFDBaseValue;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="SetFDBaseValueResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class SetFDBaseValueResponse {
    
    public SetFDBaseValueResponse() {
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="CreateFDBaseValue", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class CreateFDBaseValueRequest {
    
    public CreateFDBaseValueRequest() {
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="CreateFDBaseValueResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class CreateFDBaseValueResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public Weltetro.Localisation.PriceCalculation.FDBaseValue CreateFDBaseValueResult;
    
    public CreateFDBaseValueResponse() {
    }
    
    public CreateFDBaseValueResponse(Weltetro.Localisation.PriceCalculation.FDBaseValue CreateFDBaseValueResult) {
        this.CreateFDBaseValueResult = CreateFDBaseValueResult;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="DeleteFDBaseValue", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class DeleteFDBaseValueRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public Weltetro.Localisation.PriceCalculation.FDBaseValue pFDBaseValue;
    
    public DeleteFDBaseValueRequest() {
    }
    
    public DeleteFDBaseValueRequest(Weltetro.Localisation.PriceCalculation.FDBaseValue pFDBaseValue) {
        this.pFDBaseValue = pFDBaseValue;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="DeleteFDBaseValueResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class DeleteFDBaseValueResponse {
    
    public DeleteFDBaseValueResponse() {
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetRegionalFactors", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class GetRegionalFactorsRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public Weltetro.Localisation.PriceCalculation.FDRegion pFDRegion;
    
    public GetRegionalFactorsRequest() {
    }
    
    public GetRegionalFactorsRequest(Weltetro.Localisation.PriceCalculation.FDRegion pFDRegion) {
        this.pFDRegion = pFDRegion;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetRegionalFactorsResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class GetRegionalFactorsResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
    [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Localisation.BusinessObjects")]
    public Weltetro.Localisation.PriceCalculation.FDRegionalFactorSet[] GetRegionalFactorsResult;
    
    public GetRegionalFactorsResponse() {
    }
    
    public GetRegionalFactorsResponse(Weltetro.Localisation.PriceCalculation.FDRegionalFactorSet[] GetRegionalFactorsResult) {
        this.GetRegionalFactorsResult = GetRegionalFactorsResult;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetFDCyclicalFactorYear", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class GetFDCyclicalFactorYearRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    public int pYear;
    
    public GetFDCyclicalFactorYearRequest() {
    }
    
    public GetFDCyclicalFactorYearRequest(int pYear) {
        this.pYear = pYear;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetFDCyclicalFactorYearResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class GetFDCyclicalFactorYearResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public Weltetro.Localisation.PriceCalculation.FDCyclicalFactorYear GetFDCyclicalFactorYearResult;
    
    public GetFDCyclicalFactorYearResponse() {
    }
    
    public GetFDCyclicalFactorYearResponse(Weltetro.Localisation.PriceCalculation.FDCyclicalFactorYear GetFDCyclicalFactorYearResult) {
        this.GetFDCyclicalFactorYearResult = GetFDCyclicalFactorYearResult;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetFDCyclicalFactorMonth", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class GetFDCyclicalFactorMonthRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    public int pMonth;
    
    public GetFDCyclicalFactorMonthRequest() {
    }
    
    public GetFDCyclicalFactorMonthRequest(int pMonth) {
        this.pMonth = pMonth;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetFDCyclicalFactorMonthResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class GetFDCyclicalFactorMonthResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public Weltetro.Localisation.PriceCalculation.FDCyclicalFactorMonth GetFDCyclicalFactorMonthResult;
    
    public GetFDCyclicalFactorMonthResponse() {
    }
    
    public GetFDCyclicalFactorMonthResponse(Weltetro.Localisation.PriceCalculation.FDCyclicalFactorMonth GetFDCyclicalFactorMonthResult) {
        this.GetFDCyclicalFactorMonthResult = GetFDCyclicalFactorMonthResult;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetTable", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class GetTableRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public string pTableName;
    
    public GetTableRequest() {
    }
    
    public GetTableRequest(string pTableName) {
        this.pTableName = pTableName;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetTableResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class GetTableResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public System.Data.DataTable GetTableResult;
    
    public GetTableResponse() {
    }
    
    public GetTableResponse(System.Data.DataTable GetTableResult) {
        this.GetTableResult = GetTableResult;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetFDCountry", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class GetFDCountryRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public string pFDCountryId;
    
    public GetFDCountryRequest() {
    }
    
    public GetFDCountryRequest(string pFDCountryId) {
        this.pFDCountryId = pFDCountryId;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetFDCountryResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class GetFDCountryResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public Weltetro.Localisation.PriceCalculation.FDCountry GetFDCountryResult;
    
    public GetFDCountryResponse() {
    }
    
    public GetFDCountryResponse(Weltetro.Localisation.PriceCalculation.FDCountry GetFDCountryResult) {
        this.GetFDCountryResult = GetFDCountryResult;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="SetFDCountry", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class SetFDCountryRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public Weltetro.Localisation.PriceCalculation.FDCountry pFDCountry;
    
    public SetFDCountryRequest() {
    }
    
    public SetFDCountryRequest(Weltetro.Localisation.PriceCalculation.FDCountry pFDCountry) {
        this.pFDCountry = pFDCountry;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="SetFDCountryResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class SetFDCountryResponse {
    
    public SetFDCountryResponse() {
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="CreateFDCountry", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class CreateFDCountryRequest {
    
    public CreateFDCountryRequest() {
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="CreateFDCountryResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class CreateFDCountryResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public Weltetro.Localisation.PriceCalculation.FDCountry CreateFDCountryResult;
    
    public CreateFDCountryResponse() {
    }
    
    public CreateFDCountryResponse(Weltetro.Localisation.PriceCalculation.FDCountry CreateFDCountryResult) {
        this.CreateFDCountryResult = CreateFDCountryResult;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="DeleteFDCountry", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class DeleteFDCountryRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public Weltetro.Localisation.PriceCalculation.FDCountry pFDCountry;
    
    public DeleteFDCountryRequest() {
    }
    
    public DeleteFDCountryRequest(Weltetro.Localisation.PriceCalculation.FDCountry pFDCountry) {
        this.pFDCountry = pFDCountry;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="DeleteFDCountryResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class DeleteFDCountryResponse {
    
    public DeleteFDCountryResponse() {
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetFDCountryList", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class GetFDCountryListRequest {
    
    public GetFDCountryListRequest() {
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetFDCountryListResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class GetFDCountryListResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
    [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Localisation.BusinessObjects")]
    public Weltetro.Localisation.PriceCalculation.FDCountry[] GetFDCountryListResult;
    
    public GetFDCountryListResponse() {
    }
    
    public GetFDCountryListResponse(Weltetro.Localisation.PriceCalculation.FDCountry[] GetFDCountryListResult) {
        this.GetFDCountryListResult = GetFDCountryListResult;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetFDCountryFDLocalisationImage", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class GetFDCountryFDLocalisationImageRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public Weltetro.Localisation.PriceCalculation.FDCountry pFDCountry;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
    public int pLevel;
    
    public GetFDCountryFDLocalisationImageRequest() {
    }
    
    public GetFDCountryFDLocalisationImageRequest(Weltetro.Localisation.PriceCalculation.FDCountry pFDCountry, int pLevel) {
        this.pFDCountry = pFDCountry;
        this.pLevel = pLevel;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetFDCountryFDLocalisationImageResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class GetFDCountryFDLocalisationImageResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public Weltetro.Localisation.PriceCalculation.FDLocalisationImage GetFDCountryFDLocalisationImageResult;
    
    public GetFDCountryFDLocalisationImageResponse() {
    }
    
    public GetFDCountryFDLocalisationImageResponse(Weltetro.Localisation.PriceCalculation.FDLocalisationImage GetFDCountryFDLocalisationImageResult) {
        this.GetFDCountryFDLocalisationImageResult = GetFDCountryFDLocalisationImageResult;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="AddFDCountryFDLocalisationImage", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class AddFDCountryFDLocalisationImageRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public Weltetro.Localisation.PriceCalculation.FDCountry pFDCountry;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public Weltetro.Localisation.PriceCalculation.FDLocalisationImage pFDLocalisationImage;
    
    public AddFDCountryFDLocalisationImageRequest() {
    }
    
    public AddFDCountryFDLocalisationImageRequest(Weltetro.Localisation.PriceCalculation.FDCountry pFDCountry, Weltetro.Localisation.PriceCalculation.FDLocalisationImage pFDLocalisationImage) {
        this.pFDCountry = pFDCountry;
        this.pFDLocalisationImage = pFDLocalisationImage;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="AddFDCountryFDLocalisationImageResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class AddFDCountryFDLocalisationImageResponse {
    
    public AddFDCountryFDLocalisationImageResponse() {
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="RemoveFDCountryFDLocalisationImage", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class RemoveFDCountryFDLocalisationImageRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public Weltetro.Localisation.PriceCalculation.FDCountry pFDCountry;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public Weltetro.Localisation.PriceCalculation.FDLocalisationImage pFDLocalisationImage;
    
    public RemoveFDCountryFDLocalisationImageRequest() {
    }
    
    public RemoveFDCountryFDLocalisationImageRequest(Weltetro.Localisation.PriceCalculation.FDCountry pFDCountry, Weltetro.Localisation.PriceCalculation.FDLocalisationImage pFDLocalisationImage) {
        this.pFDCountry = pFDCountry;
        this.pFDLocalisationImage = pFDLocalisationImage;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="RemoveFDCountryFDLocalisationImageResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class RemoveFDCountryFDLocalisationImageResponse {
    
    public RemoveFDCountryFDLocalisationImageResponse() {
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetFDState", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class GetFDStateRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public string pFDStateId;
    
    public GetFDStateRequest() {
    }
    
    public GetFDStateRequest(string pFDStateId) {
        this.pFDStateId = pFDStateId;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetFDStateResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class GetFDStateResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public Weltetro.Localisation.PriceCalculation.FDState GetFDStateResult;
    
    public GetFDStateResponse() {
    }
    
    public GetFDStateResponse(Weltetro.Localisation.PriceCalculation.FDState GetFDStateResult) {
        this.GetFDStateResult = GetFDStateResult;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="SetFDState", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class SetFDStateRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public Weltetro.Localisation.PriceCalculation.FDState pFDState;
    
    public SetFDStateRequest() {
    }
    
    public SetFDStateRequest(Weltetro.Localisation.PriceCalculation.FDState pFDState) {
        this.pFDState = pFDState;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="SetFDStateResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class SetFDStateResponse {
    
    public SetFDStateResponse() {
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="CreateFDState", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class CreateFDStateRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public Weltetro.Localisation.PriceCalculation.FDCountry pFDCountry;
    
    public CreateFDStateRequest() {
    }
    
    public CreateFDStateRequest(Weltetro.Localisation.PriceCalculation.FDCountry pFDCountry) {
        this.pFDCountry = pFDCountry;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="CreateFDStateResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class CreateFDStateResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public Weltetro.Localisation.PriceCalculation.FDState CreateFDStateResult;
    
    public CreateFDStateResponse() {
    }
    
    public CreateFDStateResponse(Weltetro.Localisation.PriceCalculation.FDState CreateFDStateResult) {
        this.CreateFDStateResult = CreateFDStateResult;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="DeleteFDState", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class DeleteFDStateRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public Weltetro.Localisation.PriceCalculation.FDState pFDState;
    
    public DeleteFDStateRequest() {
    }
    
    public DeleteFDStateRequest(Weltetro.Localisation.PriceCalculation.FDState pFDState) {
        this.pFDState = pFDState;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="DeleteFDStateResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class DeleteFDStateResponse {
    
    public DeleteFDStateResponse() {
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetFDStatesOfFDCountry", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class GetFDStatesOfFDCountryRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public Weltetro.Localisation.PriceCalculation.FDCountry pFDCountry;
    
    public GetFDStatesOfFDCountryRequest() {
    }
    
    public GetFDStatesOfFDCountryRequest(Weltetro.Localisation.PriceCalculation.FDCountry pFDCountry) {
        this.pFDCountry = pFDCountry;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetFDStatesOfFDCountryResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class GetFDStatesOfFDCountryResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
    [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Localisation.BusinessObjects")]
    public Weltetro.Localisation.PriceCalculation.FDState[] GetFDStatesOfFDCountryResult;
    
    public GetFDStatesOfFDCountryResponse() {
    }
    
    public GetFDStatesOfFDCountryResponse(Weltetro.Localisation.PriceCalculation.FDState[] GetFDStatesOfFDCountryResult) {
        this.GetFDStatesOfFDCountryResult = GetFDStatesOfFDCountryResult;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetFDStateFDLocalisationImage", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class GetFDStateFDLocalisationImageRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public Weltetro.Localisation.PriceCalculation.FDState pFDState;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
    public int pLevel;
    
    public GetFDStateFDLocalisationImageRequest() {
    }
    
    public GetFDStateFDLocalisationImageRequest(Weltetro.Localisation.PriceCalculation.FDState pFDState, int pLevel) {
        this.pFDState = pFDState;
        this.pLevel = pLevel;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetFDStateFDLocalisationImageResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class GetFDStateFDLocalisationImageResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public Weltetro.Localisation.PriceCalculation.FDLocalisationImage GetFDStateFDLocalisationImageResult;
    
    public GetFDStateFDLocalisationImageResponse() {
    }
    
    public GetFDStateFDLocalisationImageResponse(Weltetro.Localisation.PriceCalculation.FDLocalisationImage GetFDStateFDLocalisationImageResult) {
        this.GetFDStateFDLocalisationImageResult = GetFDStateFDLocalisationImageResult;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="AddFDStateFDLocalisationImage", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class AddFDStateFDLocalisationImageRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public Weltetro.Localisation.PriceCalculation.FDState pFDState;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public Weltetro.Localisation.PriceCalculation.FDLocalisationImage pFDLocalisationImage;
    
    public AddFDStateFDLocalisationImageRequest() {
    }
    
    public AddFDStateFDLocalisationImageRequest(Weltetro.Localisation.PriceCalculation.FDState pFDState, Weltetro.Localisation.PriceCalculation.FDLocalisationImage pFDLocalisationImage) {
        this.pFDState = pFDState;
        this.pFDLocalisationImage = pFDLocalisationImage;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="AddFDStateFDLocalisationImageResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class AddFDStateFDLocalisationImageResponse {
    
    public AddFDStateFDLocalisationImageResponse() {
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="RemoveFDStateFDLocalisationImage", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class RemoveFDStateFDLocalisationImageRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public Weltetro.Localisation.PriceCalculation.FDState pFDState;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public Weltetro.Localisation.PriceCalculation.FDLocalisationImage pFDLocalisationImage;
    
    public RemoveFDStateFDLocalisationImageRequest() {
    }
    
    public RemoveFDStateFDLocalisationImageRequest(Weltetro.Localisation.PriceCalculation.FDState pFDState, Weltetro.Localisation.PriceCalculation.FDLocalisationImage pFDLocalisationImage) {
        this.pFDState = pFDState;
        this.pFDLocalisationImage = pFDLocalisationImage;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="RemoveFDStateFDLocalisationImageResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class RemoveFDStateFDLocalisationImageResponse {
    
    public RemoveFDStateFDLocalisationImageResponse() {
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetFDRegion", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class GetFDRegionRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public string pFDRegionId;
    
    public GetFDRegionRequest() {
    }
    
    public GetFDRegionRequest(string pFDRegionId) {
        this.pFDRegionId = pFDRegionId;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetFDRegionResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class GetFDRegionResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public Weltetro.Localisation.PriceCalculation.FDRegion GetFDRegionResult;
    
    public GetFDRegionResponse() {
    }
    
    public GetFDRegionResponse(Weltetro.Localisation.PriceCalculation.FDRegion GetFDRegionResult) {
        this.GetFDRegionResult = GetFDRegionResult;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="SetFDRegion", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class SetFDRegionRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public Weltetro.Localisation.PriceCalculation.FDRegion pFDRegion;
    
    public SetFDRegionRequest() {
    }
    
    public SetFDRegionRequest(Weltetro.Localisation.PriceCalculation.FDRegion pFDRegion) {
        this.pFDRegion = pFDRegion;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="SetFDRegionResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class SetFDRegionResponse {
    
    public SetFDRegionResponse() {
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="CreateFDRegion", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class CreateFDRegionRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public Weltetro.Localisation.PriceCalculation.FDCountry pFDCountry;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public Weltetro.Localisation.PriceCalculation.FDState pFDState;
    
    public CreateFDRegionRequest() {
    }
    
    public CreateFDRegionRequest(Weltetro.Localisation.PriceCalculation.FDCountry pFDCountry, Weltetro.Localisation.PriceCalculation.FDState pFDState) {
        this.pFDCountry = pFDCountry;
        this.pFDState = pFDState;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="CreateFDRegionResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class CreateFDRegionResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public Weltetro.Localisation.PriceCalculation.FDRegion CreateFDRegionResult;
    
    public CreateFDRegionResponse() {
    }
    
    public CreateFDRegionResponse(Weltetro.Localisation.PriceCalculation.FDRegion CreateFDRegionResult) {
        this.CreateFDRegionResult = CreateFDRegionResult;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="DeleteFDRegion", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class DeleteFDRegionRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public Weltetro.Localisation.PriceCalculation.FDRegion pFDRegion;
    
    public DeleteFDRegionRequest() {
    }
    
    public DeleteFDRegionRequest(Weltetro.Localisation.PriceCalculation.FDRegion pFDRegion) {
        this.pFDRegion = pFDRegion;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="DeleteFDRegionResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class DeleteFDRegionResponse {
    
    public DeleteFDRegionResponse() {
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetFDRegionsOfFDState", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class GetFDRegionsOfFDStateRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public Weltetro.Localisation.PriceCalculation.FDState pFDState;
    
    public GetFDRegionsOfFDStateRequest() {
    }
    
    public GetFDRegionsOfFDStateRequest(Weltetro.Localisation.PriceCalculation.FDState pFDState) {
        this.pFDState = pFDState;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetFDRegionsOfFDStateResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class GetFDRegionsOfFDStateResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
    [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Localisation.BusinessObjects")]
    public Weltetro.Localisation.PriceCalculation.FDRegion[] GetFDRegionsOfFDStateResult;
    
    public GetFDRegionsOfFDStateResponse() {
    }
    
    public GetFDRegionsOfFDStateResponse(Weltetro.Localisation.PriceCalculation.FDRegion[] GetFDRegionsOfFDStateResult) {
        this.GetFDRegionsOfFDStateResult = GetFDRegionsOfFDStateResult;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetFDRegionFDLocalisationImage", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class GetFDRegionFDLocalisationImageRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public Weltetro.Localisation.PriceCalculation.FDRegion pFDRegion;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
    public int pLevel;
    
    public GetFDRegionFDLocalisationImageRequest() {
    }
    
    public GetFDRegionFDLocalisationImageRequest(Weltetro.Localisation.PriceCalculation.FDRegion pFDRegion, int pLevel) {
        this.pFDRegion = pFDRegion;
        this.pLevel = pLevel;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetFDRegionFDLocalisationImageResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class GetFDRegionFDLocalisationImageResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public Weltetro.Localisation.PriceCalculation.FDLocalisationImage GetFDRegionFDLocalisationImageResult;
    
    public GetFDRegionFDLocalisationImageResponse() {
    }
    
    public GetFDRegionFDLocalisationImageResponse(Weltetro.Localisation.PriceCalculation.FDLocalisationImage GetFDRegionFDLocalisationImageResult) {
        this.GetFDRegionFDLocalisationImageResult = GetFDRegionFDLocalisationImageResult;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="AddFDRegionFDLocalisationImage", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class AddFDRegionFDLocalisationImageRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public Weltetro.Localisation.PriceCalculation.FDRegion pFDRegion;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public Weltetro.Localisation.PriceCalculation.FDLocalisationImage pFDLocalisationImage;
    
    public AddFDRegionFDLocalisationImageRequest() {
    }
    
    public AddFDRegionFDLocalisationImageRequest(Weltetro.Localisation.PriceCalculation.FDRegion pFDRegion, Weltetro.Localisation.PriceCalculation.FDLocalisationImage pFDLocalisationImage) {
        this.pFDRegion = pFDRegion;
        this.pFDLocalisationImage = pFDLocalisationImage;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="AddFDRegionFDLocalisationImageResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class AddFDRegionFDLocalisationImageResponse {
    
    public AddFDRegionFDLocalisationImageResponse() {
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="RemoveFDRegionFDLocalisationImage", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class RemoveFDRegionFDLocalisationImageRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public Weltetro.Localisation.PriceCalculation.FDRegion pFDRegion;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public Weltetro.Localisation.PriceCalculation.FDLocalisationImage pFDLocalisationImage;
    
    public RemoveFDRegionFDLocalisationImageRequest() {
    }
    
    public RemoveFDRegionFDLocalisationImageRequest(Weltetro.Localisation.PriceCalculation.FDRegion pFDRegion, Weltetro.Localisation.PriceCalculation.FDLocalisationImage pFDLocalisationImage) {
        this.pFDRegion = pFDRegion;
        this.pFDLocalisationImage = pFDLocalisationImage;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="RemoveFDRegionFDLocalisationImageResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class RemoveFDRegionFDLocalisationImageResponse {
    
    public RemoveFDRegionFDLocalisationImageResponse() {
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetAverageHomeRent", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class GetAverageHomeRentRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public Weltetro.Localisation.PriceCalculation.FDCountry pFDCountry;
    
    public GetAverageHomeRentRequest() {
    }
    
    public GetAverageHomeRentRequest(Weltetro.Localisation.PriceCalculation.FDCountry pFDCountry) {
        this.pFDCountry = pFDCountry;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetAverageHomeRentResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class GetAverageHomeRentResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    public decimal GetAverageHomeRentResult;
    
    public GetAverageHomeRentResponse() {
    }
    
    public GetAverageHomeRentResponse(decimal GetAverageHomeRentResult) {
        this.GetAverageHomeRentResult = GetAverageHomeRentResult;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetFDStateGenericFDRegion", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class GetFDStateGenericFDRegionRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public Weltetro.Localisation.PriceCalculation.FDState pFDState;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
    public Weltetro.Localisation.PriceCalculation.PriceRange pPriceRange;
    
    public GetFDStateGenericFDRegionRequest() {
    }
    
    public GetFDStateGenericFDRegionRequest(Weltetro.Localisation.PriceCalculation.FDState pFDState, Weltetro.Localisation.PriceCalculation.PriceRange pPriceRange) {
        this.pFDState = pFDState;
        this.pPriceRange = pPriceRange;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetFDStateGenericFDRegionResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class GetFDStateGenericFDRegionResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public Weltetro.Localisation.PriceCalculation.FDRegion GetFDStateGenericFDRegionResult;
    
    public GetFDStateGenericFDRegionResponse() {
    }
    
    public GetFDStateGenericFDRegionResponse(Weltetro.Localisation.PriceCalculation.FDRegion GetFDStateGenericFDRegionResult) {
        this.GetFDStateGenericFDRegionResult = GetFDStateGenericFDRegionResult;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetFDCountryGenericFDRegion", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class GetFDCountryGenericFDRegionRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public Weltetro.Localisation.PriceCalculation.FDCountry pFDCountry;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
    public Weltetro.Localisation.PriceCalculation.PriceRange pPriceRange;
    
    public GetFDCountryGenericFDRegionRequest() {
    }
    
    public GetFDCountryGenericFDRegionRequest(Weltetro.Localisation.PriceCalculation.FDCountry pFDCountry, Weltetro.Localisation.PriceCalculation.PriceRange pPriceRange) {
        this.pFDCountry = pFDCountry;
        this.pPriceRange = pPriceRange;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetFDCountryGenericFDRegionResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class GetFDCountryGenericFDRegionResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public Weltetro.Localisation.PriceCalculation.FDRegion GetFDCountryGenericFDRegionResult;
    
    public GetFDCountryGenericFDRegionResponse() {
    }
    
    public GetFDCountryGenericFDRegionResponse(Weltetro.Localisation.PriceCalculation.FDRegion GetFDCountryGenericFDRegionResult) {
        this.GetFDCountryGenericFDRegionResult = GetFDCountryGenericFDRegionResult;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetFDRegionList", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class GetFDRegionListRequest {
    
    public GetFDRegionListRequest() {
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetFDRegionListResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class GetFDRegionListResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
    [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Localisation.BusinessObjects")]
    public Weltetro.Localisation.PriceCalculation.FDRegion[] GetFDRegionListResult;
    
    public GetFDRegionListResponse() {
    }
    
    public GetFDRegionListResponse(Weltetro.Localisation.PriceCalculation.FDRegion[] GetFDRegionListResult) {
        this.GetFDRegionListResult = GetFDRegionListResult;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetFDLanguage", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class GetFDLanguageRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public string pFDLanguageId;
    
    public GetFDLanguageRequest() {
    }
    
    public GetFDLanguageRequest(string pFDLanguageId) {
        this.pFDLanguageId = pFDLanguageId;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetFDLanguageResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class GetFDLanguageResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public Weltetro.Localisation.PriceCalculation.FDLanguage GetFDLanguageResult;
    
    public GetFDLanguageResponse() {
    }
    
    public GetFDLanguageResponse(Weltetro.Localisation.PriceCalculation.FDLanguage GetFDLanguageResult) {
        this.GetFDLanguageResult = GetFDLanguageResult;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetFDLanguageList", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class GetFDLanguageListRequest {
    
    public GetFDLanguageListRequest() {
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetFDLanguageListResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class GetFDLanguageListResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
    [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Localisation.BusinessObjects")]
    public Weltetro.Localisation.PriceCalculation.FDLanguage[] GetFDLanguageListResult;
    
    public GetFDLanguageListResponse() {
    }
    
    public GetFDLanguageListResponse(Weltetro.Localisation.PriceCalculation.FDLanguage[] GetFDLanguageListResult) {
        this.GetFDLanguageListResult = GetFDLanguageListResult;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetFDWage", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class GetFDWageRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public Weltetro.Localisation.PriceCalculation.FDState pFDState;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public Weltetro.Localisation.PriceCalculation.FDCraft pFDCraft;
    
    public GetFDWageRequest() {
    }
    
    public GetFDWageRequest(Weltetro.Localisation.PriceCalculation.FDState pFDState, Weltetro.Localisation.PriceCalculation.FDCraft pFDCraft) {
        this.pFDState = pFDState;
        this.pFDCraft = pFDCraft;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetFDWageResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class GetFDWageResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public Weltetro.Localisation.PriceCalculation.FDWage GetFDWageResult;
    
    public GetFDWageResponse() {
    }
    
    public GetFDWageResponse(Weltetro.Localisation.PriceCalculation.FDWage GetFDWageResult) {
        this.GetFDWageResult = GetFDWageResult;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="SetFDWage", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class SetFDWageRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public Weltetro.Localisation.PriceCalculation.FDWage pFDWage;
    
    public SetFDWageRequest() {
    }
    
    public SetFDWageRequest(Weltetro.Localisation.PriceCalculation.FDWage pFDWage) {
        this.pFDWage = pFDWage;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="SetFDWageResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class SetFDWageResponse {
    
    public SetFDWageResponse() {
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="CreateFDWage", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class CreateFDWageRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public Weltetro.Localisation.PriceCalculation.FDState pFDState;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public Weltetro.Localisation.PriceCalculation.FDCraft pFDCraft;
    
    public CreateFDWageRequest() {
    }
    
    public CreateFDWageRequest(Weltetro.Localisation.PriceCalculation.FDState pFDState, Weltetro.Localisation.PriceCalculation.FDCraft pFDCraft) {
        this.pFDState = pFDState;
        this.pFDCraft = pFDCraft;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="CreateFDWageResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class CreateFDWageResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public Weltetro.Localisation.PriceCalculation.FDWage CreateFDWageResult;
    
    public CreateFDWageResponse() {
    }
    
    public CreateFDWageResponse(Weltetro.Localisation.PriceCalculation.FDWage CreateFDWageResult) {
        this.CreateFDWageResult = CreateFDWageResult;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="DeleteFDWage", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class DeleteFDWageRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public Weltetro.Localisation.PriceCalculation.FDWage pFDWage;
    
    public DeleteFDWageRequest() {
    }
    
    public DeleteFDWageRequest(Weltetro.Localisation.PriceCalculation.FDWage pFDWage) {
        this.pFDWage = pFDWage;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="DeleteFDWageResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class DeleteFDWageResponse {
    
    public DeleteFDWageResponse() {
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetFDCraft", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class GetFDCraftRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public string pFDCraftId;
    
    public GetFDCraftRequest() {
    }
    
    public GetFDCraftRequest(string pFDCraftId) {
        this.pFDCraftId = pFDCraftId;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetFDCraftResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class GetFDCraftResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public Weltetro.Localisation.PriceCalculation.FDCraft GetFDCraftResult;
    
    public GetFDCraftResponse() {
    }
    
    public GetFDCraftResponse(Weltetro.Localisation.PriceCalculation.FDCraft GetFDCraftResult) {
        this.GetFDCraftResult = GetFDCraftResult;
    }
}

}
