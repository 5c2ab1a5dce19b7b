namespace AndroidTool.ClientBusiness.Package {
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class DeviceRequest {
        
        private string vIDField;
        
        private string pIDField;
        
        private EMachineType machineTypeField;
        
        /// <remarks/>
        public string VID {
            get {
                return this.vIDField;
            }
            set {
                this.vIDField = value;
            }
        }
        
        /// <remarks/>
        public string PID {
            get {
                return this.pIDField;
            }
            set {
                this.pIDField = value;
            }
        }
        
        /// <remarks/>
        public EMachineType MachineType {
            get {
                return this.machineTypeField;
            }
            set {
                this.machineTypeField = value;
            }
        }
    }
}
