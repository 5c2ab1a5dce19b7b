/*
 * Installs a set of expected APK files onto a connected Android device and reports each step
 * through the OnMemberStatus event. A caller gets the shared MemberApkManager through
 * Instance(typeID), which records the type id, and then calls Start, which runs MemberApkThread on
 * a new thread. That thread picks a folder from the type id and lists every file under it with
 * GetAllFiles. It then matches each expected MemberApkData entry to files by name and MD5, runs an
 * adb install on each match, and posts an encrypted install record to the market web service.
 * MemberApkData is the plain record that describes one expected package.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using AndroidTool.ClientBusiness.MarketService;
using System.IO;
using AndroidTool.Common;

namespace AndroidTool.ClientBusiness
{
    /// <summary>
    /// Signature for OnMemberStatus: the status kind, a percentage from 0 to 100, and a message
    /// that is shown as it stands.
    /// </summary>
    public delegate void MemberApkEvent(Object sender,EMemberApkStatus type,int nProgress,string msg);
    /// <summary>
    /// Describes one expected package. FileName is compared with the bare file name found on disk,
    /// Md5 with the hash of that file, and ApkID, ApkName and PackName go into the uploaded log
    /// record.
    /// </summary>
    public class MemberApkData
    {
        int apkID;

        public int ApkID
        {
            get { return apkID; }
            set { apkID = value; }
        }
        string apkname;

        public string ApkName
        {
            get { return apkname; }
            set { apkname = value; }
        }
        string md5;

        public string Md5
        {
            get { return md5; }
            set { md5 = value; }
        }
        string packname;

        public string PackName
        {
            get { return packname; }
            set { packname = value; }
        }
        int typeID;

        public int TypeID
        {
            get { return typeID; }
            set { typeID = value; }
        }
        string fileName;

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }
    }

	/// <summary>
	/// Singleton worker. Instance sets the type id, Start launches the scan, and all results leave
	/// through OnMemberStatus, raised on the worker thread.
	/// </summary>
	public class MemberApkManager
	{
		private string appPath = "";
		private static MemberApkManager instance;
		private Thread thread;
        /// <summary>
        /// Public and static, so any code holding the type can take the same lock. Here it is held
        /// around each file's hash check, install and upload.
        /// </summary>
        public static object installLock = new object();
        /// <summary>
        /// Static and overwritten by every Instance call. The worker thread reads it only when it
        /// runs, so the last value set before then decides the folder and the list.
        /// </summary>
        private static Int32 apkTypeId = 0;
        /// <summary>
        /// Shared result list for GetAllFiles. The method returns this same instance, so a later
        /// call clears and refills the list an earlier caller still holds.
        /// </summary>
        List<string> files = new List<string>();
        public event MemberApkEvent OnMemberStatus;

		public MemberApkManager()
		{
			
		}

        /// <summary>
        /// Returns the one shared instance, creating it on first use, but always replaces apkTypeId
        /// even when the instance already exists.
        /// </summary>
        public static MemberApkManager Instance(int typeID)
		{
            apkTypeId = typeID;
			if (instance == null) 
			{
				instance=new MemberApkManager();
			}
			return instance;
		}
        /// <summary>
        /// Each call builds and starts a fresh thread. The previous thread reference is dropped
        /// without being checked.
        /// </summary>
        public void Start()
		{
			thread = new Thread(MemberApkThread);
            thread.Start();
		}
        /// <summary>
        /// Collects full paths of all files under strFolderPath, recursing into subfolders. Any
        /// exception, such as a missing folder, is swallowed, and the list collected so far is
        /// returned.
        /// </summary>
        public List<string> GetAllFiles(string strFolderPath)
        {
            files.Clear();
            try
            {
                DirectoryInfo folder = new DirectoryInfo(strFolderPath);

               
                FileSystemInfo[] fileInfoArr = folder.GetFileSystemInfos();

             




                foreach (FileSystemInfo fileInfo in fileInfoArr)

                {

                    if (fileInfo is FileInfo) //是文件则直接加入列表

                    {
                        string filenamepath = fileInfo.FullName;
                        files.Add(filenamepath);
                        
                        
                    }

                    if (fileInfo is DirectoryInfo) //是目录则递归遍历

                    {

                        // The recursive call clears the shared list, so the entries gathered so
                        // far are saved first and put back in front afterwards. Example: a folder
                        // holding a.apk, sub/b.apk and c.apk gives [a] → save [a] → recursion
                        // leaves [b] → insert gives [a,b] → then [a,b,c].
                        List<string> found = new List<string>(files);
                        GetAllFiles(fileInfo.FullName);
                        files.InsertRange(0, found);
                        

                    }

                }

            }

            catch

            { }
            return files;
        }

        /// <summary>
        /// Worker body: choose the folder, scan it, then for every expected package try each
        /// scanned file with the same name. A scan summary is built along the way and sent with the
        /// final END event.
        /// </summary>
        private void MemberApkThread()
        {
            // Type ids 1, 2 and 3 each select a fixed subfolder of the application base directory.
            // For any other id, appPath keeps its previous value, which is empty on the first run.
            if (apkTypeId == 1)
            {
                appPath = System.AppDomain.CurrentDomain.BaseDirectory + "酷安";

            }
            if (apkTypeId == 2)
            {
                appPath = System.AppDomain.CurrentDomain.BaseDirectory + "应用汇";

            }
            if (apkTypeId == 3)
            {
                appPath = System.AppDomain.CurrentDomain.BaseDirectory + "安智";

            }

            OnMemberStatus(this, EMemberApkStatus.BEGIN, 0, "开始扫描会员软件."); 
            
            List<string> fileList = GetAllFiles(appPath);
            // Expected packages for this type id. An empty list ends the run at once with progress
            // 0.
            List<MemberApkData> apks = DownloaderData.getMemberDataList(apkTypeId);
            if (apks.Count == 0)
            {
                OnMemberStatus(this, EMemberApkStatus.END, 0, "没有符合的安装软件.");         
                return;
            }
            int apkIndex = 0;
            int progress = 0;
            string summary = string.Empty;
            bool installed = false;
            foreach (MemberApkData apk in apks)
            {
                apkIndex++;
                
               
                // Integer percentage by package position. With 3 packages: 1*100/3 = 33, 2*100/3 =
                // 66, 3*100/3 = 100.
                progress = (apkIndex * 100 / (apks.Count));
                

                
                // Every file is tried against the current package. A file name found in several
                // subfolders is therefore hashed, installed and logged once per copy.
                foreach (string filename in fileList)
                {
                    lock (installLock)
                    {
                        if (apk.FileName == Path.GetFileName(filename))
                        {
                            // The MD5 of the file on disk and the expected value are both
                            // lowercased, so hex case does not matter.
                            string fileMd5 = MD5.MD5Hash(filename);
                            if (fileMd5.ToLower() == apk.Md5.ToLower())
                            {
                                OnMemberStatus(this, EMemberApkStatus.INSTALL, progress, "正在安装软件[" + Path.GetFileName(filename)+"]");
                                // The path is wrapped in quotes so paths with spaces reach adb as
                                // a single argument.
                                string result = AdbManager.Run("install \"" + filename + "\"");
                                // A device-offline reply stops the whole run. It sends END at 100
                                // with the summary so far, plus this file's name, and skips both
                                // the upload and the remaining packages.
                                if (result.IndexOf("error: device offline") >= 0)
                                {
                                    //如果安装过程中链接断开则退出本次的安装，返回错误信息，不在继续安装，因为是顺序安装应用软件
                                    installed = false;
                                    summary += apk.FileName + ".";
                                    OnMemberStatus(this, EMemberApkStatus.END, 100, summary);
                                    return;
                                }
                                Thread.Sleep(1000);
                                // Only a reply that contains "Success" counts as installed. Any
                                // other output is reported as FAIL and appended to the summary.
                                if (result.IndexOf("Success") >= 0)
                                {
                                    installed = true;
                                    summary += apk.FileName + "软件安装成功,";
                                    OnMemberStatus(this, EMemberApkStatus.SUCCESS, progress, "软件安装成功.");


                                }
                                else
                                {
                                    installed = false;
                                    summary += apk.FileName + "软件安装失败,";
                                    OnMemberStatus(this, EMemberApkStatus.FAIL, progress, "软件安装失败.");
                                }
                            }
                            else
                            {
                                // A hash mismatch skips the install but still falls through to the
                                // upload below, with installed false.
                                installed = false;
                                summary += apk.FileName + "MD5信息不匹配";
                                OnMemberStatus(this, EMemberApkStatus.FAIL, progress, "MD5码不匹配,终止安装" + apk.ApkName + "应用.");
                            }
                            //采集信息
                            #region 网站的上传数据
                            try
                            {
                                // The upload runs only when the user is logged in. Any failure
                                // while building or sending it is swallowed, so logging never
                                // stops the install loop.
                                ZallerixAPI api = ZallerixAPI.Instance();
                                AndroidInfomation info = AndroidInfomation.Instance();

                                if (api.IsLogin())
                                {
                                    MarketService.market marketClient = new MarketService.market();
                                    // Overrides the service address from settings with the
                                    // configured base URL plus the fixed service path.
                                    marketClient.Url = AndroidInfomation.Instance().ZallerixUrl + "/api/market.asmx";
                                    //未加密的数据组合
                                    StringBuilder content = new StringBuilder();
                                    content.Append(api._userid);
                                    content.Append("|");
                                    content.Append(apk.ApkID);
                                    content.Append("|");
                                    content.Append(apk.ApkName);
                                    content.Append("|");
                                    string imei = info.IMEI;
                                    content.Append(imei);
                                    content.Append("|");
                                    content.Append(apk.PackName);
                                    content.Append("|");
                                    if (info.MachineInfo != null)
                                    {
                                        content.Append(info.MachineInfo.MachineID);
                                    }
                                    else
                                    {
                                        content.Append("");
                                    }
                                    // Pipe-joined record: user id|apk id|apk name|IMEI|package
                                    // name|machine id. The last field is empty when no machine
                                    // info exists.
                                    string contentAPK = content.ToString();
                                    //des密钥
                                    string desKeyAPK = DES.CreateRandomCode(24);
                                    //Des加密后的数据
                                    string desContentAPK = DES.Encrypt3DES(contentAPK, desKeyAPK);
                                    //des密钥的rsa加密数值
                                    string clientKeyApk = api.RSAEncrypt(api.ServerPublicKey, desKeyAPK);
                                    // The record is 3DES-encrypted under a fresh random
                                    // 24-character key. That key is RSA-encrypted with the server
                                    // public key, and both go out together with the connection id
                                    // and the install result.
                                    marketClient.SaveApkLog(api.ConnectID, clientKeyApk, desContentAPK,installed);
                                }
                            }
                            catch
                            {
                            }
                            #endregion
                        }
                    }
                }
            }
            // Sent after all packages are processed, carrying the accumulated summary text.
            OnMemberStatus(this, EMemberApkStatus.END, 100, summary);         
		}
	}
}
