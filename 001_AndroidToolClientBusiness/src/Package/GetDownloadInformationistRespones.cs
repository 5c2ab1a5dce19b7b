using System.Diagnostics;
using System.Web.Services;
using System.ComponentModel;
using System.Web.Services.Protocols;
using System;
using System.Xml.Serialization;

namespace AndroidTool.ClientBusiness.Package {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class GetDownloadInformationistRespones {
        
        private DownloadInforData[] downloadListField;
        
        /// <remarks/>
        public DownloadInforData[] DownloadList {
            get {
                return this.downloadListField;
            }
            set {
                this.downloadListField = value;
            }
        }
    }
}
