namespace AndroidTool.ClientBusiness.Package {
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class AttachMent {
        
        private long attachmentIDField;
        
        private string attachmentNameField;
        
        private string attachmentUrlField;
        
        private string attachMD5Field;
        
        private int attachVersionField;
        
        private string fileNameField;
        
        /// <remarks/>
        public long AttachmentID {
            get {
                return this.attachmentIDField;
            }
            set {
                this.attachmentIDField = value;
            }
        }
        
        /// <remarks/>
        public string AttachmentName {
            get {
                return this.attachmentNameField;
            }
            set {
                this.attachmentNameField = value;
            }
        }
        
        /// <remarks/>
        public string AttachmentUrl {
            get {
                return this.attachmentUrlField;
            }
            set {
                this.attachmentUrlField = value;
            }
        }
        
        /// <remarks/>
        public string AttachMD5 {
            get {
                return this.attachMD5Field;
            }
            set {
                this.attachMD5Field = value;
            }
        }
        
        /// <remarks/>
        public int AttachVersion {
            get {
                return this.attachVersionField;
            }
            set {
                this.attachVersionField = value;
            }
        }
        
        /// <remarks/>
        public string FileName {
            get {
                return this.fileNameField;
            }
            set {
                this.fileNameField = value;
            }
        }
    }
}
