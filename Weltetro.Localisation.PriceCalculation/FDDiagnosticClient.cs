[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
public class FDDiagnosticClient : System.ServiceModel.ClientBase<IFDDiagnostic>, IFDDiagnostic {
    
    public FDDiagnosticClient() {
    }
    
    public FDDiagnosticClient(string endpointConfigurationName) : 
            base(endpointConfigurationName) {
    }
    
    public FDDiagnosticClient(string endpointConfigurationName, string remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    
    public FDDiagnosticClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    
    public FDDiagnosticClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(binding, remoteAddress) {
    }
    
    public bool IsAlive() {
        return base.Channel.IsAlive();
    }
    
    public bool CheckResources() {
        return base.Channel.CheckResources();
    }
}
