#pragma warning disable 1591

namespace AndroidTool.ClientBusiness.VersionUpgrade {
    using System.Diagnostics;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class VersionUpgradeClient : System.ServiceModel.ClientBase<AndroidTool.ClientBusiness.VersionUpgrade.IVersionUpgrade>, AndroidTool.ClientBusiness.VersionUpgrade.IVersionUpgrade {
        
        public VersionUpgradeClient() {
        }
        
        public VersionUpgradeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public VersionUpgradeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public VersionUpgradeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public VersionUpgradeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public AndroidTool.ClientBusiness.VersionUpgrade.UpgradeResponse Validate(int oldversion) {
            return base.Channel.Validate(oldversion);
        }
    }
}

#pragma warning restore 1591
