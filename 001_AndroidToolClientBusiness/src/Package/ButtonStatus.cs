namespace AndroidTool.ClientBusiness.Package {
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class ButtonStatus {
        
        private string iMEIField;
        
        private string machineMacField;
        
        private string machineGUIDField;
        
        private System.DateTime createTimeField;
        
        private string allStatusField;
        
        /// <remarks/>
        public string IMEI {
            get {
                return this.iMEIField;
            }
            set {
                this.iMEIField = value;
            }
        }
        
        /// <remarks/>
        public string MachineMac {
            get {
                return this.machineMacField;
            }
            set {
                this.machineMacField = value;
            }
        }
        
        /// <remarks/>
        public string MachineGUID {
            get {
                return this.machineGUIDField;
            }
            set {
                this.machineGUIDField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime CreateTime {
            get {
                return this.createTimeField;
            }
            set {
                this.createTimeField = value;
            }
        }
        
        /// <remarks/>
        public string AllStatus {
            get {
                return this.allStatusField;
            }
            set {
                this.allStatusField = value;
            }
        }
    }
}
