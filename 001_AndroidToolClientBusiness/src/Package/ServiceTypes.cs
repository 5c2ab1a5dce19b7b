namespace AndroidTool.ClientBusiness.Package {

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class GetMachineInfoRequest {
        private string basehandField;
        private string boardField;
        private string bootloaderField;
        private string carrierField;
        private string deviceField;
        private string displayidField;
        private string modelField;
        private string modelVersionField;
        private string productField;
        private string romVersionField;

        public string Basehand {
            get { return this.basehandField; }
            set { this.basehandField = value; }
        }

        public string Board {
            get { return this.boardField; }
            set { this.boardField = value; }
        }

        public string Bootloader {
            get { return this.bootloaderField; }
            set { this.bootloaderField = value; }
        }

        public string Carrier {
            get { return this.carrierField; }
            set { this.carrierField = value; }
        }

        public string Device {
            get { return this.deviceField; }
            set { this.deviceField = value; }
        }

        public string Displayid {
            get { return this.displayidField; }
            set { this.displayidField = value; }
        }

        public string Model {
            get { return this.modelField; }
            set { this.modelField = value; }
        }

        public string ModelVersion {
            get { return this.modelVersionField; }
            set { this.modelVersionField = value; }
        }

        public string Product {
            get { return this.productField; }
            set { this.productField = value; }
        }

        public string RomVersion {
            get { return this.romVersionField; }
            set { this.romVersionField = value; }
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class GetMachineInfoResponse {
        private bool isSuccessField;
        private string errorMessageField;
        private long machineIDField;
        private string shortNameField;
        private string showNameField;
        private int reflashTypeField;
        private string imageUrlField;
        private PackageData upgradePackageField;
        private PackageType[] typeListField;
        private MachineProcess processField;
        private bool canBackupField;
        private int attachTypeField;

        public bool IsSuccess {
            get { return this.isSuccessField; }
            set { this.isSuccessField = value; }
        }

        public string ErrorMessage {
            get { return this.errorMessageField; }
            set { this.errorMessageField = value; }
        }

        public long MachineID {
            get { return this.machineIDField; }
            set { this.machineIDField = value; }
        }

        public string ShortName {
            get { return this.shortNameField; }
            set { this.shortNameField = value; }
        }

        public string ShowName {
            get { return this.showNameField; }
            set { this.showNameField = value; }
        }

        public int ReflashType {
            get { return this.reflashTypeField; }
            set { this.reflashTypeField = value; }
        }

        public string ImageUrl {
            get { return this.imageUrlField; }
            set { this.imageUrlField = value; }
        }

        public PackageData UpgradePackage {
            get { return this.upgradePackageField; }
            set { this.upgradePackageField = value; }
        }

        public PackageType[] TypeList {
            get { return this.typeListField; }
            set { this.typeListField = value; }
        }

        public MachineProcess Process {
            get { return this.processField; }
            set { this.processField = value; }
        }

        public bool CanBackup {
            get { return this.canBackupField; }
            set { this.canBackupField = value; }
        }

        public int AttachType {
            get { return this.attachTypeField; }
            set { this.attachTypeField = value; }
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class PackageType {
        private long packageTypeIDField;
        private string typeNameField;

        public long PackageTypeID {
            get { return this.packageTypeIDField; }
            set { this.packageTypeIDField = value; }
        }

        public string TypeName {
            get { return this.typeNameField; }
            set { this.typeNameField = value; }
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class MachineProcess {
        private long processIDField;
        private int processTypeField;
        private int versionField;
        private string mD5Field;
        private string downloadUrlField;
        private string tempUrlField;

        public long ProcessID {
            get { return this.processIDField; }
            set { this.processIDField = value; }
        }

        public int ProcessType {
            get { return this.processTypeField; }
            set { this.processTypeField = value; }
        }

        public int Version {
            get { return this.versionField; }
            set { this.versionField = value; }
        }

        public string MD5 {
            get { return this.mD5Field; }
            set { this.mD5Field = value; }
        }

        public string DownloadUrl {
            get { return this.downloadUrlField; }
            set { this.downloadUrlField = value; }
        }

        public string TempUrl {
            get { return this.tempUrlField; }
            set { this.tempUrlField = value; }
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class GetPackageListResponse {
        private bool isSuccessField;
        private string errorMessageField;
        private PackageData[] packageListField;

        public bool IsSuccess {
            get { return this.isSuccessField; }
            set { this.isSuccessField = value; }
        }

        public string ErrorMessage {
            get { return this.errorMessageField; }
            set { this.errorMessageField = value; }
        }

        public PackageData[] PackageList {
            get { return this.packageListField; }
            set { this.packageListField = value; }
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class RefreshLog {
        private string modelField;
        private int errorcodeField;
        private string machineInformationField;
        private int statusField;
        private long packageIDField;

        public string Model {
            get { return this.modelField; }
            set { this.modelField = value; }
        }

        public int Errorcode {
            get { return this.errorcodeField; }
            set { this.errorcodeField = value; }
        }

        public string MachineInformation {
            get { return this.machineInformationField; }
            set { this.machineInformationField = value; }
        }

        public int Status {
            get { return this.statusField; }
            set { this.statusField = value; }
        }

        public long PackageID {
            get { return this.packageIDField; }
            set { this.packageIDField = value; }
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class Partner {
        private System.Collections.Generic.List<PartnerAttach> attachListField;

        public System.Collections.Generic.List<PartnerAttach> AttachList {
            get { return this.attachListField; }
            set { this.attachListField = value; }
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class PartnerAttach {
        private long attachIDField;
        private int versionField;
        private string downloadUrlField;

        public long AttachID {
            get { return this.attachIDField; }
            set { this.attachIDField = value; }
        }

        public int Version {
            get { return this.versionField; }
            set { this.versionField = value; }
        }

        public string DownloadUrl {
            get { return this.downloadUrlField; }
            set { this.downloadUrlField = value; }
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class GetOffcialToolListRespones {
        private OffcialToolDate[] offcialToolListField;

        public OffcialToolDate[] OffcialToolList {
            get { return this.offcialToolListField; }
            set { this.offcialToolListField = value; }
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class PartnerResponse {
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class MachineTool {
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class MachineContent {
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class GetRootManageRespones {
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class GetMailInfo {
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class MachineLog {
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class GetFontListRespones {
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class GetMachineListRespones {
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class UnlockRequest {
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class UnlockResponse {
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class LogReport {
        private string machineGUIDField;
        private string messageField;
        private int logTypeField;
        private System.DateTime createTimeField;

        public string MachineGUID {
            get { return this.machineGUIDField; }
            set { this.machineGUIDField = value; }
        }

        public string Message {
            get { return this.messageField; }
            set { this.messageField = value; }
        }

        public int LogType {
            get { return this.logTypeField; }
            set { this.logTypeField = value; }
        }

        public System.DateTime CreateTime {
            get { return this.createTimeField; }
            set { this.createTimeField = value; }
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class UnlockLog {
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class GetRootRequest {
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class GetRootListRespones {
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class GetUnlockEmailRespones {
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class TitleImageData {
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class VCButtonLog {
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class VCMachineLog {
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class GetVCApklLogRequest {
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class VCMachineInfo {
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class MachineUserInfoResult {
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class RootForCinfo {
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class RootForCRequest {
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class RootForCResponse {
    }

    public partial class getPartnerCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal getPartnerCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public PartnerResponse Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((PartnerResponse)(this.results[0]));
            }
        }
    }

    public partial class GetMachineInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal GetMachineInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public GetMachineInfoResponse Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((GetMachineInfoResponse)(this.results[0]));
            }
        }
    }

    public partial class GetMachineInfoForCCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal GetMachineInfoForCCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public GetMachineInfoResponse Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((GetMachineInfoResponse)(this.results[0]));
            }
        }
    }

    public partial class GetToolListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal GetToolListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public MachineTool[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((MachineTool[])(this.results[0]));
            }
        }
    }

    public partial class GetPackageListByPackageTypeIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal GetPackageListByPackageTypeIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public GetPackageListResponse Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((GetPackageListResponse)(this.results[0]));
            }
        }
    }

    public partial class GetPackageListByMachineIDCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal GetPackageListByMachineIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public GetPackageListResponse Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((GetPackageListResponse)(this.results[0]));
            }
        }
    }

    public partial class GetVCRootShowCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal GetVCRootShowCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    public partial class GetRootManageUrlCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal GetRootManageUrlCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public GetRootManageRespones Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((GetRootManageRespones)(this.results[0]));
            }
        }
    }

    public partial class GetMailCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal GetMailCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public GetMailInfo Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((GetMailInfo)(this.results[0]));
            }
        }
    }

    public partial class SaveFeedbackCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal SaveFeedbackCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }

    public partial class SaveNewFeedbackCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal SaveNewFeedbackCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }

    public partial class GetFontListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal GetFontListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public GetFontListRespones Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((GetFontListRespones)(this.results[0]));
            }
        }
    }

    public partial class GetmachineListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal GetmachineListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public GetMachineListRespones Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((GetMachineListRespones)(this.results[0]));
            }
        }
    }

    public partial class GetOffcialToolListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal GetOffcialToolListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public GetOffcialToolListRespones Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((GetOffcialToolListRespones)(this.results[0]));
            }
        }
    }

    public partial class GetUnlockCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal GetUnlockCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public UnlockResponse Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((UnlockResponse)(this.results[0]));
            }
        }
    }

    public partial class GetRootListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal GetRootListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public GetRootListRespones Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((GetRootListRespones)(this.results[0]));
            }
        }
    }

    public partial class GetRootListByTypeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal GetRootListByTypeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public GetRootListRespones Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((GetRootListRespones)(this.results[0]));
            }
        }
    }

    public partial class GetunlockEmailListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal GetunlockEmailListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public GetUnlockEmailRespones Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((GetUnlockEmailRespones)(this.results[0]));
            }
        }
    }

    public partial class GetTilteImageListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal GetTilteImageListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public TitleImageData Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((TitleImageData)(this.results[0]));
            }
        }
    }

    public partial class SaveMachineUserInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal SaveMachineUserInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public MachineUserInfoResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((MachineUserInfoResult)(this.results[0]));
            }
        }
    }

    public partial class GetRootInfoForCCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal GetRootInfoForCCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public RootForCRequest Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((RootForCRequest)(this.results[0]));
            }
        }
    }

    public delegate void getPartnerCompletedEventHandler(object sender, getPartnerCompletedEventArgs e);
    public delegate void GetMachineInfoCompletedEventHandler(object sender, GetMachineInfoCompletedEventArgs e);
    public delegate void GetToolListCompletedEventHandler(object sender, GetToolListCompletedEventArgs e);
    public delegate void GetPackageListByPackageTypeIdCompletedEventHandler(object sender, GetPackageListByPackageTypeIdCompletedEventArgs e);
    public delegate void GetPackageListByMachineIDCompletedEventHandler(object sender, GetPackageListByMachineIDCompletedEventArgs e);
    public delegate void GetContentListCompletedEventHandler(object sender, GetContentListCompletedEventArgs e);
    public delegate void GetVCRootShowCompletedEventHandler(object sender, GetVCRootShowCompletedEventArgs e);
    public delegate void GetRootManageUrlCompletedEventHandler(object sender, GetRootManageUrlCompletedEventArgs e);
    public delegate void GetMailCompletedEventHandler(object sender, GetMailCompletedEventArgs e);
    public delegate void SaveMachineLogCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void SaveButtonLogCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void SaveButtonStatusCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void SaveFeedbackCompletedEventHandler(object sender, SaveFeedbackCompletedEventArgs e);
    public delegate void SaveNewFeedbackCompletedEventHandler(object sender, SaveNewFeedbackCompletedEventArgs e);
    public delegate void SaveRefreshLogCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void GetDeviceCompletedEventHandler(object sender, GetDeviceCompletedEventArgs e);
    public delegate void GetFontListCompletedEventHandler(object sender, GetFontListCompletedEventArgs e);
    public delegate void GetCompanyListCompletedEventHandler(object sender, GetCompanyListCompletedEventArgs e);
    public delegate void GetmachineListCompletedEventHandler(object sender, GetmachineListCompletedEventArgs e);
    public delegate void GetOffcialToolListCompletedEventHandler(object sender, GetOffcialToolListCompletedEventArgs e);
    public delegate void GetUnlockCompletedEventHandler(object sender, GetUnlockCompletedEventArgs e);
    public delegate void SaveApplicationFailCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void SaveLogReportCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void SaveUnlockLogCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void GetRootListCompletedEventHandler(object sender, GetRootListCompletedEventArgs e);
    public delegate void GetRootListByTypeCompletedEventHandler(object sender, GetRootListByTypeCompletedEventArgs e);
    public delegate void GetDownloadInformationListCompletedEventHandler(object sender, GetDownloadInformationListCompletedEventArgs e);
    public delegate void GetunlockEmailListCompletedEventHandler(object sender, GetunlockEmailListCompletedEventArgs e);
    public delegate void GetTilteImageListCompletedEventHandler(object sender, GetTilteImageListCompletedEventArgs e);
    public delegate void GetDeviceForCCompletedEventHandler(object sender, GetDeviceForCCompletedEventArgs e);
    public delegate void GetMachineInfoForCCompletedEventHandler(object sender, GetMachineInfoForCCompletedEventArgs e);
    public delegate void SaveVCButtonLogCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void SaveVCMachineLogCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void SaveVCApkLogCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void SaveVCMachineInfoLogCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void SaveMachineUserInfoCompletedEventHandler(object sender, SaveMachineUserInfoCompletedEventArgs e);
    public delegate void SaveRootLogForCCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void GetRootInfoForCCompletedEventHandler(object sender, GetRootInfoForCCompletedEventArgs e);
}
