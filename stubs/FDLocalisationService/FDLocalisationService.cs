// Stand-in for the FDLocalisation/FDDiagnostic WCF service (not in the repo): serves GetTable from a typed DataSet XML
// file, answers IsAlive/CheckResources, and faults every operation nothing in the code calls.
using System;
using System.Data;
using System.IO;
using System.ServiceModel;
using Weltetro.Common.Faults;
using Weltetro.Localisation.PriceCalculation;

[ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, IncludeExceptionDetailInFaults = true)]
public class FDLocalisationService : IFDLocalisation, IFDDiagnostic
{
    private readonly string _dataFile;
    private readonly DataSet _data = new DataSet();

    public FDLocalisationService(string pDataFile)
    {
        _dataFile = pDataFile;
        _data.ReadXml(pDataFile, XmlReadMode.ReadSchema);
    }

    public GetTableResponse GetTable(GetTableRequest request)
    {
        DataTable table = request.pTableName == null ? null : _data.Tables[request.pTableName];
        if (table == null)
            throw Fault(FDFaultCode.DB_SELECT_EMPTY, "Table '" + request.pTableName + "' not found.");
        return new GetTableResponse(table.Copy());
    }

    public bool IsAlive() { return true; }

    public bool CheckResources() { return File.Exists(_dataFile) && _data.Tables.Count > 0; }

    private static FaultException<FDFaultException> Fault(FDFaultCode pCode, string pMessage)
    {
        return new FaultException<FDFaultException>(new FDFaultException { ErrorCode = pCode, Message = pMessage }, pMessage);
    }

    private static FaultException<FDFaultException> NotServed(string pOperation)
    {
        return Fault(FDFaultCode.ERROR, "Operation '" + pOperation + "' is not served by the stand-in.");
    }

    public CreateFDCraftResponse CreateFDCraft(CreateFDCraftRequest request) { throw NotServed("CreateFDCraft"); }
    public DeleteFDCraftResponse DeleteFDCraft(DeleteFDCraftRequest request) { throw NotServed("DeleteFDCraft"); }
    public GetFDLocalisationImageResponse GetFDLocalisationImage(GetFDLocalisationImageRequest request) { throw NotServed("GetFDLocalisationImage"); }
    public SetFDLocalisationImageResponse SetFDLocalisationImage(SetFDLocalisationImageRequest request) { throw NotServed("SetFDLocalisationImage"); }
    public CreateFDLocalisationImageResponse CreateFDLocalisationImage(CreateFDLocalisationImageRequest request) { throw NotServed("CreateFDLocalisationImage"); }
    public DeleteFDLocalisationImageResponse DeleteFDLocalisationImage(DeleteFDLocalisationImageRequest request) { throw NotServed("DeleteFDLocalisationImage"); }
    public GetFDBaseValueResponse GetFDBaseValue(GetFDBaseValueRequest request) { throw NotServed("GetFDBaseValue"); }
    public SetFDBaseValueResponse SetFDBaseValue(SetFDBaseValueRequest request) { throw NotServed("SetFDBaseValue"); }
    public CreateFDBaseValueResponse CreateFDBaseValue(CreateFDBaseValueRequest request) { throw NotServed("CreateFDBaseValue"); }
    public DeleteFDBaseValueResponse DeleteFDBaseValue(DeleteFDBaseValueRequest request) { throw NotServed("DeleteFDBaseValue"); }
    public GetRegionalFactorsResponse GetRegionalFactors(GetRegionalFactorsRequest request) { throw NotServed("GetRegionalFactors"); }
    public GetFDCyclicalFactorYearResponse GetFDCyclicalFactorYear(GetFDCyclicalFactorYearRequest request) { throw NotServed("GetFDCyclicalFactorYear"); }
    public GetFDCyclicalFactorMonthResponse GetFDCyclicalFactorMonth(GetFDCyclicalFactorMonthRequest request) { throw NotServed("GetFDCyclicalFactorMonth"); }
    public GetFDCountryResponse GetFDCountry(GetFDCountryRequest request) { throw NotServed("GetFDCountry"); }
    public SetFDCountryResponse SetFDCountry(SetFDCountryRequest request) { throw NotServed("SetFDCountry"); }
    public CreateFDCountryResponse CreateFDCountry(CreateFDCountryRequest request) { throw NotServed("CreateFDCountry"); }
    public DeleteFDCountryResponse DeleteFDCountry(DeleteFDCountryRequest request) { throw NotServed("DeleteFDCountry"); }
    public GetFDCountryListResponse GetFDCountryList(GetFDCountryListRequest request) { throw NotServed("GetFDCountryList"); }
    public GetFDCountryFDLocalisationImageResponse GetFDCountryFDLocalisationImage(GetFDCountryFDLocalisationImageRequest request) { throw NotServed("GetFDCountryFDLocalisationImage"); }
    public AddFDCountryFDLocalisationImageResponse AddFDCountryFDLocalisationImage(AddFDCountryFDLocalisationImageRequest request) { throw NotServed("AddFDCountryFDLocalisationImage"); }
    public RemoveFDCountryFDLocalisationImageResponse RemoveFDCountryFDLocalisationImage(RemoveFDCountryFDLocalisationImageRequest request) { throw NotServed("RemoveFDCountryFDLocalisationImage"); }
    public GetFDStateResponse GetFDState(GetFDStateRequest request) { throw NotServed("GetFDState"); }
    public SetFDStateResponse SetFDState(SetFDStateRequest request) { throw NotServed("SetFDState"); }
    public CreateFDStateResponse CreateFDState(CreateFDStateRequest request) { throw NotServed("CreateFDState"); }
    public DeleteFDStateResponse DeleteFDState(DeleteFDStateRequest request) { throw NotServed("DeleteFDState"); }
    public GetFDStatesOfFDCountryResponse GetFDStatesOfFDCountry(GetFDStatesOfFDCountryRequest request) { throw NotServed("GetFDStatesOfFDCountry"); }
    public GetFDStateFDLocalisationImageResponse GetFDStateFDLocalisationImage(GetFDStateFDLocalisationImageRequest request) { throw NotServed("GetFDStateFDLocalisationImage"); }
    public AddFDStateFDLocalisationImageResponse AddFDStateFDLocalisationImage(AddFDStateFDLocalisationImageRequest request) { throw NotServed("AddFDStateFDLocalisationImage"); }
    public RemoveFDStateFDLocalisationImageResponse RemoveFDStateFDLocalisationImage(RemoveFDStateFDLocalisationImageRequest request) { throw NotServed("RemoveFDStateFDLocalisationImage"); }
    public GetFDRegionResponse GetFDRegion(GetFDRegionRequest request) { throw NotServed("GetFDRegion"); }
    public SetFDRegionResponse SetFDRegion(SetFDRegionRequest request) { throw NotServed("SetFDRegion"); }
    public CreateFDRegionResponse CreateFDRegion(CreateFDRegionRequest request) { throw NotServed("CreateFDRegion"); }
    public DeleteFDRegionResponse DeleteFDRegion(DeleteFDRegionRequest request) { throw NotServed("DeleteFDRegion"); }
    public GetFDRegionsOfFDStateResponse GetFDRegionsOfFDState(GetFDRegionsOfFDStateRequest request) { throw NotServed("GetFDRegionsOfFDState"); }
    public GetFDRegionFDLocalisationImageResponse GetFDRegionFDLocalisationImage(GetFDRegionFDLocalisationImageRequest request) { throw NotServed("GetFDRegionFDLocalisationImage"); }
    public AddFDRegionFDLocalisationImageResponse AddFDRegionFDLocalisationImage(AddFDRegionFDLocalisationImageRequest request) { throw NotServed("AddFDRegionFDLocalisationImage"); }
    public RemoveFDRegionFDLocalisationImageResponse RemoveFDRegionFDLocalisationImage(RemoveFDRegionFDLocalisationImageRequest request) { throw NotServed("RemoveFDRegionFDLocalisationImage"); }
    public GetAverageHomeRentResponse GetAverageHomeRent(GetAverageHomeRentRequest request) { throw NotServed("GetAverageHomeRent"); }
    public GetFDStateGenericFDRegionResponse GetFDStateGenericFDRegion(GetFDStateGenericFDRegionRequest request) { throw NotServed("GetFDStateGenericFDRegion"); }
    public GetFDCountryGenericFDRegionResponse GetFDCountryGenericFDRegion(GetFDCountryGenericFDRegionRequest request) { throw NotServed("GetFDCountryGenericFDRegion"); }
    public GetFDRegionListResponse GetFDRegionList(GetFDRegionListRequest request) { throw NotServed("GetFDRegionList"); }
    public GetFDLanguageResponse GetFDLanguage(GetFDLanguageRequest request) { throw NotServed("GetFDLanguage"); }
    public GetFDLanguageListResponse GetFDLanguageList(GetFDLanguageListRequest request) { throw NotServed("GetFDLanguageList"); }
    public GetFDWageResponse GetFDWage(GetFDWageRequest request) { throw NotServed("GetFDWage"); }
    public SetFDWageResponse SetFDWage(SetFDWageRequest request) { throw NotServed("SetFDWage"); }
    public CreateFDWageResponse CreateFDWage(CreateFDWageRequest request) { throw NotServed("CreateFDWage"); }
    public DeleteFDWageResponse DeleteFDWage(DeleteFDWageRequest request) { throw NotServed("DeleteFDWage"); }
    public GetFDCraftResponse GetFDCraft(GetFDCraftRequest request) { throw NotServed("GetFDCraft"); }
    public SetFDCraftResponse SetFDCraft(SetFDCraftRequest request) { throw NotServed("SetFDCraft"); }
}
