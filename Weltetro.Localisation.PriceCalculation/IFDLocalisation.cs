using System.ServiceModel;
using System.Xml.Serialization;

namespace Weltetro.Localisation.PriceCalculation {
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(ConfigurationName="IFDLocalisation")]
public interface IFDLocalisation
{

    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFDLocalisation/CreateFDCraft", ReplyAction="http://tempuri.org/IFDLocalisation/CreateFDCraftResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Weltetro.Common.Faults.FDFaultException), Action="http://tempuri.org/IFDLocalisation/CreateFDCraftFDFaultExceptionFault", Name="FDFaultException", Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Common.Faults")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    CreateFDCraftResponse CreateFDCraft(CreateFDCraftRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFDLocalisation/DeleteFDCraft", ReplyAction="http://tempuri.org/IFDLocalisation/DeleteFDCraftResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Weltetro.Common.Faults.FDFaultException), Action="http://tempuri.org/IFDLocalisation/DeleteFDCraftFDFaultExceptionFault", Name="FDFaultException", Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Common.Faults")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    DeleteFDCraftResponse DeleteFDCraft(DeleteFDCraftRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFDLocalisation/GetFDLocalisationImage", ReplyAction="http://tempuri.org/IFDLocalisation/GetFDLocalisationImageResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Weltetro.Common.Faults.FDFaultException), Action="http://tempuri.org/IFDLocalisation/GetFDLocalisationImageFDFaultExceptionFault", Name="FDFaultException", Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Common.Faults")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    GetFDLocalisationImageResponse GetFDLocalisationImage(GetFDLocalisationImageRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFDLocalisation/SetFDLocalisationImage", ReplyAction="http://tempuri.org/IFDLocalisation/SetFDLocalisationImageResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Weltetro.Common.Faults.FDFaultException), Action="http://tempuri.org/IFDLocalisation/SetFDLocalisationImageFDFaultExceptionFault", Name="FDFaultException", Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Common.Faults")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    SetFDLocalisationImageResponse SetFDLocalisationImage(SetFDLocalisationImageRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFDLocalisation/CreateFDLocalisationImage", ReplyAction="http://tempuri.org/IFDLocalisation/CreateFDLocalisationImageResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Weltetro.Common.Faults.FDFaultException), Action="http://tempuri.org/IFDLocalisation/CreateFDLocalisationImageFDFaultExceptionFault", Name="FDFaultException", Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Common.Faults")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    CreateFDLocalisationImageResponse CreateFDLocalisationImage(CreateFDLocalisationImageRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFDLocalisation/DeleteFDLocalisationImage", ReplyAction="http://tempuri.org/IFDLocalisation/DeleteFDLocalisationImageResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Weltetro.Common.Faults.FDFaultException), Action="http://tempuri.org/IFDLocalisation/DeleteFDLocalisationImageFDFaultExceptionFault", Name="FDFaultException", Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Common.Faults")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    DeleteFDLocalisationImageResponse DeleteFDLocalisationImage(DeleteFDLocalisationImageRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFDLocalisation/GetFDBaseValue", ReplyAction="http://tempuri.org/IFDLocalisation/GetFDBaseValueResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Weltetro.Common.Faults.FDFaultException), Action="http://tempuri.org/IFDLocalisation/GetFDBaseValueFDFaultExceptionFault", Name="FDFaultException", Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Common.Faults")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    GetFDBaseValueResponse GetFDBaseValue(GetFDBaseValueRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFDLocalisation/SetFDBaseValue", ReplyAction="http://tempuri.org/IFDLocalisation/SetFDBaseValueResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Weltetro.Common.Faults.FDFaultException), Action="http://tempuri.org/IFDLocalisation/SetFDBaseValueFDFaultExceptionFault", Name="FDFaultException", Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Common.Faults")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    SetFDBaseValueResponse SetFDBaseValue(SetFDBaseValueRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFDLocalisation/CreateFDBaseValue", ReplyAction="http://tempuri.org/IFDLocalisation/CreateFDBaseValueResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Weltetro.Common.Faults.FDFaultException), Action="http://tempuri.org/IFDLocalisation/CreateFDBaseValueFDFaultExceptionFault", Name="FDFaultException", Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Common.Faults")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    CreateFDBaseValueResponse CreateFDBaseValue(CreateFDBaseValueRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFDLocalisation/DeleteFDBaseValue", ReplyAction="http://tempuri.org/IFDLocalisation/DeleteFDBaseValueResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Weltetro.Common.Faults.FDFaultException), Action="http://tempuri.org/IFDLocalisation/DeleteFDBaseValueFDFaultExceptionFault", Name="FDFaultException", Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Common.Faults")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    DeleteFDBaseValueResponse DeleteFDBaseValue(DeleteFDBaseValueRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFDLocalisation/GetRegionalFactors", ReplyAction="http://tempuri.org/IFDLocalisation/GetRegionalFactorsResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Weltetro.Common.Faults.FDFaultException), Action="http://tempuri.org/IFDLocalisation/GetRegionalFactorsFDFaultExceptionFault", Name="FDFaultException", Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Common.Faults")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    GetRegionalFactorsResponse GetRegionalFactors(GetRegionalFactorsRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFDLocalisation/GetFDCyclicalFactorYear", ReplyAction="http://tempuri.org/IFDLocalisation/GetFDCyclicalFactorYearResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Weltetro.Common.Faults.FDFaultException), Action="http://tempuri.org/IFDLocalisation/GetFDCyclicalFactorYearFDFaultExceptionFault", Name="FDFaultException", Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Common.Faults")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    GetFDCyclicalFactorYearResponse GetFDCyclicalFactorYear(GetFDCyclicalFactorYearRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFDLocalisation/GetFDCyclicalFactorMonth", ReplyAction="http://tempuri.org/IFDLocalisation/GetFDCyclicalFactorMonthResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Weltetro.Common.Faults.FDFaultException), Action="http://tempuri.org/IFDLocalisation/GetFDCyclicalFactorMonthFDFaultExceptionFault", Name="FDFaultException", Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Common.Faults")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    GetFDCyclicalFactorMonthResponse GetFDCyclicalFactorMonth(GetFDCyclicalFactorMonthRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFDLocalisation/GetTable", ReplyAction="http://tempuri.org/IFDLocalisation/GetTableResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Weltetro.Common.Faults.FDFaultException), Action="http://tempuri.org/IFDLocalisation/GetTableFDFaultExceptionFault", Name="FDFaultException", Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Common.Faults")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    GetTableResponse GetTable(GetTableRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFDLocalisation/GetFDCountry", ReplyAction="http://tempuri.org/IFDLocalisation/GetFDCountryResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Weltetro.Common.Faults.FDFaultException), Action="http://tempuri.org/IFDLocalisation/GetFDCountryFDFaultExceptionFault", Name="FDFaultException", Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Common.Faults")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    GetFDCountryResponse GetFDCountry(GetFDCountryRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFDLocalisation/SetFDCountry", ReplyAction="http://tempuri.org/IFDLocalisation/SetFDCountryResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Weltetro.Common.Faults.FDFaultException), Action="http://tempuri.org/IFDLocalisation/SetFDCountryFDFaultExceptionFault", Name="FDFaultException", Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Common.Faults")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    SetFDCountryResponse SetFDCountry(SetFDCountryRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFDLocalisation/CreateFDCountry", ReplyAction="http://tempuri.org/IFDLocalisation/CreateFDCountryResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Weltetro.Common.Faults.FDFaultException), Action="http://tempuri.org/IFDLocalisation/CreateFDCountryFDFaultExceptionFault", Name="FDFaultException", Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Common.Faults")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    CreateFDCountryResponse CreateFDCountry(CreateFDCountryRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFDLocalisation/DeleteFDCountry", ReplyAction="http://tempuri.org/IFDLocalisation/DeleteFDCountryResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Weltetro.Common.Faults.FDFaultException), Action="http://tempuri.org/IFDLocalisation/DeleteFDCountryFDFaultExceptionFault", Name="FDFaultException", Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Common.Faults")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    DeleteFDCountryResponse DeleteFDCountry(DeleteFDCountryRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFDLocalisation/GetFDCountryList", ReplyAction="http://tempuri.org/IFDLocalisation/GetFDCountryListResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Weltetro.Common.Faults.FDFaultException), Action="http://tempuri.org/IFDLocalisation/GetFDCountryListFDFaultExceptionFault", Name="FDFaultException", Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Common.Faults")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    GetFDCountryListResponse GetFDCountryList(GetFDCountryListRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFDLocalisation/GetFDCountryFDLocalisationImage", ReplyAction="http://tempuri.org/IFDLocalisation/GetFDCountryFDLocalisationImageResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Weltetro.Common.Faults.FDFaultException), Action="http://tempuri.org/IFDLocalisation/GetFDCountryFDLocalisationImageFDFaultExceptionFault", Name="FDFaultException", Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Common.Faults")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    GetFDCountryFDLocalisationImageResponse GetFDCountryFDLocalisationImage(GetFDCountryFDLocalisationImageRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFDLocalisation/AddFDCountryFDLocalisationImage", ReplyAction="http://tempuri.org/IFDLocalisation/AddFDCountryFDLocalisationImageResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Weltetro.Common.Faults.FDFaultException), Action="http://tempuri.org/IFDLocalisation/AddFDCountryFDLocalisationImageFDFaultExceptionFault", Name="FDFaultException", Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Common.Faults")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    AddFDCountryFDLocalisationImageResponse AddFDCountryFDLocalisationImage(AddFDCountryFDLocalisationImageRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFDLocalisation/RemoveFDCountryFDLocalisationImage", ReplyAction="http://tempuri.org/IFDLocalisation/RemoveFDCountryFDLocalisationImageResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Weltetro.Common.Faults.FDFaultException), Action="http://tempuri.org/IFDLocalisation/RemoveFDCountryFDLocalisationImageFDFaultExceptionFault", Name="FDFaultException", Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Common.Faults")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    RemoveFDCountryFDLocalisationImageResponse RemoveFDCountryFDLocalisationImage(RemoveFDCountryFDLocalisationImageRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFDLocalisation/GetFDState", ReplyAction="http://tempuri.org/IFDLocalisation/GetFDStateResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Weltetro.Common.Faults.FDFaultException), Action="http://tempuri.org/IFDLocalisation/GetFDStateFDFaultExceptionFault", Name="FDFaultException", Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Common.Faults")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    GetFDStateResponse GetFDState(GetFDStateRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFDLocalisation/SetFDState", ReplyAction="http://tempuri.org/IFDLocalisation/SetFDStateResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Weltetro.Common.Faults.FDFaultException), Action="http://tempuri.org/IFDLocalisation/SetFDStateFDFaultExceptionFault", Name="FDFaultException", Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Common.Faults")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    SetFDStateResponse SetFDState(SetFDStateRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFDLocalisation/CreateFDState", ReplyAction="http://tempuri.org/IFDLocalisation/CreateFDStateResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Weltetro.Common.Faults.FDFaultException), Action="http://tempuri.org/IFDLocalisation/CreateFDStateFDFaultExceptionFault", Name="FDFaultException", Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Common.Faults")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    CreateFDStateResponse CreateFDState(CreateFDStateRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFDLocalisation/DeleteFDState", ReplyAction="http://tempuri.org/IFDLocalisation/DeleteFDStateResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Weltetro.Common.Faults.FDFaultException), Action="http://tempuri.org/IFDLocalisation/DeleteFDStateFDFaultExceptionFault", Name="FDFaultException", Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Common.Faults")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    DeleteFDStateResponse DeleteFDState(DeleteFDStateRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFDLocalisation/GetFDStatesOfFDCountry", ReplyAction="http://tempuri.org/IFDLocalisation/GetFDStatesOfFDCountryResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Weltetro.Common.Faults.FDFaultException), Action="http://tempuri.org/IFDLocalisation/GetFDStatesOfFDCountryFDFaultExceptionFault", Name="FDFaultException", Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Common.Faults")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    GetFDStatesOfFDCountryResponse GetFDStatesOfFDCountry(GetFDStatesOfFDCountryRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFDLocalisation/GetFDStateFDLocalisationImage", ReplyAction="http://tempuri.org/IFDLocalisation/GetFDStateFDLocalisationImageResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Weltetro.Common.Faults.FDFaultException), Action="http://tempuri.org/IFDLocalisation/GetFDStateFDLocalisationImageFDFaultExceptionFault", Name="FDFaultException", Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Common.Faults")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    GetFDStateFDLocalisationImageResponse GetFDStateFDLocalisationImage(GetFDStateFDLocalisationImageRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFDLocalisation/AddFDStateFDLocalisationImage", ReplyAction="http://tempuri.org/IFDLocalisation/AddFDStateFDLocalisationImageResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Weltetro.Common.Faults.FDFaultException), Action="http://tempuri.org/IFDLocalisation/AddFDStateFDLocalisationImageFDFaultExceptionFault", Name="FDFaultException", Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Common.Faults")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    AddFDStateFDLocalisationImageResponse AddFDStateFDLocalisationImage(AddFDStateFDLocalisationImageRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFDLocalisation/RemoveFDStateFDLocalisationImage", ReplyAction="http://tempuri.org/IFDLocalisation/RemoveFDStateFDLocalisationImageResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Weltetro.Common.Faults.FDFaultException), Action="http://tempuri.org/IFDLocalisation/RemoveFDStateFDLocalisationImageFDFaultExceptionFault", Name="FDFaultException", Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Common.Faults")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    RemoveFDStateFDLocalisationImageResponse RemoveFDStateFDLocalisationImage(RemoveFDStateFDLocalisationImageRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFDLocalisation/GetFDRegion", ReplyAction="http://tempuri.org/IFDLocalisation/GetFDRegionResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Weltetro.Common.Faults.FDFaultException), Action="http://tempuri.org/IFDLocalisation/GetFDRegionFDFaultExceptionFault", Name="FDFaultException", Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Common.Faults")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    GetFDRegionResponse GetFDRegion(GetFDRegionRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFDLocalisation/SetFDRegion", ReplyAction="http://tempuri.org/IFDLocalisation/SetFDRegionResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Weltetro.Common.Faults.FDFaultException), Action="http://tempuri.org/IFDLocalisation/SetFDRegionFDFaultExceptionFault", Name="FDFaultException", Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Common.Faults")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    SetFDRegionResponse SetFDRegion(SetFDRegionRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFDLocalisation/CreateFDRegion", ReplyAction="http://tempuri.org/IFDLocalisation/CreateFDRegionResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Weltetro.Common.Faults.FDFaultException), Action="http://tempuri.org/IFDLocalisation/CreateFDRegionFDFaultExceptionFault", Name="FDFaultException", Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Common.Faults")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    CreateFDRegionResponse CreateFDRegion(CreateFDRegionRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFDLocalisation/DeleteFDRegion", ReplyAction="http://tempuri.org/IFDLocalisation/DeleteFDRegionResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Weltetro.Common.Faults.FDFaultException), Action="http://tempuri.org/IFDLocalisation/DeleteFDRegionFDFaultExceptionFault", Name="FDFaultException", Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Common.Faults")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    DeleteFDRegionResponse DeleteFDRegion(DeleteFDRegionRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFDLocalisation/GetFDRegionsOfFDState", ReplyAction="http://tempuri.org/IFDLocalisation/GetFDRegionsOfFDStateResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Weltetro.Common.Faults.FDFaultException), Action="http://tempuri.org/IFDLocalisation/GetFDRegionsOfFDStateFDFaultExceptionFault", Name="FDFaultException", Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Common.Faults")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    GetFDRegionsOfFDStateResponse GetFDRegionsOfFDState(GetFDRegionsOfFDStateRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFDLocalisation/GetFDRegionFDLocalisationImage", ReplyAction="http://tempuri.org/IFDLocalisation/GetFDRegionFDLocalisationImageResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Weltetro.Common.Faults.FDFaultException), Action="http://tempuri.org/IFDLocalisation/GetFDRegionFDLocalisationImageFDFaultExceptionFault", Name="FDFaultException", Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Common.Faults")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    GetFDRegionFDLocalisationImageResponse GetFDRegionFDLocalisationImage(GetFDRegionFDLocalisationImageRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFDLocalisation/AddFDRegionFDLocalisationImage", ReplyAction="http://tempuri.org/IFDLocalisation/AddFDRegionFDLocalisationImageResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Weltetro.Common.Faults.FDFaultException), Action="http://tempuri.org/IFDLocalisation/AddFDRegionFDLocalisationImageFDFaultExceptionFault", Name="FDFaultException", Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Common.Faults")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    AddFDRegionFDLocalisationImageResponse AddFDRegionFDLocalisationImage(AddFDRegionFDLocalisationImageRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFDLocalisation/RemoveFDRegionFDLocalisationImage", ReplyAction="http://tempuri.org/IFDLocalisation/RemoveFDRegionFDLocalisationImageResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Weltetro.Common.Faults.FDFaultException), Action="http://tempuri.org/IFDLocalisation/RemoveFDRegionFDLocalisationImageFDFaultExceptionFault", Name="FDFaultException", Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Common.Faults")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    RemoveFDRegionFDLocalisationImageResponse RemoveFDRegionFDLocalisationImage(RemoveFDRegionFDLocalisationImageRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFDLocalisation/GetAverageHomeRent", ReplyAction="http://tempuri.org/IFDLocalisation/GetAverageHomeRentResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Weltetro.Common.Faults.FDFaultException), Action="http://tempuri.org/IFDLocalisation/GetAverageHomeRentFDFaultExceptionFault", Name="FDFaultException", Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Common.Faults")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    GetAverageHomeRentResponse GetAverageHomeRent(GetAverageHomeRentRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFDLocalisation/GetFDStateGenericFDRegion", ReplyAction="http://tempuri.org/IFDLocalisation/GetFDStateGenericFDRegionResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Weltetro.Common.Faults.FDFaultException), Action="http://tempuri.org/IFDLocalisation/GetFDStateGenericFDRegionFDFaultExceptionFault", Name="FDFaultException", Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Common.Faults")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    GetFDStateGenericFDRegionResponse GetFDStateGenericFDRegion(GetFDStateGenericFDRegionRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFDLocalisation/GetFDCountryGenericFDRegion", ReplyAction="http://tempuri.org/IFDLocalisation/GetFDCountryGenericFDRegionResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Weltetro.Common.Faults.FDFaultException), Action="http://tempuri.org/IFDLocalisation/GetFDCountryGenericFDRegionFDFaultExceptionFault", Name="FDFaultException", Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Common.Faults")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    GetFDCountryGenericFDRegionResponse GetFDCountryGenericFDRegion(GetFDCountryGenericFDRegionRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFDLocalisation/GetFDRegionList", ReplyAction="http://tempuri.org/IFDLocalisation/GetFDRegionListResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Weltetro.Common.Faults.FDFaultException), Action="http://tempuri.org/IFDLocalisation/GetFDRegionListFDFaultExceptionFault", Name="FDFaultException", Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Common.Faults")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    GetFDRegionListResponse GetFDRegionList(GetFDRegionListRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFDLocalisation/GetFDLanguage", ReplyAction="http://tempuri.org/IFDLocalisation/GetFDLanguageResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Weltetro.Common.Faults.FDFaultException), Action="http://tempuri.org/IFDLocalisation/GetFDLanguageFDFaultExceptionFault", Name="FDFaultException", Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Common.Faults")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    GetFDLanguageResponse GetFDLanguage(GetFDLanguageRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFDLocalisation/GetFDLanguageList", ReplyAction="http://tempuri.org/IFDLocalisation/GetFDLanguageListResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Weltetro.Common.Faults.FDFaultException), Action="http://tempuri.org/IFDLocalisation/GetFDLanguageListFDFaultExceptionFault", Name="FDFaultException", Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Common.Faults")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    GetFDLanguageListResponse GetFDLanguageList(GetFDLanguageListRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFDLocalisation/GetFDWage", ReplyAction="http://tempuri.org/IFDLocalisation/GetFDWageResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Weltetro.Common.Faults.FDFaultException), Action="http://tempuri.org/IFDLocalisation/GetFDWageFDFaultExceptionFault", Name="FDFaultException", Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Common.Faults")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    GetFDWageResponse GetFDWage(GetFDWageRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFDLocalisation/SetFDWage", ReplyAction="http://tempuri.org/IFDLocalisation/SetFDWageResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Weltetro.Common.Faults.FDFaultException), Action="http://tempuri.org/IFDLocalisation/SetFDWageFDFaultExceptionFault", Name="FDFaultException", Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Common.Faults")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    SetFDWageResponse SetFDWage(SetFDWageRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFDLocalisation/CreateFDWage", ReplyAction="http://tempuri.org/IFDLocalisation/CreateFDWageResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Weltetro.Common.Faults.FDFaultException), Action="http://tempuri.org/IFDLocalisation/CreateFDWageFDFaultExceptionFault", Name="FDFaultException", Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Common.Faults")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    CreateFDWageResponse CreateFDWage(CreateFDWageRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFDLocalisation/DeleteFDWage", ReplyAction="http://tempuri.org/IFDLocalisation/DeleteFDWageResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Weltetro.Common.Faults.FDFaultException), Action="http://tempuri.org/IFDLocalisation/DeleteFDWageFDFaultExceptionFault", Name="FDFaultException", Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Common.Faults")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    DeleteFDWageResponse DeleteFDWage(DeleteFDWageRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFDLocalisation/GetFDCraft", ReplyAction="http://tempuri.org/IFDLocalisation/GetFDCraftResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Weltetro.Common.Faults.FDFaultException), Action="http://tempuri.org/IFDLocalisation/GetFDCraftFDFaultExceptionFault", Name="FDFaultException", Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Common.Faults")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    GetFDCraftResponse GetFDCraft(GetFDCraftRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFDLocalisation/SetFDCraft", ReplyAction="http://tempuri.org/IFDLocalisation/SetFDCraftResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Weltetro.Common.Faults.FDFaultException), Action="http://tempuri.org/IFDLocalisation/SetFDCraftFDFaultExceptionFault", Name="FDFaultException", Namespace="http://schemas.datacontract.org/2004/07/Weltetro.Common.Faults")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    SetFDCraftResponse SetFDCraft(SetFDCraftRequest request);
}
}
