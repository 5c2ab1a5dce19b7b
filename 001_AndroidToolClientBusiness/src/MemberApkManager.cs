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
    public delegate void MemberApkEvent(Object sender,EMemberApkStatus type,int nProgress,string msg);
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

	public class MemberApkManager
	{
		private string appPath = "";
		private static MemberApkManager instance;
		private Thread thread;
        public static object _obj = new object();
        private static Int32 apkTypeId = 0;
        List<string> files = new List<string>();
        public event MemberApkEvent OnMemberStatus;

		public MemberApkManager()
		{
			
		}

        public static MemberApkManager Instance(int typeID)
		{
            apkTypeId = typeID;
			if (instance == null) 
			{
				instance=new MemberApkManager();
			}
			return instance;
		}
        public void Start()
		{
			thread = new Thread(MemberApkThread);
            thread.Start();
		}
        public List<string> showErveryFile(string strFolderPath)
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

                        List<string> found = new List<string>(files);
                        showErveryFile(fileInfo.FullName);
                        files.InsertRange(0, found);
                        

                    }

                }

            }

            catch

            { }
            return files;
        }

        private void MemberApkThread()
        {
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
            
            List<string> filelist = new List<string>();
            filelist = showErveryFile(appPath);
            List<MemberApkData> apkslist = DownloaderData.getMemberDataList(apkTypeId);
            if (apkslist.Count == 0)
            {
                OnMemberStatus(this, EMemberApkStatus.END, 0, "没有符合的安装软件.");         
                return;
            }
            int itemp = 0;
            int iprogress = 0;
            string allmsg = string.Empty;
            bool istatus = false;
            foreach (MemberApkData en in apkslist)
            {
                itemp++;
                
               
                iprogress = (itemp * 100 / (apkslist.Count));
                

                
                foreach (string filename in filelist)
                {
                    lock (_obj)
                    {
                        if (en.FileName == Path.GetFileName(filename))
                        {
                            string md5Last = MD5.MD5Hash(filename);
                            if (md5Last.ToLower() == en.Md5.ToLower())
                            {
                                OnMemberStatus(this, EMemberApkStatus.INSTALL, iprogress, "正在安装软件[" + Path.GetFileName(filename)+"]");
                                string result = AdbManager.Run("install \"" + filename + "\"");
                                if (result.IndexOf("error: device offline") >= 0)
                                {
                                    //如果安装过程中链接断开则退出本次的安装，返回错误信息，不在继续安装，因为是顺序安装应用软件
                                    istatus = false;
                                    allmsg += en.FileName + ".";
                                    OnMemberStatus(this, EMemberApkStatus.END, 100, allmsg);
                                    return;
                                }
                                Thread.Sleep(1000);
                                if (result.IndexOf("Success") >= 0)
                                {
                                    istatus = true;
                                    allmsg += en.FileName + "软件安装成功,";
                                    OnMemberStatus(this, EMemberApkStatus.SUCCESS, iprogress, "软件安装成功.");


                                }
                                else
                                {
                                    istatus = false;
                                    allmsg += en.FileName + "软件安装失败,";
                                    OnMemberStatus(this, EMemberApkStatus.FAIL, iprogress, "软件安装失败.");
                                }
                            }
                            else
                            {
                                istatus = false;
                                allmsg += en.FileName + "MD5信息不匹配";
                                OnMemberStatus(this, EMemberApkStatus.FAIL, iprogress, "MD5码不匹配,终止安装" + en.ApkName + "应用.");
                            }
                            //采集信息
                            #region 网站的上传数据
                            try
                            {
                                ZallerixAPI _freegapi = ZallerixAPI.Instance();
                                AndroidInfomation _androidinfo = AndroidInfomation.Instance();

                                if (_freegapi.IsLogin())
                                {
                                    MarketService.market ms = new MarketService.market();
                                    ms.Url = AndroidInfomation.Instance().ZallerixUrl + "/api/market.asmx";
                                    //未加密的数据组合
                                    StringBuilder sbl = new StringBuilder();
                                    sbl.Append(_freegapi._userid);
                                    sbl.Append("|");
                                    sbl.Append(en.ApkID);
                                    sbl.Append("|");
                                    sbl.Append(en.ApkName);
                                    sbl.Append("|");
                                    string imei = _androidinfo.IMEI;
                                    sbl.Append(imei);
                                    sbl.Append("|");
                                    sbl.Append(en.PackName);
                                    sbl.Append("|");
                                    if (_androidinfo.MachineInfo != null)
                                    {
                                        sbl.Append(_androidinfo.MachineInfo.MachineID);
                                    }
                                    else
                                    {
                                        sbl.Append("");
                                    }
                                    string contentAPK = sbl.ToString();
                                    //des密钥
                                    string desKeyAPK = DES.CreateRandomCode(24);
                                    //Des加密后的数据
                                    string desContentAPK = DES.Encrypt3DES(contentAPK, desKeyAPK);
                                    //des密钥的rsa加密数值
                                    string ClientKeyapk = _freegapi.RSAEncrypt(_freegapi.ServerPublicKey, desKeyAPK);
                                    ms.SaveApkLog(_freegapi.ConnectID, ClientKeyapk, desContentAPK,istatus);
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
            OnMemberStatus(this, EMemberApkStatus.END, 100, allmsg);         
		}
	}
}
