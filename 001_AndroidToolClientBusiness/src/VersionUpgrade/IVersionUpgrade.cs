namespace AndroidTool.ClientBusiness.VersionUpgrade {

    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="VersionUpgrade.IVersionUpgrade")]
    public interface IVersionUpgrade {

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IVersionUpgrade/Validate", ReplyAction="http://tempuri.org/IVersionUpgrade/ValidateResponse")]
        AndroidTool.ClientBusiness.VersionUpgrade.UpgradeResponse Validate(int oldversion);
    }

    [System.Runtime.Serialization.DataContractAttribute()]
    public partial class UpgradeResponse {
        private EUpgradeCodeType ResponseCodeField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public EUpgradeCodeType ResponseCode {
            get { return this.ResponseCodeField; }
            set { this.ResponseCodeField = value; }
        }
    }

    [System.Runtime.Serialization.DataContractAttribute()]
    public enum EUpgradeCodeType : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Current = 0,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        New = 1,
    }
}
