[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(ConfigurationName="IFDDiagnostic")]
public interface IFDDiagnostic {
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFDDiagnostic/IsAlive", ReplyAction="http://tempuri.org/IFDDiagnostic/IsAliveResponse")]
    bool IsAlive();
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFDDiagnostic/CheckResources", ReplyAction="http://tempuri.org/IFDDiagnostic/CheckResourcesResponse")]
    bool CheckResources();
}
