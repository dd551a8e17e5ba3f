namespace Weltetro.Localisation.PriceCalculation {

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="SetFDCraft", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class SetFDCraftRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public Weltetro.Localisation.PriceCalculation.FDCraft pFDCraft;
    
    public SetFDCraftRequest() {
    }
    
    public SetFDCraftRequest(Weltetro.Localisation.PriceCalculation.FDCraft pFDCraft) {
        this.pFDCraft = pFDCraft;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="SetFDCraftResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class SetFDCraftResponse {
    
    public SetFDCraftResponse() {
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
public class FDLocalisationClient : System.ServiceModel.ClientBase<Weltetro.Localisation.PriceCalculation.IFDLocalisation>, Weltetro.Localisation.PriceCalculation.IFDLocalisation {

    public FDLocalisationClient() {
    }

    public FDLocalisationClient(string endpointConfigurationName) : 
            base(endpointConfigurationName) {
    }

    public FDLocalisationClient(string endpointConfigurationName, string remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }

    public FDLocalisationClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }

    public FDLocalisationClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(binding, remoteAddress) {
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    Weltetro.Localisation.PriceCalculation.CreateFDCraftResponse Weltetro.Localisation.PriceCalculation.IFDLocalisation.CreateFDCraft(Weltetro.Localisation.PriceCalculation.CreateFDCraftRequest request) {
        return base.Channel.CreateFDCraft(request);
    }
    
    public Weltetro.Localisation.PriceCalculation.FDCraft CreateFDCraft() {
        Weltetro.Localisation.PriceCalculation.CreateFDCraftRequest inValue = new Weltetro.Localisation.PriceCalculation.CreateFDCraftRequest();
        Weltetro.Localisation.PriceCalculation.CreateFDCraftResponse retVal = ((Weltetro.Localisation.PriceCalculation.IFDLocalisation)(this)).CreateFDCraft(inValue);
        return retVal.CreateFDCraftResult;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    Weltetro.Localisation.PriceCalculation.DeleteFDCraftResponse Weltetro.Localisation.PriceCalculation.IFDLocalisation.DeleteFDCraft(Weltetro.Localisation.PriceCalculation.DeleteFDCraftRequest request) {
        return base.Channel.DeleteFDCraft(request);
    }
    
    public void DeleteFDCraft(Weltetro.Localisation.PriceCalculation.FDCraft pFDCraft) {
        Weltetro.Localisation.PriceCalculation.DeleteFDCraftRequest inValue = new Weltetro.Localisation.PriceCalculation.DeleteFDCraftRequest();
        inValue.pFDCraft = pFDCraft;
        Weltetro.Localisation.PriceCalculation.DeleteFDCraftResponse retVal = ((Weltetro.Localisation.PriceCalculation.IFDLocalisation)(this)).DeleteFDCraft(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    Weltetro.Localisation.PriceCalculation.GetFDLocalisationImageResponse Weltetro.Localisation.PriceCalculation.IFDLocalisation.GetFDLocalisationImage(Weltetro.Localisation.PriceCalculation.GetFDLocalisationImageRequest request) {
        return base.Channel.GetFDLocalisationImage(request);
    }
    
    public Weltetro.Localisation.PriceCalculation.FDLocalisationImage GetFDLocalisationImage(string pFDLocalisationImageId) {
        Weltetro.Localisation.PriceCalculation.GetFDLocalisationImageRequest inValue = new Weltetro.Localisation.PriceCalculation.GetFDLocalisationImageRequest();
        inValue.pFDLocalisationImageId = pFDLocalisationImageId;
        Weltetro.Localisation.PriceCalculation.GetFDLocalisationImageResponse retVal = ((Weltetro.Localisation.PriceCalculation.IFDLocalisation)(this)).GetFDLocalisationImage(inValue);
        return retVal.GetFDLocalisationImageResult;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    Weltetro.Localisation.PriceCalculation.SetFDLocalisationImageResponse Weltetro.Localisation.PriceCalculation.IFDLocalisation.SetFDLocalisationImage(Weltetro.Localisation.PriceCalculation.SetFDLocalisationImageRequest request) {
        return base.Channel.SetFDLocalisationImage(request);
    }
    
    public void SetFDLocalisationImage(Weltetro.Localisation.PriceCalculation.FDLocalisationImage pFDLocalisationImage) {
        Weltetro.Localisation.PriceCalculation.SetFDLocalisationImageRequest inValue = new Weltetro.Localisation.PriceCalculation.SetFDLocalisationImageRequest();
        inValue.pFDLocalisationImage = pFDLocalisationImage;
        Weltetro.Localisation.PriceCalculation.SetFDLocalisationImageResponse retVal = ((Weltetro.Localisation.PriceCalculation.IFDLocalisation)(this)).SetFDLocalisationImage(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    Weltetro.Localisation.PriceCalculation.CreateFDLocalisationImageResponse Weltetro.Localisation.PriceCalculation.IFDLocalisation.CreateFDLocalisationImage(Weltetro.Localisation.PriceCalculation.CreateFDLocalisationImageRequest request) {
        return base.Channel.CreateFDLocalisationImage(request);
    }
    
    public Weltetro.Localisation.PriceCalculation.FDLocalisationImage CreateFDLocalisationImage() {
        Weltetro.Localisation.PriceCalculation.CreateFDLocalisationImageRequest inValue = new Weltetro.Localisation.PriceCalculation.CreateFDLocalisationImageRequest();
        Weltetro.Localisation.PriceCalculation.CreateFDLocalisationImageResponse retVal = ((Weltetro.Localisation.PriceCalculation.IFDLocalisation)(this)).CreateFDLocalisationImage(inValue);
        return retVal.CreateFDLocalisationImageResult;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    Weltetro.Localisation.PriceCalculation.DeleteFDLocalisationImageResponse Weltetro.Localisation.PriceCalculation.IFDLocalisation.DeleteFDLocalisationImage(Weltetro.Localisation.PriceCalculation.DeleteFDLocalisationImageRequest request) {
        return base.Channel.DeleteFDLocalisationImage(request);
    }
    
    public void DeleteFDLocalisationImage(Weltetro.Localisation.PriceCalculation.FDLocalisationImage pFDLocalisationImage) {
        Weltetro.Localisation.PriceCalculation.DeleteFDLocalisationImageRequest inValue = new Weltetro.Localisation.PriceCalculation.DeleteFDLocalisationImageRequest();
        inValue.pFDLocalisationImage = pFDLocalisationImage;
        Weltetro.Localisation.PriceCalculation.DeleteFDLocalisationImageResponse retVal = ((Weltetro.Localisation.PriceCalculation.IFDLocalisation)(this)).DeleteFDLocalisationImage(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    Weltetro.Localisation.PriceCalculation.GetFDBaseValueResponse Weltetro.Localisation.PriceCalculation.IFDLocalisation.GetFDBaseValue(Weltetro.Localisation.PriceCalculation.GetFDBaseValueRequest request) {
        return base.Channel.GetFDBaseValue(request);
    }
    
    public Weltetro.Localisation.PriceCalculation.FDBaseValue GetFDBaseValue(string pFDBaseValueId) {
        Weltetro.Localisation.PriceCalculation.GetFDBaseValueRequest inValue = new Weltetro.Localisation.PriceCalculation.GetFDBaseValueRequest();
        inValue.pFDBaseValueId = pFDBaseValueId;
        Weltetro.Localisation.PriceCalculation.GetFDBaseValueResponse retVal = ((Weltetro.Localisation.PriceCalculation.IFDLocalisation)(this)).GetFDBaseValue(inValue);
        return retVal.GetFDBaseValueResult;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    Weltetro.Localisation.PriceCalculation.SetFDBaseValueResponse Weltetro.Localisation.PriceCalculation.IFDLocalisation.SetFDBaseValue(Weltetro.Localisation.PriceCalculation.SetFDBaseValueRequest request) {
        return base.Channel.SetFDBaseValue(request);
    }
    
    public void SetFDBaseValue(Weltetro.Localisation.PriceCalculation.FDBaseValue pFDBaseValue) {
        Weltetro.Localisation.PriceCalculation.SetFDBaseValueRequest inValue = new Weltetro.Localisation.PriceCalculation.SetFDBaseValueRequest();
        inValue.pFDBaseValue = pFDBaseValue;
        Weltetro.Localisation.PriceCalculation.SetFDBaseValueResponse retVal = ((Weltetro.Localisation.PriceCalculation.IFDLocalisation)(this)).SetFDBaseValue(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    Weltetro.Localisation.PriceCalculation.CreateFDBaseValueResponse Weltetro.Localisation.PriceCalculation.IFDLocalisation.CreateFDBaseValue(Weltetro.Localisation.PriceCalculation.CreateFDBaseValueRequest request) {
        return base.Channel.CreateFDBaseValue(request);
    }
    
    public Weltetro.Localisation.PriceCalculation.FDBaseValue CreateFDBaseValue() {
        Weltetro.Localisation.PriceCalculation.CreateFDBaseValueRequest inValue = new Weltetro.Localisation.PriceCalculation.CreateFDBaseValueRequest();
        Weltetro.Localisation.PriceCalculation.CreateFDBaseValueResponse retVal = ((Weltetro.Localisation.PriceCalculation.IFDLocalisation)(this)).CreateFDBaseValue(inValue);
        return retVal.CreateFDBaseValueResult;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    Weltetro.Localisation.PriceCalculation.DeleteFDBaseValueResponse Weltetro.Localisation.PriceCalculation.IFDLocalisation.DeleteFDBaseValue(Weltetro.Localisation.PriceCalculation.DeleteFDBaseValueRequest request) {
        return base.Channel.DeleteFDBaseValue(request);
    }
    
    public void DeleteFDBaseValue(Weltetro.Localisation.PriceCalculation.FDBaseValue pFDBaseValue) {
        Weltetro.Localisation.PriceCalculation.DeleteFDBaseValueRequest inValue = new Weltetro.Localisation.PriceCalculation.DeleteFDBaseValueRequest();
        inValue.pFDBaseValue = pFDBaseValue;
        Weltetro.Localisation.PriceCalculation.DeleteFDBaseValueResponse retVal = ((Weltetro.Localisation.PriceCalculation.IFDLocalisation)(this)).DeleteFDBaseValue(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    Weltetro.Localisation.PriceCalculation.GetRegionalFactorsResponse Weltetro.Localisation.PriceCalculation.IFDLocalisation.GetRegionalFactors(Weltetro.Localisation.PriceCalculation.GetRegionalFactorsRequest request) {
        return base.Channel.GetRegionalFactors(request);
    }
    
    public Weltetro.Localisation.PriceCalculation.FDRegionalFactorSet[] GetRegionalFactors(Weltetro.Localisation.PriceCalculation.FDRegion pFDRegion) {
        Weltetro.Localisation.PriceCalculation.GetRegionalFactorsRequest inValue = new Weltetro.Localisation.PriceCalculation.GetRegionalFactorsRequest();
        inValue.pFDRegion = pFDRegion;
        Weltetro.Localisation.PriceCalculation.GetRegionalFactorsResponse retVal = ((Weltetro.Localisation.PriceCalculation.IFDLocalisation)(this)).GetRegionalFactors(inValue);
        return retVal.GetRegionalFactorsResult;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    Weltetro.Localisation.PriceCalculation.GetFDCyclicalFactorYearResponse Weltetro.Localisation.PriceCalculation.IFDLocalisation.GetFDCyclicalFactorYear(Weltetro.Localisation.PriceCalculation.GetFDCyclicalFactorYearRequest request) {
        return base.Channel.GetFDCyclicalFactorYear(request);
    }
    
    public Weltetro.Localisation.PriceCalculation.FDCyclicalFactorYear GetFDCyclicalFactorYear(int pYear) {
        Weltetro.Localisation.PriceCalculation.GetFDCyclicalFactorYearRequest inValue = new Weltetro.Localisation.PriceCalculation.GetFDCyclicalFactorYearRequest();
        inValue.pYear = pYear;
        Weltetro.Localisation.PriceCalculation.GetFDCyclicalFactorYearResponse retVal = ((Weltetro.Localisation.PriceCalculation.IFDLocalisation)(this)).GetFDCyclicalFactorYear(inValue);
        return retVal.GetFDCyclicalFactorYearResult;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    Weltetro.Localisation.PriceCalculation.GetFDCyclicalFactorMonthResponse Weltetro.Localisation.PriceCalculation.IFDLocalisation.GetFDCyclicalFactorMonth(Weltetro.Localisation.PriceCalculation.GetFDCyclicalFactorMonthRequest request) {
        return base.Channel.GetFDCyclicalFactorMonth(request);
    }
    
    public Weltetro.Localisation.PriceCalculation.FDCyclicalFactorMonth GetFDCyclicalFactorMonth(int pMonth) {
        Weltetro.Localisation.PriceCalculation.GetFDCyclicalFactorMonthRequest inValue = new Weltetro.Localisation.PriceCalculation.GetFDCyclicalFactorMonthRequest();
        inValue.pMonth = pMonth;
        Weltetro.Localisation.PriceCalculation.GetFDCyclicalFactorMonthResponse retVal = ((Weltetro.Localisation.PriceCalculation.IFDLocalisation)(this)).GetFDCyclicalFactorMonth(inValue);
        return retVal.GetFDCyclicalFactorMonthResult;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    Weltetro.Localisation.PriceCalculation.GetTableResponse Weltetro.Localisation.PriceCalculation.IFDLocalisation.GetTable(Weltetro.Localisation.PriceCalculation.GetTableRequest request) {
        return base.Channel.GetTable(request);
    }
    
    public System.Data.DataTable GetTable(string pTableName) {
        Weltetro.Localisation.PriceCalculation.GetTableRequest inValue = new Weltetro.Localisation.PriceCalculation.GetTableRequest();
        inValue.pTableName = pTableName;
        Weltetro.Localisation.PriceCalculation.GetTableResponse retVal = ((Weltetro.Localisation.PriceCalculation.IFDLocalisation)(this)).GetTable(inValue);
        return retVal.GetTableResult;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    Weltetro.Localisation.PriceCalculation.GetFDCountryResponse Weltetro.Localisation.PriceCalculation.IFDLocalisation.GetFDCountry(Weltetro.Localisation.PriceCalculation.GetFDCountryRequest request) {
        return base.Channel.GetFDCountry(request);
    }
    
    public Weltetro.Localisation.PriceCalculation.FDCountry GetFDCountry(string pFDCountryId) {
        Weltetro.Localisation.PriceCalculation.GetFDCountryRequest inValue = new Weltetro.Localisation.PriceCalculation.GetFDCountryRequest();
        inValue.pFDCountryId = pFDCountryId;
        Weltetro.Localisation.PriceCalculation.GetFDCountryResponse retVal = ((Weltetro.Localisation.PriceCalculation.IFDLocalisation)(this)).GetFDCountry(inValue);
        return retVal.GetFDCountryResult;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    Weltetro.Localisation.PriceCalculation.SetFDCountryResponse Weltetro.Localisation.PriceCalculation.IFDLocalisation.SetFDCountry(Weltetro.Localisation.PriceCalculation.SetFDCountryRequest request) {
        return base.Channel.SetFDCountry(request);
    }
    
    public void SetFDCountry(Weltetro.Localisation.PriceCalculation.FDCountry pFDCountry) {
        Weltetro.Localisation.PriceCalculation.SetFDCountryRequest inValue = new Weltetro.Localisation.PriceCalculation.SetFDCountryRequest();
        inValue.pFDCountry = pFDCountry;
        Weltetro.Localisation.PriceCalculation.SetFDCountryResponse retVal = ((Weltetro.Localisation.PriceCalculation.IFDLocalisation)(this)).SetFDCountry(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    Weltetro.Localisation.PriceCalculation.CreateFDCountryResponse Weltetro.Localisation.PriceCalculation.IFDLocalisation.CreateFDCountry(Weltetro.Localisation.PriceCalculation.CreateFDCountryRequest request) {
        return base.Channel.CreateFDCountry(request);
    }
    
    public Weltetro.Localisation.PriceCalculation.FDCountry CreateFDCountry() {
        Weltetro.Localisation.PriceCalculation.CreateFDCountryRequest inValue = new Weltetro.Localisation.PriceCalculation.CreateFDCountryRequest();
        Weltetro.Localisation.PriceCalculation.CreateFDCountryResponse retVal = ((Weltetro.Localisation.PriceCalculation.IFDLocalisation)(this)).CreateFDCountry(inValue);
        return retVal.CreateFDCountryResult;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    Weltetro.Localisation.PriceCalculation.DeleteFDCountryResponse Weltetro.Localisation.PriceCalculation.IFDLocalisation.DeleteFDCountry(Weltetro.Localisation.PriceCalculation.DeleteFDCountryRequest request) {
        return base.Channel.DeleteFDCountry(request);
    }
    
    public void DeleteFDCountry(Weltetro.Localisation.PriceCalculation.FDCountry pFDCountry) {
        Weltetro.Localisation.PriceCalculation.DeleteFDCountryRequest inValue = new Weltetro.Localisation.PriceCalculation.DeleteFDCountryRequest();
        inValue.pFDCountry = pFDCountry;
        Weltetro.Localisation.PriceCalculation.DeleteFDCountryResponse retVal = ((Weltetro.Localisation.PriceCalculation.IFDLocalisation)(this)).DeleteFDCountry(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    Weltetro.Localisation.PriceCalculation.GetFDCountryListResponse Weltetro.Localisation.PriceCalculation.IFDLocalisation.GetFDCountryList(Weltetro.Localisation.PriceCalculation.GetFDCountryListRequest request) {
        return base.Channel.GetFDCountryList(request);
    }
    
    public Weltetro.Localisation.PriceCalculation.FDCountry[] GetFDCountryList() {
        Weltetro.Localisation.PriceCalculation.GetFDCountryListRequest inValue = new Weltetro.Localisation.PriceCalculation.GetFDCountryListRequest();
        Weltetro.Localisation.PriceCalculation.GetFDCountryListResponse retVal = ((Weltetro.Localisation.PriceCalculation.IFDLocalisation)(this)).GetFDCountryList(inValue);
        return retVal.GetFDCountryListResult;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    Weltetro.Localisation.PriceCalculation.GetFDCountryFDLocalisationImageResponse Weltetro.Localisation.PriceCalculation.IFDLocalisation.GetFDCountryFDLocalisationImage(Weltetro.Localisation.PriceCalculation.GetFDCountryFDLocalisationImageRequest request) {
        return base.Channel.GetFDCountryFDLocalisationImage(request);
    }
    
    public Weltetro.Localisation.PriceCalculation.FDLocalisationImage GetFDCountryFDLocalisationImage(Weltetro.Localisation.PriceCalculation.FDCountry pFDCountry, int pLevel) {
        Weltetro.Localisation.PriceCalculation.GetFDCountryFDLocalisationImageRequest inValue = new Weltetro.Localisation.PriceCalculation.GetFDCountryFDLocalisationImageRequest();
        inValue.pFDCountry = pFDCountry;
        inValue.pLevel = pLevel;
        Weltetro.Localisation.PriceCalculation.GetFDCountryFDLocalisationImageResponse retVal = ((Weltetro.Localisation.PriceCalculation.IFDLocalisation)(this)).GetFDCountryFDLocalisationImage(inValue);
        return retVal.GetFDCountryFDLocalisationImageResult;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    Weltetro.Localisation.PriceCalculation.AddFDCountryFDLocalisationImageResponse Weltetro.Localisation.PriceCalculation.IFDLocalisation.AddFDCountryFDLocalisationImage(Weltetro.Localisation.PriceCalculation.AddFDCountryFDLocalisationImageRequest request) {
        return base.Channel.AddFDCountryFDLocalisationImage(request);
    }
    
    public void AddFDCountryFDLocalisationImage(Weltetro.Localisation.PriceCalculation.FDCountry pFDCountry, Weltetro.Localisation.PriceCalculation.FDLocalisationImage pFDLocalisationImage) {
        Weltetro.Localisation.PriceCalculation.AddFDCountryFDLocalisationImageRequest inValue = new Weltetro.Localisation.PriceCalculation.AddFDCountryFDLocalisationImageRequest();
        inValue.pFDCountry = pFDCountry;
        inValue.pFDLocalisationImage = pFDLocalisationImage;
        Weltetro.Localisation.PriceCalculation.AddFDCountryFDLocalisationImageResponse retVal = ((Weltetro.Localisation.PriceCalculation.IFDLocalisation)(this)).AddFDCountryFDLocalisationImage(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    Weltetro.Localisation.PriceCalculation.RemoveFDCountryFDLocalisationImageResponse Weltetro.Localisation.PriceCalculation.IFDLocalisation.RemoveFDCountryFDLocalisationImage(Weltetro.Localisation.PriceCalculation.RemoveFDCountryFDLocalisationImageRequest request) {
        return base.Channel.RemoveFDCountryFDLocalisationImage(request);
    }
    
    public void RemoveFDCountryFDLocalisationImage(Weltetro.Localisation.PriceCalculation.FDCountry pFDCountry, Weltetro.Localisation.PriceCalculation.FDLocalisationImage pFDLocalisationImage) {
        Weltetro.Localisation.PriceCalculation.RemoveFDCountryFDLocalisationImageRequest inValue = new Weltetro.Localisation.PriceCalculation.RemoveFDCountryFDLocalisationImageRequest();
        inValue.pFDCountry = pFDCountry;
        inValue.pFDLocalisationImage = pFDLocalisationImage;
        Weltetro.Localisation.PriceCalculation.RemoveFDCountryFDLocalisationImageResponse retVal = ((Weltetro.Localisation.PriceCalculation.IFDLocalisation)(this)).RemoveFDCountryFDLocalisationImage(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    Weltetro.Localisation.PriceCalculation.GetFDStateResponse Weltetro.Localisation.PriceCalculation.IFDLocalisation.GetFDState(Weltetro.Localisation.PriceCalculation.GetFDStateRequest request) {
        return base.Channel.GetFDState(request);
    }
    
    public Weltetro.Localisation.PriceCalculation.FDState GetFDState(string pFDStateId) {
        Weltetro.Localisation.PriceCalculation.GetFDStateRequest inValue = new Weltetro.Localisation.PriceCalculation.GetFDStateRequest();
        inValue.pFDStateId = pFDStateId;
        Weltetro.Localisation.PriceCalculation.GetFDStateResponse retVal = ((Weltetro.Localisation.PriceCalculation.IFDLocalisation)(this)).GetFDState(inValue);
        return retVal.GetFDStateResult;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    Weltetro.Localisation.PriceCalculation.SetFDStateResponse Weltetro.Localisation.PriceCalculation.IFDLocalisation.SetFDState(Weltetro.Localisation.PriceCalculation.SetFDStateRequest request) {
        return base.Channel.SetFDState(request);
    }
    
    public void SetFDState(Weltetro.Localisation.PriceCalculation.FDState pFDState) {
        Weltetro.Localisation.PriceCalculation.SetFDStateRequest inValue = new Weltetro.Localisation.PriceCalculation.SetFDStateRequest();
        inValue.pFDState = pFDState;
        Weltetro.Localisation.PriceCalculation.SetFDStateResponse retVal = ((Weltetro.Localisation.PriceCalculation.IFDLocalisation)(this)).SetFDState(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    Weltetro.Localisation.PriceCalculation.CreateFDStateResponse Weltetro.Localisation.PriceCalculation.IFDLocalisation.CreateFDState(Weltetro.Localisation.PriceCalculation.CreateFDStateRequest request) {
        return base.Channel.CreateFDState(request);
    }
    
    public Weltetro.Localisation.PriceCalculation.FDState CreateFDState(Weltetro.Localisation.PriceCalculation.FDCountry pFDCountry) {
        Weltetro.Localisation.PriceCalculation.CreateFDStateRequest inValue = new Weltetro.Localisation.PriceCalculation.CreateFDStateRequest();
        inValue.pFDCountry = pFDCountry;
        Weltetro.Localisation.PriceCalculation.CreateFDStateResponse retVal = ((Weltetro.Localisation.PriceCalculation.IFDLocalisation)(this)).CreateFDState(inValue);
        return retVal.CreateFDStateResult;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    Weltetro.Localisation.PriceCalculation.DeleteFDStateResponse Weltetro.Localisation.PriceCalculation.IFDLocalisation.DeleteFDState(Weltetro.Localisation.PriceCalculation.DeleteFDStateRequest request) {
        return base.Channel.DeleteFDState(request);
    }
    
    public void DeleteFDState(Weltetro.Localisation.PriceCalculation.FDState pFDState) {
        Weltetro.Localisation.PriceCalculation.DeleteFDStateRequest inValue = new Weltetro.Localisation.PriceCalculation.DeleteFDStateRequest();
        inValue.pFDState = pFDState;
        Weltetro.Localisation.PriceCalculation.DeleteFDStateResponse retVal = ((Weltetro.Localisation.PriceCalculation.IFDLocalisation)(this)).DeleteFDState(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    Weltetro.Localisation.PriceCalculation.GetFDStatesOfFDCountryResponse Weltetro.Localisation.PriceCalculation.IFDLocalisation.GetFDStatesOfFDCountry(Weltetro.Localisation.PriceCalculation.GetFDStatesOfFDCountryRequest request) {
        return base.Channel.GetFDStatesOfFDCountry(request);
    }
    
    public Weltetro.Localisation.PriceCalculation.FDState[] GetFDStatesOfFDCountry(Weltetro.Localisation.PriceCalculation.FDCountry pFDCountry) {
        Weltetro.Localisation.PriceCalculation.GetFDStatesOfFDCountryRequest inValue = new Weltetro.Localisation.PriceCalculation.GetFDStatesOfFDCountryRequest();
        inValue.pFDCountry = pFDCountry;
        Weltetro.Localisation.PriceCalculation.GetFDStatesOfFDCountryResponse retVal = ((Weltetro.Localisation.PriceCalculation.IFDLocalisation)(this)).GetFDStatesOfFDCountry(inValue);
        return retVal.GetFDStatesOfFDCountryResult;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    Weltetro.Localisation.PriceCalculation.GetFDStateFDLocalisationImageResponse Weltetro.Localisation.PriceCalculation.IFDLocalisation.GetFDStateFDLocalisationImage(Weltetro.Localisation.PriceCalculation.GetFDStateFDLocalisationImageRequest request) {
        return base.Channel.GetFDStateFDLocalisationImage(request);
    }
    
    public Weltetro.Localisation.PriceCalculation.FDLocalisationImage GetFDStateFDLocalisationImage(Weltetro.Localisation.PriceCalculation.FDState pFDState, int pLevel) {
        Weltetro.Localisation.PriceCalculation.GetFDStateFDLocalisationImageRequest inValue = new Weltetro.Localisation.PriceCalculation.GetFDStateFDLocalisationImageRequest();
        inValue.pFDState = pFDState;
        inValue.pLevel = pLevel;
        Weltetro.Localisation.PriceCalculation.GetFDStateFDLocalisationImageResponse retVal = ((Weltetro.Localisation.PriceCalculation.IFDLocalisation)(this)).GetFDStateFDLocalisationImage(inValue);
        return retVal.GetFDStateFDLocalisationImageResult;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    Weltetro.Localisation.PriceCalculation.AddFDStateFDLocalisationImageResponse Weltetro.Localisation.PriceCalculation.IFDLocalisation.AddFDStateFDLocalisationImage(Weltetro.Localisation.PriceCalculation.AddFDStateFDLocalisationImageRequest request) {
        return base.Channel.AddFDStateFDLocalisationImage(request);
    }
    
    public void AddFDStateFDLocalisationImage(Weltetro.Localisation.PriceCalculation.FDState pFDState, Weltetro.Localisation.PriceCalculation.FDLocalisationImage pFDLocalisationImage) {
        Weltetro.Localisation.PriceCalculation.AddFDStateFDLocalisationImageRequest inValue = new Weltetro.Localisation.PriceCalculation.AddFDStateFDLocalisationImageRequest();
        inValue.pFDState = pFDState;
        inValue.pFDLocalisationImage = pFDLocalisationImage;
        Weltetro.Localisation.PriceCalculation.AddFDStateFDLocalisationImageResponse retVal = ((Weltetro.Localisation.PriceCalculation.IFDLocalisation)(this)).AddFDStateFDLocalisationImage(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    Weltetro.Localisation.PriceCalculation.RemoveFDStateFDLocalisationImageResponse Weltetro.Localisation.PriceCalculation.IFDLocalisation.RemoveFDStateFDLocalisationImage(Weltetro.Localisation.PriceCalculation.RemoveFDStateFDLocalisationImageRequest request) {
        return base.Channel.RemoveFDStateFDLocalisationImage(request);
    }
    
    public void RemoveFDStateFDLocalisationImage(Weltetro.Localisation.PriceCalculation.FDState pFDState, Weltetro.Localisation.PriceCalculation.FDLocalisationImage pFDLocalisationImage) {
        Weltetro.Localisation.PriceCalculation.RemoveFDStateFDLocalisationImageRequest inValue = new Weltetro.Localisation.PriceCalculation.RemoveFDStateFDLocalisationImageRequest();
        inValue.pFDState = pFDState;
        inValue.pFDLocalisationImage = pFDLocalisationImage;
        Weltetro.Localisation.PriceCalculation.RemoveFDStateFDLocalisationImageResponse retVal = ((Weltetro.Localisation.PriceCalculation.IFDLocalisation)(this)).RemoveFDStateFDLocalisationImage(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    Weltetro.Localisation.PriceCalculation.GetFDRegionResponse Weltetro.Localisation.PriceCalculation.IFDLocalisation.GetFDRegion(Weltetro.Localisation.PriceCalculation.GetFDRegionRequest request) {
        return base.Channel.GetFDRegion(request);
    }
    
    public Weltetro.Localisation.PriceCalculation.FDRegion GetFDRegion(string pFDRegionId) {
        Weltetro.Localisation.PriceCalculation.GetFDRegionRequest inValue = new Weltetro.Localisation.PriceCalculation.GetFDRegionRequest();
        inValue.pFDRegionId = pFDRegionId;
        Weltetro.Localisation.PriceCalculation.GetFDRegionResponse retVal = ((Weltetro.Localisation.PriceCalculation.IFDLocalisation)(this)).GetFDRegion(inValue);
        return retVal.GetFDRegionResult;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    Weltetro.Localisation.PriceCalculation.SetFDRegionResponse Weltetro.Localisation.PriceCalculation.IFDLocalisation.SetFDRegion(Weltetro.Localisation.PriceCalculation.SetFDRegionRequest request) {
        return base.Channel.SetFDRegion(request);
    }
    
    public void SetFDRegion(Weltetro.Localisation.PriceCalculation.FDRegion pFDRegion) {
        Weltetro.Localisation.PriceCalculation.SetFDRegionRequest inValue = new Weltetro.Localisation.PriceCalculation.SetFDRegionRequest();
        inValue.pFDRegion = pFDRegion;
        Weltetro.Localisation.PriceCalculation.SetFDRegionResponse retVal = ((Weltetro.Localisation.PriceCalculation.IFDLocalisation)(this)).SetFDRegion(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    Weltetro.Localisation.PriceCalculation.CreateFDRegionResponse Weltetro.Localisation.PriceCalculation.IFDLocalisation.CreateFDRegion(Weltetro.Localisation.PriceCalculation.CreateFDRegionRequest request) {
        return base.Channel.CreateFDRegion(request);
    }
    
    public Weltetro.Localisation.PriceCalculation.FDRegion CreateFDRegion(Weltetro.Localisation.PriceCalculation.FDCountry pFDCountry, Weltetro.Localisation.PriceCalculation.FDState pFDState) {
        Weltetro.Localisation.PriceCalculation.CreateFDRegionRequest inValue = new Weltetro.Localisation.PriceCalculation.CreateFDRegionRequest();
        inValue.pFDCountry = pFDCountry;
        inValue.pFDState = pFDState;
        Weltetro.Localisation.PriceCalculation.CreateFDRegionResponse retVal = ((Weltetro.Localisation.PriceCalculation.IFDLocalisation)(this)).CreateFDRegion(inValue);
        return retVal.CreateFDRegionResult;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    Weltetro.Localisation.PriceCalculation.DeleteFDRegionResponse Weltetro.Localisation.PriceCalculation.IFDLocalisation.DeleteFDRegion(Weltetro.Localisation.PriceCalculation.DeleteFDRegionRequest request) {
        return base.Channel.DeleteFDRegion(request);
    }
    
    public void DeleteFDRegion(Weltetro.Localisation.PriceCalculation.FDRegion pFDRegion) {
        Weltetro.Localisation.PriceCalculation.DeleteFDRegionRequest inValue = new Weltetro.Localisation.PriceCalculation.DeleteFDRegionRequest();
        inValue.pFDRegion = pFDRegion;
        Weltetro.Localisation.PriceCalculation.DeleteFDRegionResponse retVal = ((Weltetro.Localisation.PriceCalculation.IFDLocalisation)(this)).DeleteFDRegion(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    Weltetro.Localisation.PriceCalculation.GetFDRegionsOfFDStateResponse Weltetro.Localisation.PriceCalculation.IFDLocalisation.GetFDRegionsOfFDState(Weltetro.Localisation.PriceCalculation.GetFDRegionsOfFDStateRequest request) {
        return base.Channel.GetFDRegionsOfFDState(request);
    }
    
    public Weltetro.Localisation.PriceCalculation.FDRegion[] GetFDRegionsOfFDState(Weltetro.Localisation.PriceCalculation.FDState pFDState) {
        Weltetro.Localisation.PriceCalculation.GetFDRegionsOfFDStateRequest inValue = new Weltetro.Localisation.PriceCalculation.GetFDRegionsOfFDStateRequest();
        inValue.pFDState = pFDState;
        Weltetro.Localisation.PriceCalculation.GetFDRegionsOfFDStateResponse retVal = ((Weltetro.Localisation.PriceCalculation.IFDLocalisation)(this)).GetFDRegionsOfFDState(inValue);
        return retVal.GetFDRegionsOfFDStateResult;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    Weltetro.Localisation.PriceCalculation.GetFDRegionFDLocalisationImageResponse Weltetro.Localisation.PriceCalculation.IFDLocalisation.GetFDRegionFDLocalisationImage(Weltetro.Localisation.PriceCalculation.GetFDRegionFDLocalisationImageRequest request) {
        return base.Channel.GetFDRegionFDLocalisationImage(request);
    }
    
    public Weltetro.Localisation.PriceCalculation.FDLocalisationImage GetFDRegionFDLocalisationImage(Weltetro.Localisation.PriceCalculation.FDRegion pFDRegion, int pLevel) {
        Weltetro.Localisation.PriceCalculation.GetFDRegionFDLocalisationImageRequest inValue = new Weltetro.Localisation.PriceCalculation.GetFDRegionFDLocalisationImageRequest();
        inValue.pFDRegion = pFDRegion;
        inValue.pLevel = pLevel;
        Weltetro.Localisation.PriceCalculation.GetFDRegionFDLocalisationImageResponse retVal = ((Weltetro.Localisation.PriceCalculation.IFDLocalisation)(this)).GetFDRegionFDLocalisationImage(inValue);
        return retVal.GetFDRegionFDLocalisationImageResult;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    Weltetro.Localisation.PriceCalculation.AddFDRegionFDLocalisationImageResponse Weltetro.Localisation.PriceCalculation.IFDLocalisation.AddFDRegionFDLocalisationImage(Weltetro.Localisation.PriceCalculation.AddFDRegionFDLocalisationImageRequest request) {
        return base.Channel.AddFDRegionFDLocalisationImage(request);
    }
    
    public void AddFDRegionFDLocalisationImage(Weltetro.Localisation.PriceCalculation.FDRegion pFDRegion, Weltetro.Localisation.PriceCalculation.FDLocalisationImage pFDLocalisationImage) {
        Weltetro.Localisation.PriceCalculation.AddFDRegionFDLocalisationImageRequest inValue = new Weltetro.Localisation.PriceCalculation.AddFDRegionFDLocalisationImageRequest();
        inValue.pFDRegion = pFDRegion;
        inValue.pFDLocalisationImage = pFDLocalisationImage;
        Weltetro.Localisation.PriceCalculation.AddFDRegionFDLocalisationImageResponse retVal = ((Weltetro.Localisation.PriceCalculation.IFDLocalisation)(this)).AddFDRegionFDLocalisationImage(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    Weltetro.Localisation.PriceCalculation.RemoveFDRegionFDLocalisationImageResponse Weltetro.Localisation.PriceCalculation.IFDLocalisation.RemoveFDRegionFDLocalisationImage(Weltetro.Localisation.PriceCalculation.RemoveFDRegionFDLocalisationImageRequest request) {
        return base.Channel.RemoveFDRegionFDLocalisationImage(request);
    }
    
    public void RemoveFDRegionFDLocalisationImage(Weltetro.Localisation.PriceCalculation.FDRegion pFDRegion, Weltetro.Localisation.PriceCalculation.FDLocalisationImage pFDLocalisationImage) {
        Weltetro.Localisation.PriceCalculation.RemoveFDRegionFDLocalisationImageRequest inValue = new Weltetro.Localisation.PriceCalculation.RemoveFDRegionFDLocalisationImageRequest();
        inValue.pFDRegion = pFDRegion;
        inValue.pFDLocalisationImage = pFDLocalisationImage;
        Weltetro.Localisation.PriceCalculation.RemoveFDRegionFDLocalisationImageResponse retVal = ((Weltetro.Localisation.PriceCalculation.IFDLocalisation)(this)).RemoveFDRegionFDLocalisationImage(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    Weltetro.Localisation.PriceCalculation.GetAverageHomeRentResponse Weltetro.Localisation.PriceCalculation.IFDLocalisation.GetAverageHomeRent(Weltetro.Localisation.PriceCalculation.GetAverageHomeRentRequest request) {
        return base.Channel.GetAverageHomeRent(request);
    }
    
    public decimal GetAverageHomeRent(Weltetro.Localisation.PriceCalculation.FDCountry pFDCountry) {
        Weltetro.Localisation.PriceCalculation.GetAverageHomeRentRequest inValue = new Weltetro.Localisation.PriceCalculation.GetAverageHomeRentRequest();
        inValue.pFDCountry = pFDCountry;
        Weltetro.Localisation.PriceCalculation.GetAverageHomeRentResponse retVal = ((Weltetro.Localisation.PriceCalculation.IFDLocalisation)(this)).GetAverageHomeRent(inValue);
        return retVal.GetAverageHomeRentResult;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    Weltetro.Localisation.PriceCalculation.GetFDStateGenericFDRegionResponse Weltetro.Localisation.PriceCalculation.IFDLocalisation.GetFDStateGenericFDRegion(Weltetro.Localisation.PriceCalculation.GetFDStateGenericFDRegionRequest request) {
        return base.Channel.GetFDStateGenericFDRegion(request);
    }
    
    public Weltetro.Localisation.PriceCalculation.FDRegion GetFDStateGenericFDRegion(Weltetro.Localisation.PriceCalculation.FDState pFDState, Weltetro.Localisation.PriceCalculation.PriceRange pPriceRange) {
        Weltetro.Localisation.PriceCalculation.GetFDStateGenericFDRegionRequest inValue = new Weltetro.Localisation.PriceCalculation.GetFDStateGenericFDRegionRequest();
        inValue.pFDState = pFDState;
        inValue.pPriceRange = pPriceRange;
        Weltetro.Localisation.PriceCalculation.GetFDStateGenericFDRegionResponse retVal = ((Weltetro.Localisation.PriceCalculation.IFDLocalisation)(this)).GetFDStateGenericFDRegion(inValue);
        return retVal.GetFDStateGenericFDRegionResult;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    Weltetro.Localisation.PriceCalculation.GetFDCountryGenericFDRegionResponse Weltetro.Localisation.PriceCalculation.IFDLocalisation.GetFDCountryGenericFDRegion(Weltetro.Localisation.PriceCalculation.GetFDCountryGenericFDRegionRequest request) {
        return base.Channel.GetFDCountryGenericFDRegion(request);
    }
    
    public Weltetro.Localisation.PriceCalculation.FDRegion GetFDCountryGenericFDRegion(Weltetro.Localisation.PriceCalculation.FDCountry pFDCountry, Weltetro.Localisation.PriceCalculation.PriceRange pPriceRange) {
        Weltetro.Localisation.PriceCalculation.GetFDCountryGenericFDRegionRequest inValue = new Weltetro.Localisation.PriceCalculation.GetFDCountryGenericFDRegionRequest();
        inValue.pFDCountry = pFDCountry;
        inValue.pPriceRange = pPriceRange;
        Weltetro.Localisation.PriceCalculation.GetFDCountryGenericFDRegionResponse retVal = ((Weltetro.Localisation.PriceCalculation.IFDLocalisation)(this)).GetFDCountryGenericFDRegion(inValue);
        return retVal.GetFDCountryGenericFDRegionResult;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    Weltetro.Localisation.PriceCalculation.GetFDRegionListResponse Weltetro.Localisation.PriceCalculation.IFDLocalisation.GetFDRegionList(Weltetro.Localisation.PriceCalculation.GetFDRegionListRequest request) {
        return base.Channel.GetFDRegionList(request);
    }
    
    public Weltetro.Localisation.PriceCalculation.FDRegion[] GetFDRegionList() {
        Weltetro.Localisation.PriceCalculation.GetFDRegionListRequest inValue = new Weltetro.Localisation.PriceCalculation.GetFDRegionListRequest();
        Weltetro.Localisation.PriceCalculation.GetFDRegionListResponse retVal = ((Weltetro.Localisation.PriceCalculation.IFDLocalisation)(this)).GetFDRegionList(inValue);
        return retVal.GetFDRegionListResult;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    Weltetro.Localisation.PriceCalculation.GetFDLanguageResponse Weltetro.Localisation.PriceCalculation.IFDLocalisation.GetFDLanguage(Weltetro.Localisation.PriceCalculation.GetFDLanguageRequest request) {
        return base.Channel.GetFDLanguage(request);
    }
    
    public Weltetro.Localisation.PriceCalculation.FDLanguage GetFDLanguage(string pFDLanguageId) {
        Weltetro.Localisation.PriceCalculation.GetFDLanguageRequest inValue = new Weltetro.Localisation.PriceCalculation.GetFDLanguageRequest();
        inValue.pFDLanguageId = pFDLanguageId;
        Weltetro.Localisation.PriceCalculation.GetFDLanguageResponse retVal = ((Weltetro.Localisation.PriceCalculation.IFDLocalisation)(this)).GetFDLanguage(inValue);
        return retVal.GetFDLanguageResult;
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    Weltetro.Localisation.PriceCalculation.GetFDLanguageListResponse Weltetro.Localisation.PriceCalculation.IFDLocalisation.GetFDLanguageList(Weltetro.Localisation.PriceCalculation.GetFDLanguageListRequest request) {
        return base.Channel.GetFDLanguageList(request);
    }
    
    public Weltetro.Localisation.PriceCalculation.FDLanguage[] GetFDLanguageList() {
        Weltetro.Localisation.PriceCalculation.GetFDLanguageListRequest inValue = new Weltetro.Localisation.PriceCalculation.GetFDLanguageListRequest();
        Weltetro.Localisation.PriceCalculation.GetFDLanguageListResponse retVal = ((Weltetro.Localisation.PriceCalculation.IFDLocalisation)(this)).GetFDLanguageList(inValue);
        return retVal.GetFDLanguageListResult;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    Weltetro.Localisation.PriceCalculation.GetFDWageResponse Weltetro.Localisation.PriceCalculation.IFDLocalisation.GetFDWage(Weltetro.Localisation.PriceCalculation.GetFDWageRequest request) {
        return base.Channel.GetFDWage(request);
    }
    
    public Weltetro.Localisation.PriceCalculation.FDWage GetFDWage(Weltetro.Localisation.PriceCalculation.FDState pFDState, Weltetro.Localisation.PriceCalculation.FDCraft pFDCraft) {
        Weltetro.Localisation.PriceCalculation.GetFDWageRequest inValue = new Weltetro.Localisation.PriceCalculation.GetFDWageRequest();
        inValue.pFDState = pFDState;
        inValue.pFDCraft = pFDCraft;
        Weltetro.Localisation.PriceCalculation.GetFDWageResponse retVal = ((Weltetro.Localisation.PriceCalculation.IFDLocalisation)(this)).GetFDWage(inValue);
        return retVal.GetFDWageResult;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    Weltetro.Localisation.PriceCalculation.SetFDWageResponse Weltetro.Localisation.PriceCalculation.IFDLocalisation.SetFDWage(Weltetro.Localisation.PriceCalculation.SetFDWageRequest request) {
        return base.Channel.SetFDWage(request);
    }
    
    public void SetFDWage(Weltetro.Localisation.PriceCalculation.FDWage pFDWage) {
        Weltetro.Localisation.PriceCalculation.SetFDWageRequest inValue = new Weltetro.Localisation.PriceCalculation.SetFDWageRequest();
        inValue.pFDWage = pFDWage;
        Weltetro.Localisation.PriceCalculation.SetFDWageResponse retVal = ((Weltetro.Localisation.PriceCalculation.IFDLocalisation)(this)).SetFDWage(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    Weltetro.Localisation.PriceCalculation.CreateFDWageResponse Weltetro.Localisation.PriceCalculation.IFDLocalisation.CreateFDWage(Weltetro.Localisation.PriceCalculation.CreateFDWageRequest request) {
        return base.Channel.CreateFDWage(request);
    }
    
    public Weltetro.Localisation.PriceCalculation.FDWage CreateFDWage(Weltetro.Localisation.PriceCalculation.FDState pFDState, Weltetro.Localisation.PriceCalculation.FDCraft pFDCraft) {
        Weltetro.Localisation.PriceCalculation.CreateFDWageRequest inValue = new Weltetro.Localisation.PriceCalculation.CreateFDWageRequest();
        inValue.pFDState = pFDState;
        inValue.pFDCraft = pFDCraft;
        Weltetro.Localisation.PriceCalculation.CreateFDWageResponse retVal = ((Weltetro.Localisation.PriceCalculation.IFDLocalisation)(this)).CreateFDWage(inValue);
        return retVal.CreateFDWageResult;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    Weltetro.Localisation.PriceCalculation.DeleteFDWageResponse Weltetro.Localisation.PriceCalculation.IFDLocalisation.DeleteFDWage(Weltetro.Localisation.PriceCalculation.DeleteFDWageRequest request) {
        return base.Channel.DeleteFDWage(request);
    }
    
    public void DeleteFDWage(Weltetro.Localisation.PriceCalculation.FDWage pFDWage) {
        Weltetro.Localisation.PriceCalculation.DeleteFDWageRequest inValue = new Weltetro.Localisation.PriceCalculation.DeleteFDWageRequest();
        inValue.pFDWage = pFDWage;
        Weltetro.Localisation.PriceCalculation.DeleteFDWageResponse retVal = ((Weltetro.Localisation.PriceCalculation.IFDLocalisation)(this)).DeleteFDWage(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    Weltetro.Localisation.PriceCalculation.GetFDCraftResponse Weltetro.Localisation.PriceCalculation.IFDLocalisation.GetFDCraft(Weltetro.Localisation.PriceCalculation.GetFDCraftRequest request) {
        return base.Channel.GetFDCraft(request);
    }
    
    public Weltetro.Localisation.PriceCalculation.FDCraft GetFDCraft(string pFDCraftId) {
        Weltetro.Localisation.PriceCalculation.GetFDCraftRequest inValue = new Weltetro.Localisation.PriceCalculation.GetFDCraftRequest();
        inValue.pFDCraftId = pFDCraftId;
        Weltetro.Localisation.PriceCalculation.GetFDCraftResponse retVal = ((Weltetro.Localisation.PriceCalculation.IFDLocalisation)(this)).GetFDCraft(inValue);
        return retVal.GetFDCraftResult;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    Weltetro.Localisation.PriceCalculation.SetFDCraftResponse Weltetro.Localisation.PriceCalculation.IFDLocalisation.SetFDCraft(Weltetro.Localisation.PriceCalculation.SetFDCraftRequest request) {
        return base.Channel.SetFDCraft(request);
    }
    
    public void SetFDCraft(Weltetro.Localisation.PriceCalculation.FDCraft pFDCraft) {
        Weltetro.Localisation.PriceCalculation.SetFDCraftRequest inValue = new Weltetro.Localisation.PriceCalculation.SetFDCraftRequest();
        inValue.pFDCraft = pFDCraft;
        Weltetro.Localisation.PriceCalculation.SetFDCraftResponse retVal = ((Weltetro.Localisation.PriceCalculation.IFDLocalisation)(this)).SetFDCraft(inValue);
    }
}

}
