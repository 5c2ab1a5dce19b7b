namespace AndroidTool.ClientBusiness.Package {
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class AdvertiseData {
        
        private string titleNameField;
        
        private string imageUrlField;
        
        private int timeIntervelField;
        
        private string linkUrlField;
        
        private bool isShowField;
        
        private bool isRomField;
        
        /// <remarks/>
        public string TitleName {
            get {
                return this.titleNameField;
            }
            set {
                this.titleNameField = value;
            }
        }
        
        /// <remarks/>
        public string ImageUrl {
            get {
                return this.imageUrlField;
            }
            set {
                this.imageUrlField = value;
            }
        }
        
        /// <remarks/>
        public int TimeIntervel {
            get {
                return this.timeIntervelField;
            }
            set {
                this.timeIntervelField = value;
            }
        }
        
        /// <remarks/>
        public string LinkUrl {
            get {
                return this.linkUrlField;
            }
            set {
                this.linkUrlField = value;
            }
        }
        
        /// <remarks/>
        public bool IsShow {
            get {
                return this.isShowField;
            }
            set {
                this.isShowField = value;
            }
        }
        
        /// <remarks/>
        public bool IsRom {
            get {
                return this.isRomField;
            }
            set {
                this.isRomField = value;
            }
        }
    }
}
