/*
 * Holds client-wide state in one object: flags for connection, device and run status, machine and
 * advertising data, SQLite connection strings, service URLs and the IMEI. Callers share one object
 * through Instance(), whose constructor only sets defaults. Init must then run once. It creates
 * the per-user data folder and uses a WMI processor query to pick the 64-bit flag and display
 * name. It also builds every connection string, reads the three service URLs from app settings and
 * computes IsWin7. InitIMEI is a separate step that fills the IMEI from SystemBackupManager.
 */
using System;
using System.Data.SQLite;
using System.Management;
using System.Web;
using System.Configuration;
using AndroidTool.ClientBusiness.Package;

namespace AndroidTool.ClientBusiness
{
    public class AndroidInfomation
    {

        /// <summary>
        /// Backing field for Instance(). It is created on first use and returned to every later
        /// caller, while objects made with the public constructor stay separate.
        /// </summary>
        private static AndroidInfomation _instance;
        public string TempVersion = "1.0.2.746";
        public long RefreshID;

        public DownloaderItem ReadyItem;

        /// <summary>
        /// Stays false until Init computes it from the OS version, because the constructor never
        /// assigns it.
        /// </summary>
        public bool IsWin7 = false;
        /// <summary>
        /// Sets defaults only: CurrentDir is empty and the connection strings and RecommendRomUrl
        /// remain null until Init runs. DataLocalPath is the one path fixed here, under the local
        /// application data folder rather than the Documents folder that Init uses.
        /// </summary>
        public AndroidInfomation()
        {
            OtherType = 0;
            RefreshType = 0;
            IsConnect = false;
            IsRuning = false;
            mobileMode = null;
            ToolName = string.Empty;
            Is64 = false;
            IsFirst = true;
            IsInstallDevice = false;
            IsClose = false;
            IsRecovery = false;
            IsThunder = false;
            IsDianxin = true;
            IsUSBConnect = true;
            BackupName = string.Empty;
            ServiceUrl = string.Empty;
            UpgradeUrl = string.Empty;
            CurrentPartner = null;
            IsPause = false;
            LastRom = string.Empty;
            PublicKey = "YOUR_PUBLIC_KEY";

            IsFreeg = false;

            MachineGuiD = null;
            DataLocalPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\BaiduPhonew";

            issuccess = false;
            CurrentDir = string.Empty;
            IsThreeG = false;
            IsYingchi = false;
            InstallSetLoad = 1;//默认一级
        }

        string _CurrentDir;
        int _RefreshType;
        string _LastRom;
        string _ServiceUrl;
        string _UpgradeUrl;
        string _RecommendRomUrl;

        string _FreegUrl;
        /// <summary>
        /// Starts as an empty string rather than null, so IMEI reads as "" until InitIMEI or the
        /// setter fills it.
        /// </summary>
        private string _IMEI = string.Empty;
        bool _IsRoot;
        bool _IsSu;
        bool _IsClose;
        bool _IsThunder;
        bool _IsUSBConnect;
        bool _IsConnect;
        bool _IsDianxin;
        bool _IsRecovery;
        int _OtherType;
        bool _IsRuning;
        bool _IsPause;
        MobileMode _mobileMode;
        MobileMode _LastmobileMode;
        string _ToolName;
        bool _Is64;
        bool _IsFirst;
        bool _IsInstallDevice;
        GetMachineInfoResponse _MachineInfo;
        GetMachineInfoResponse _RefreshMachineInfo;
        GetMachineInfoResponse _LastMachineInfo;
        AdvertiseData _AdvertiseInfo;
        bool _isRunninginHomePage;
        int _isHomePageFirst;
        bool _issuccess;
        PackageData _CurrentPackage;

        bool _SkipUpdate;
        string _BackupName;
        string _SqliteConnString;
        string _MemberdataConnString;
        string _OldSqliteConnString;
        string _InstallConnString;
        string _DeviceConnString;
        Partner _CurrentPartner;
        string _PublicKey;
        bool _IsFreeg;
        bool _IsYingchi;
        string _MachineGuiD;
        string _DataLocalPath;
        bool _IsThreeG;
        int _InstallSetLoad;


        public string CurrentDir
        {
            get { return _CurrentDir; }
            set { _CurrentDir = value; }
        }
        public int RefreshType
        {
            get { return _RefreshType; }
            set { _RefreshType = value; }
        }
        public string LastRom
        {
            get { return _LastRom; }
            set { _LastRom = value; }
        }
        public string ServiceUrl
        {
            get { return _ServiceUrl; }
            set { _ServiceUrl = value; }
        }
        public string UpgradeUrl
        {
            get { return _UpgradeUrl; }
            set { _UpgradeUrl = value; }
        }
        public string RecommendRomUrl
        {
            get { return _RecommendRomUrl; }
            set { _RecommendRomUrl = value; }
        }

        public string FreegUrl
        {
            get { return _FreegUrl; }
            set { _FreegUrl = value; }
        }
        public string IMEI
        {
            get { return _IMEI; }
            set { _IMEI = value; }
        }

        /// <summary>
        /// Each call overwrites the stored value with whatever GetIMEI currently returns. Init does
        /// not call this method, so callers invoke it separately.
        /// </summary>
        public void InitIMEI()
        {

           _IMEI= SystemBackupManager.GetIMEI();
            
        }

        public bool IsRoot
        {
            get { return _IsRoot; }
            set { _IsRoot = value; }
        }
        public bool IsSu
        {
            get { return _IsSu; }
            set { _IsSu = value; }
        }
        public bool IsClose
        {
            get { return _IsClose; }
            set { _IsClose = value; }
        }
        public bool IsThunder
        {
            get { return _IsThunder; }
            set { _IsThunder = value; }
        }
        public bool IsUSBConnect
        {
            get { return _IsUSBConnect; }
            set { _IsUSBConnect = value; }
        }
        public bool IsConnect
        {
            get { return _IsConnect; }
            set { _IsConnect = value; }
        }
        public bool IsDianxin
        {
            get { return _IsDianxin; }
            set { _IsDianxin = value; }
        }
        public bool IsRecovery
        {
            get { return _IsRecovery; }
            set { _IsRecovery = value; }
        }
        public int OtherType
        {
            get { return _OtherType; }
            set { _OtherType = value; }
        }

        public bool IsRuning
        {
            get { return _IsRuning; }
            set { _IsRuning = value; }
        }


        public bool IsPause
        {
            get { return _IsPause; }
            set { _IsPause = value; }
        }

        public MobileMode mobileMode
        {
            get { return _mobileMode; }
            set { _mobileMode = value; }
        }

        public MobileMode LastmobileMode
        {
            get { return _LastmobileMode; }
            set { _LastmobileMode = value; }
        }

        public string ToolName
        {
            get { return _ToolName; }
            set { _ToolName = value; }
        }

        public bool Is64
        {
            get { return _Is64; }
            set { _Is64 = value; }
        }

        public bool IsFirst
        {
            get { return _IsFirst; }
            set { _IsFirst = value; }
        }

        public bool IsInstallDevice
        {
            get { return _IsInstallDevice; }
            set { _IsInstallDevice = value; }
        }

        public GetMachineInfoResponse MachineInfo
        {
            get { return _MachineInfo; }
            set { _MachineInfo = value; }
        }

        public GetMachineInfoResponse RefreshMachineInfo
        {
            get { return _RefreshMachineInfo; }
            set { _RefreshMachineInfo = value; }
        }

        public GetMachineInfoResponse LastMachineInfo
        {
            get { return _LastMachineInfo; }
            set { _LastMachineInfo = value; }
        }

        public AdvertiseData AdvertiseInfo
        {
            get { return _AdvertiseInfo; }
            set { _AdvertiseInfo = value; }
        }


        public bool isRunninginHomePage
        {
            get { return _isRunninginHomePage; }
            set { _isRunninginHomePage = value; }
        }


        public int isHomePageFirst
        {
            get { return _isHomePageFirst; }
            set { _isHomePageFirst = value; }
        }

        public bool issuccess
        {
            get { return _issuccess; }
            set { _issuccess = value; }
        }

        public PackageData CurrentPackage
        {
            get { return _CurrentPackage; }
            set { _CurrentPackage = value; }
        }

        public bool SkipUpdate
        {
            get { return _SkipUpdate; }
            set { _SkipUpdate = value; }
        }

        public string BackupName
        {
            get { return _BackupName; }
            set { _BackupName = value; }
        }

        public string SqliteConnString
        {
            get { return _SqliteConnString; }
            set { _SqliteConnString = value; }
        }


        public string MemberdataConnString
        {
            get { return _MemberdataConnString; }
            set { _MemberdataConnString = value; }
        }
        public string OldSqliteConnString
        {
            get { return _OldSqliteConnString; }
            set { _OldSqliteConnString = value; }
        }

        public string InstallConnString
        {
            get { return _InstallConnString; }
            set { _InstallConnString = value; }
        }

        public string DeviceConnString
        {
            get { return _DeviceConnString; }
            set { _DeviceConnString = value; }
        }

        public Partner CurrentPartner
        {
            get { return _CurrentPartner; }
            set { _CurrentPartner = value; }
        }
        public string PublicKey
        {
            get { return _PublicKey; }
            set { _PublicKey = value; }
        }

        public bool IsFreeg
        {
            get { return _IsFreeg; }
            set { _IsFreeg = value; }
        }

        public bool IsYingchi
        {
            get { return _IsYingchi; }
            set { _IsYingchi = value; }
        }

        public string MachineGuiD
        {
            get { return _MachineGuiD; }
            set { _MachineGuiD = value; }
        }

        public string DataLocalPath
        {
            get { return _DataLocalPath; }
            set { _DataLocalPath = value; }
        }

        public bool IsThreeG
        {
            get { return _IsThreeG; }
            set { _IsThreeG = value; }
        }


        public int InstallSetLoad
        {
            get { return _InstallSetLoad; }
            set { _InstallSetLoad = value; }
        }


        /// <summary>
        /// Lazily creates the shared object on the first call and returns the same one afterwards.
        /// It does not call Init, so paths, URLs and connection strings stay unset until a caller
        /// runs Init once.
        /// </summary>
        public static AndroidInfomation Instance()
        {
            if (_instance == null)
                _instance = new AndroidInfomation();
            return _instance;
        }
        public void Init()
        {
            // The folder is checked and created before the trailing backslash is added, so Exists
            // and CreateDirectory receive the bare folder path.
            CurrentDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\BaiduPhonew";
     
            // Any failure to create the folder is ignored, and Init carries on with the same path
            // either way.
            try
            {
                if (!System.IO.Directory.Exists(CurrentDir))
                {
                    System.IO.Directory.CreateDirectory(CurrentDir);
                }
            }
            catch { }
    // The trailing separator lets file names be appended directly: CurrentDir + "Install.db"
    // yields a file inside the folder.
    CurrentDir+="\\";
            string dataWidth = null;
            // Only NotImplementedException is caught, which leaves dataWidth null. Any other
            // exception from the WMI query leaves Init before the connection strings and URLs are
            // set.
            try { dataWidth = Detect3264(); } catch (NotImplementedException) { } // Mono has no WMI
            // Only the exact string "64" selects the 64-bit flag and name. "32", null or any other
            // value takes the else branch and sets Is64 to false.
            if (dataWidth == "64")
            {
                Is64 = true;
                ToolName = "百度手机助手64位版";
            }
            else
            {
                Is64 = false;
                ToolName = "百度手机助手";
            }
            string mobileDbPath = CurrentDir + "AndroidTool.db";
            // "data source=" followed by a file path is the System.Data.SQLite connection-string
            // form used for every database string below.
            SqliteConnString = "data source=" + mobileDbPath;

            
            // memberdata.db and the device AndroidTool.db resolve under the application's base
            // directory instead of the per-user CurrentDir.
            MemberdataConnString = "data source=" + AppDomain.CurrentDomain.BaseDirectory   + "Data\\memberdata.db";

            string installPath =CurrentDir + "Install.db";
            InstallConnString = "data source=" + installPath;
            string oldMobileDbPath = CurrentDir + "AndroidTool.db";
            OldSqliteConnString = "data source=" + oldMobileDbPath;

            string deviceDbPath = AppDomain.CurrentDomain.BaseDirectory + "AndroidTool.db";
            DeviceConnString = "data source=" + deviceDbPath;

            // All three keys must be present in app settings. A missing key yields null, and
            // ToString then throws NullReferenceException, which ends Init with IsWin7 still
            // false.
            ServiceUrl =ConfigurationSettings.AppSettings["ServiceUrl"].ToString();
            UpgradeUrl = ConfigurationSettings.AppSettings["UpgradeUrl"].ToString();
            RecommendRomUrl = ConfigurationSettings.AppSettings["RecommendRomUrl"].ToString();

            // This URL is fixed in code rather than read from configuration like the three above.
            FreegUrl = "http://openbox.mobilem.360.cn";

             // Holds for any NT-family OS with major version 6 or higher. For example, version 6.1
             // gives true and 5.1 gives false, and a non-NT platform always gives false.
             IsWin7 = (Environment.OSVersion.Platform == PlatformID.Win32NT) && (Environment.OSVersion.Version.Major >= 6);
        }

        /// <summary>
        /// Queries the local root\CIMV2 namespace for Win32_Processor.DataWidth and returns it as a
        /// string. The loop overwrites dataWidth for each processor, so with several processors the
        /// last one's value is returned, and with none the result is null.
        /// </summary>
        public string Detect3264()
        {

            ConnectionOptions options = new ConnectionOptions();
            ManagementScope scope = new ManagementScope("\\\\localhost\\root\\CIMV2", options);
            ObjectQuery query = new ObjectQuery("SELECT DataWidth FROM Win32_Processor");
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query);
            ManagementObjectCollection processors = searcher.Get();
            string dataWidth = null;
            foreach (ManagementObject processor in processors)
            {
                dataWidth = processor["DataWidth"].ToString();
            }
            processors.Dispose();
            searcher.Dispose();
            return dataWidth;

        }
    }
}
