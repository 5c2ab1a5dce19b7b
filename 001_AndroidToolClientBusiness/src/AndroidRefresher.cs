/*
 * Runs one flashing, backup, restore or recovery pass for the connected Android device as a chain
 * of steps, where each step starts the next one either directly or from a download-completion
 * callback. Start checks the machine info held by AndroidInfomation, builds the package and tool
 * paths, and launches AsynRefresh on a new thread. That thread imports a local ROM if one is
 * given, then reuses the extracted flashing tool or downloads it. From there RefreshTool, the
 * optional partner attachment download and ProcessDonow with its package download lead into
 * ProcessServerLocalMsg, which builds an IRefreshProcess handle, configures it and starts it. All
 * progress and results leave through OnRefreshStatus and OnDownload, each FAIL report is paired
 * with clearing AndroidInfomation.IsRuning, and small text files beside the tool, attachment and
 * package folders record versions so later runs can skip downloads.
 */
using System;
using System.Xml;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Diagnostics;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Collections.Generic;

using ICSharpCode.SharpZipLib;
using ICSharpCode.SharpZipLib.Zip;
using CSMultiThreadedWebDownloader;

using AndroidTool.Common;
using AndroidTool.AndroidInterface;
using AndroidTool.ClientBusiness.Package;
using AndroidTool.ClientBusiness.MyProcess;

namespace AndroidTool.ClientBusiness
{
    /// <summary>
    /// 刷新程序
    /// </summary>
    public class AndroidRefresher : MarshalByRefObject
    {
        /// <summary>
        /// Single shared object handed out by Instance(); Start reads RefreshType through it and
        /// every later handler works on the same fields, so two overlapping runs would share every
        /// path and flag below.
        /// </summary>
        private static AndroidRefresher instance;
        /// <summary>
        /// Both events are raised without a null check, so a handler must be attached to each
        /// before Start, otherwise the first raise throws NullReferenceException.
        /// </summary>
        public event RefreshStatusEvent OnRefreshStatus;//刷新程序事件
        public event RefreshDownloadEvent OnDownload;//下载进度事件
        private Thread thread_Refresh;//异步线程
        private PackageData package;//当前刷机码
        private PackageType type;
        /// <summary>
        /// Start recomputes all of these paths from CurrentDir and the machine, package and process
        /// IDs; the download handlers and ProcessServerLocalMsg read them afterwards, so they must
        /// stay unchanged until the run ends.
        /// </summary>
        private string packagePath = string.Empty;//当前刷机码路径
        private string packageFile = string.Empty;//当前刷机文件
        private string versionFile = string.Empty;//刷机版本
        private string toolFile = string.Empty;//刷机工具
        private string toolPath = string.Empty;//刷机工具路径
        /// <summary>
        /// Besides deciding by its presence whether the extracted tool may be reused, this is the
        /// assembly loaded into a new AppDomain when ProcessType matches none of the built-in
        /// types.
        /// </summary>
        private string processDllPath = string.Empty;//刷机版本文件
        private string moreFile = string.Empty;//刷机扩展文件
        public string RecoveryPath = string.Empty;
        /// <summary>
        /// Word for the current run kind that many status messages format in; Start overwrites it
        /// to match RefreshType, and this initializer gives the same text Start uses for REFRESH.
        /// </summary>
        private string _refreshTypeTip = Utils.GetMessage(997571336);
        /// <summary>
        /// LastDownload and counter are shared by every progress handler: each callback measures
        /// the time and bytes since the previous callback, then moves both forward.
        /// </summary>
        private DateTime LastDownload;//上一次下载开始时间
        private long counter;//统计下载速度
        private List<string> killPackages = new List<string>();//结束进程包名

        public bool AttachDone = false;
        /// <summary>
        /// The tool download completion handlers use ProcessDone as a one-shot retry marker: the
        /// first failure sets it and retries, a second failure reports FAIL. Only Instance() resets
        /// it, so a Start without a fresh Instance() call gets no retry if an earlier run already
        /// used it.
        /// </summary>
        public bool ProcessDone = false;

        /// <summary>
        /// 刷新程序实例
        /// </summary>
        public static AndroidRefresher Instance()
        {
            // The object is created on first use, but every call then resets the run options to
            // REFRESH, wipe on, backup and attach off, no recovery path and fastboot off, so
            // callers must set options after Instance() and before Start.
            if (instance == null)
                instance = new AndroidRefresher();
            instance.RefreshType = ERefreshType.REFRESH;
            instance.IsWipe = true;
            instance.IsBackup = false;
            instance.HaveAttach = false;
            instance.AttachDone = false;
            instance.ProcessDone = false;
            instance.RecoveryPath = string.Empty;
            instance.OnlyFastboot = false;
            return instance;
        }

        /// <summary>
        /// Must be called after Instance(), which clears OnlyFastboot; while set,
        /// ProcessServerLocalMsg uses FastbootWithoutRoot whatever the machine's ProcessType is.
        /// </summary>
        public void SetFastboot()
        {
            OnlyFastboot = true;
        }
        /// <summary>
        /// Chooses the text in _refreshTypeTip, whether a local ROM file is imported and
        /// attachments are considered (REFRESH only), and which attributes the flashing handle
        /// receives.
        /// </summary>
        private ERefreshType refreshType;
        public ERefreshType RefreshType
        {
            get { return refreshType; }
            set { refreshType = value; }
        }

        public bool OnlyFastboot = false;



        /// <summary>
        /// Set true by Instance(); reaches the handle as a named on/off attribute.
        /// </summary>
        private bool isWipe;
        public bool IsWipe
        {
            get { return isWipe; }
            set { isWipe = value; }
        }
        /// <summary>
        /// Set false by Instance(); reaches the handle as a named on/off attribute.
        /// </summary>
        private bool isBackup;
        public bool IsBackup
        {
            get { return isBackup; }
            set { isBackup = value; }
        }
        /// <summary>
        /// Reaches the handle as on only when the machine's AttachType is 1; for any other type the
        /// attach attribute is sent as off.
        /// </summary>
        private bool haveAttach;
        public bool HaveAttach
        {
            get { return haveAttach; }
            set { haveAttach = value; }
        }

        /// <summary>
        /// 取消刷机程序
        /// </summary>
        public void Cancel()
        {
            // If the thread is still running, the abort surfaces in AsynRefresh's catch, which
            // also reports FAIL. If Start never created the thread, thread_Refresh is null, the
            // empty catch swallows the exception and IsRuning keeps its value.
            try
            {
                thread_Refresh.Abort();//终止异步线程
                AndroidInfomation info = AndroidInfomation.Instance();
                info.IsRuning = false;//释放锁定
            }
            catch { }
        }

        /// <summary>
        /// 启动刷机程序线程
        /// </summary>
        /// <param name="package"></param>
        public void Start(PackageData package)
        {
            // RefreshID is reset before any check, so it is zeroed even when the run is refused
            // below.
            AndroidInfomation info = AndroidInfomation.Instance();
            info.RefreshID = 0;
            try
            {
                // Lifts the per-host limit on concurrent HTTP connections for the whole process,
                // so the multi-connection downloads are not held to the default limit.
                ServicePointManager.DefaultConnectionLimit = int.MaxValue;
                OnRefreshStatus(this, ERefreshStatus.HTML, string.Empty);
                string currentDir = AndroidInfomation.Instance().CurrentDir;
                // Clears state a previous run left on the shared instance; RefreshTool sets
                // partnerAttach again only when an attachment applies.
                partnerAttach = null;
                this.type = null;
                // An unlisted RefreshType keeps whatever run-kind word the field already held.
                switch (instance.RefreshType)
                {
                    case ERefreshType.REFRESH:
                        _refreshTypeTip = Utils.GetMessage(997571336);
                        break;
                    case ERefreshType.BACKUP:
                        _refreshTypeTip = Utils.GetMessage(997571379);
                        break;
                    case ERefreshType.RESTORE:
                        _refreshTypeTip = Utils.GetMessage(997571366);
                        break;
                    case ERefreshType.RECOVERY:
                        _refreshTypeTip = Utils.GetMessage(997571369);
                        break;
                }
                // BEGIN is raised before the machine checks, so a refused run still shows BEGIN
                // followed by TRACE and FAIL.
                OnRefreshStatus(this, ERefreshStatus.BEGIN, string.Format(Utils.GetMessage(997571420), _refreshTypeTip));
                info.RefreshType = 1;//设置为刷机流程
                info.RefreshMachineInfo = info.MachineInfo;//本次刷机的机型

                if (info.RefreshMachineInfo == null)//机型错误，无法继续
                {
                    OnRefreshStatus(this, ERefreshStatus.TRACE, Utils.GetMessage(997571405));
                    OnRefreshStatus(this, ERefreshStatus.FAIL, Utils.GetMessage(997572908));
                    info.IsRuning = false;
                    return;
                }
                if (info.RefreshMachineInfo.Process == null)//机型不支持刷机
                {
                    OnRefreshStatus(this, ERefreshStatus.TRACE, Utils.GetMessage(997571454));
                    OnRefreshStatus(this, ERefreshStatus.FAIL, string.Format(Utils.GetMessage(997571439), _refreshTypeTip));
                    info.IsRuning = false;
                    return;
                }
                canBackup = info.RefreshMachineInfo.CanBackup;
                info.IsRuning = true;//锁定资源正式开始刷机
                this.package = package;
                // Each machine has its own package root made of CurrentDir, a fixed segment and
                // MachineID; versionFile below carries the same suffix under which NewMovePackage
                // and MoveCustomPackage store a copied single-file ROM, and moreFile is the
                // archive that ProcessDonow downloads before unpacking it into packageFile.
                packagePath = currentDir + Utils.GetMessage(997573064) + info.RefreshMachineInfo.MachineID;

                // A server package gets a subfolder named by PackageID; for a Custom package the
                // folder is the one NewMovePackage and MoveCustomPackage fill, built from the same
                // CurrentDir, segment and machine ID.
                packageFile = packagePath + Utils.GetMessage(997577727) + this.package.PackageID.ToString();
                if (this.package.PackageStatus == EPackageStatus.Custom)//自定义刷机包已由MoveCustomPackage移入
                    packageFile = packagePath + Utils.GetMessage(997573107);
                moreFile = packageFile + Utils.GetMessage(997577481);
                versionFile = packageFile + Utils.GetMessage(997577703);
                
                //取得当前刷机工具和版本
                toolPath = currentDir + Utils.GetMessage(997565568) + info.RefreshMachineInfo.Process.ProcessID;
                // The tool folder is keyed by ProcessID, so machines sharing a process share one
                // extracted tool; toolFile is where the tool archive lands before it is unpacked
                // into toolPath.
                processDllPath = toolPath + Utils.GetMessage(997565623);
                toolFile = toolPath + Utils.GetMessage(997577481);

                // Reset per run; packageFileName stays empty unless NewMovePackage keeps a ROM
                // file in place.
                _downloadingUrl = string.Empty;
                packageOldVersion = -1;
                packageFileName = string.Empty;
                CleanManager.Instance().CanRun = true;
                //启动异步线程
                thread_Refresh = new Thread(AsynRefresh);
                // Start returns as soon as the thread is launched; every later outcome arrives
                // only through the two events.
                thread_Refresh.Start();
            }
            catch (Exception e)
            {
                // Exceptions while preparing are reported as TRACE lines plus FAIL and never
                // thrown to the caller; IsRuning is released because the worker thread did not get
                // going.
                OnRefreshStatus(this, ERefreshStatus.TRACE, Utils.GetMessage(997565661));
                OnRefreshStatus(this, ERefreshStatus.TRACE, Utils.GetMessage(997579906) + e.StackTrace + e.ToString());
                OnRefreshStatus(this, ERefreshStatus.FAIL, Utils.GetMessage(997559964));
                info.IsRuning = false;
            }
        }

        /// <summary>
        /// 刷机流程异步线程
        /// </summary>
        private void AsynRefresh()
        {
            try
            {
                ServicePointManager.DefaultConnectionLimit = int.MaxValue;
                AndroidInfomation info = AndroidInfomation.Instance();

                OnRefreshStatus(this, ERefreshStatus.INFOMATION, Utils.GetMessage(997577531));
                // A local ROM is imported only for REFRESH runs and only when ShortDesc names an
                // existing file; for BACKUP and RESTORE, ProcessServerLocalMsg instead passes
                // ShortDesc to the handle as the backup name.
                if (RefreshType == ERefreshType.REFRESH && File.Exists(package.ShortDesc))
                {
                    string errormessage = string.Empty;
                    //判断是否通过文件直刷，
                    int result = NewMovePackage(info.RefreshMachineInfo.MachineID, package.ShortDesc, out errormessage);
                    // NewMovePackage returns 0 on success, 1 when SharpZipLib could not read the
                    // file, and 2 for any other exception; its error text is not reported here.
                    if (result == 1)//压缩包错误，
                    {
                        OnRefreshStatus(this, ERefreshStatus.TRACE, Utils.GetMessage(997565646));
                        OnRefreshStatus(this, ERefreshStatus.FAIL, Utils.GetMessage(997577560));
                        info.IsRuning = false;
                        return;
                    }
                    else if (result == 2)//其他错误，
                    {
                        OnRefreshStatus(this, ERefreshStatus.TRACE, Utils.GetMessage(997565695));
                        OnRefreshStatus(this, ERefreshStatus.FAIL, Utils.GetMessage(997579957));
                        info.IsRuning = false;
                        return;
                    }
                }

                OnRefreshStatus(this, ERefreshStatus.INFOMATION, Utils.GetMessage(997565672));

                MachineProcess mp = info.RefreshMachineInfo.Process;


                bool toolUpToDate = false;//是否下载刷机工具
                // The tool is reused only when processDllPath exists and the saved version is at
                // least the server's. GetVersion returns -1 for a missing or unreadable version
                // file, so any server version of 0 or more forces a download. Example: saved 3 and
                // server 4 downloads; saved 4 and server 4 reuses.
                if (File.Exists(processDllPath))
                {
                    int oldVersion = GetVersion();
                    if (mp.Version > oldVersion)//自己重新获取工具
                    {
                        toolUpToDate = false;
                    }
                    else//重用工具吧
                    {
                        toolUpToDate = true;
                    }
                }
                else
                {
                    toolUpToDate = false;
                }
                // Both branches end in RefreshTool; the download branch reaches it only from the
                // completion handler once the archive's checksum matches.
                if (toolUpToDate)
                {
                    RefreshTool();
                }
                else
                {
                    DownloadTool();
                }
            }
            catch (Exception e)
            {
                OnRefreshStatus(this, ERefreshStatus.TRACE, Utils.GetMessage(997565447));
                OnRefreshStatus(this, ERefreshStatus.TRACE, Utils.GetMessage(997579906) + e.StackTrace + e.Message);
                OnRefreshStatus(this, ERefreshStatus.FAIL, Utils.GetMessage(997565488));
                AndroidInfomation info = AndroidInfomation.Instance();
                info.IsRuning = false;
            }
        }

        ////////////////////////////////////刷机工具获取部分/////////////////////////////

        private void DownloadTool()
        {
            // The normal entry uses the primary DownloadUrl; the completion handler calls the
            // overload with true to retry from TempUrl.
            DownloadTool(false);
        }


        private void DownloadTool(bool useTempUrl)
        {
            AndroidInfomation info = AndroidInfomation.Instance();
            try
            {
                OnRefreshStatus(this, ERefreshStatus.STARTDOWNLOAD, string.Format(Utils.GetMessage(997565521), _refreshTypeTip));

                _downloadTip = string.Format(Utils.GetMessage(997565521), _refreshTypeTip);
                Uri uri = null;
                _downloadingTempFile = false;
                MachineProcess pro = info.RefreshMachineInfo.Process;
                try
                {
                    // TempUrl is used only when requested and non-empty; a retry with an empty
                    // TempUrl downloads DownloadUrl again and counts as a primary download for the
                    // progress handler.
                    if (useTempUrl == true && !string.IsNullOrEmpty(pro.TempUrl))
                    {
                        uri = new Uri(pro.TempUrl);
                        _downloadingTempFile = true;
                    }
                    else
                    {
                        uri = new Uri(pro.DownloadUrl);
                        _downloadingTempFile = false;
                    }
                }
                catch (Exception ex)
                {
                    // An unparsable or null URL fails the run at once, without falling back to the
                    // other URL.
                    OnRefreshStatus(this, ERefreshStatus.TRACE, Utils.GetMessage(997565518));
                    OnRefreshStatus(this, ERefreshStatus.TRACE, Utils.GetMessage(997579906) + ex.StackTrace + ex.Message);
                    OnRefreshStatus(this, ERefreshStatus.FAIL, Utils.GetMessage(997565567));
                    info.IsRuning = false;
                    return;
                }
                if (_downloadingTempFile)
                    OnRefreshStatus(this, ERefreshStatus.INFOMATION, string.Format(Utils.GetMessage(997565840), _refreshTypeTip));
                else
                    OnRefreshStatus(this, ERefreshStatus.INFOMATION, string.Format(Utils.GetMessage(997565861), _refreshTypeTip));
                try
                {
                    // The whole tool folder is wiped before downloading so no file from an older
                    // tool version survives the new extraction; delete and create failures are
                    // ignored here.
                    if (Directory.Exists(toolPath))
                        Directory.Delete(toolPath, true);
                }
                catch
                { }

                Thread.Sleep(2000);
                try
                {
                    Directory.CreateDirectory(toolPath);
                }
                catch
                { }
                // Starting point for the first speed the progress handler computes.
                LastDownload = DateTime.Now;
                ServicePointManager.DefaultConnectionLimit = int.MaxValue;

                // The run continues in swc_DownCompletedEx once the downloader reports completion;
                // progress goes through superDownloader_DownloadProgressChanged.
                SuperDownloader superDownloader = new SuperDownloader();
                superDownloader.OnDownloadComplete += swc_DownCompletedEx;
                superDownloader.OnDownloadProgress += superDownloader_DownloadProgressChanged;
                superDownloader.Download(uri, toolFile);
            }
            catch (Exception e)
            {
                OnRefreshStatus(this, ERefreshStatus.TRACE, Utils.GetMessage(997565896));
                OnRefreshStatus(this, ERefreshStatus.TRACE, Utils.GetMessage(997579906) + e.StackTrace + e.Message);
                OnRefreshStatus(this, ERefreshStatus.FAIL, Utils.GetMessage(997565945));
                AndroidInfomation.Instance().IsRuning = false;
            }
        }

        //下载开始
        private void swc_DownloadStarted(object sender, EventArgs e)
        {

        }

        //下载进度变化
        private void swc_DownloadProgressChanged(object sender, CSMultiThreadedWebDownloader.DownloadProgressChangedEventArgs e)
        {
            // DownloadSpeed divided by 1024 gives the whole KB/s figure; progress is the received
            // share of the total as a whole percentage, e.g. 3 MB of 12 MB gives 25.
            int dspeed = e.DownloadSpeed / 1024;//KB/秒
            int progress = (int)(Convert.ToDouble(e.ReceivedSize) / Convert.ToDouble(e.TotalSize) * 100.0);
            OnDownload(this, progress, dspeed, Utils.GetMessage(997572997));
        }

        //下载完成
        private void swc_DownCompleted(object sender, CSMultiThreadedWebDownloader.DownloadCompletedEventArgs e)
        {
            // Variant taking CSMultiThreadedWebDownloader arguments: an error or a checksum
            // mismatch fails the run with no retry; otherwise the archive is unpacked into
            // toolPath, deleted, its version recorded and RefreshTool entered.
            AndroidInfomation info = AndroidInfomation.Instance();
            try
            {
                if (e.Error != null)//下载出现错误
                {
                    OnRefreshStatus(this, ERefreshStatus.TRACE, Utils.GetMessage(997565726));
                    OnRefreshStatus(this, ERefreshStatus.TRACE, Utils.GetMessage(997579906) + e.Error.Message);
                    OnRefreshStatus(this, ERefreshStatus.FAIL, Utils.GetMessage(997565711));
                    info.IsRuning = false;
                    return;
                }
                MachineProcess pro = info.RefreshMachineInfo.Process;
                //验证文件是否下载正确
                string md5 = MD5.MD5Hash(toolFile);

                if (md5.ToLower() != pro.MD5.ToLower())//有错误
                {
                    OnRefreshStatus(this, ERefreshStatus.TRACE, Utils.GetMessage(997565734));
                    OnRefreshStatus(this, ERefreshStatus.FAIL, Utils.GetMessage(997565783));
                    info.IsRuning = false;
                    File.Delete(toolFile);//删除错误文件
                    return;
                }

                OnRefreshStatus(this, ERefreshStatus.ENDDOWNLOAD, Utils.GetMessage(997565812));
                OnRefreshStatus(this, ERefreshStatus.STARTPROCESS, Utils.GetMessage(997565799));

                OnRefreshStatus(this, ERefreshStatus.INFOMATION, string.Format(Utils.GetMessage(997566098), _refreshTypeTip));//解压刷机工具

                //开始解压
                FastZip fastZip = new FastZip();
                fastZip.ExtractZip(toolFile, toolPath, string.Empty);
                try
                {
                    File.Delete(toolFile);
                }
                catch
                { }
                SaveVersionFile(pro.Version);
                RefreshTool();
            }
            catch (Exception ex)
            {
                OnRefreshStatus(this, ERefreshStatus.TRACE, Utils.GetMessage(997566129));
                OnRefreshStatus(this, ERefreshStatus.TRACE, Utils.GetMessage(997579906) + ex.StackTrace + ex.Message);
                OnRefreshStatus(this, ERefreshStatus.FAIL, Utils.GetMessage(997566114));
                info.IsRuning = false;
            }

        }

        /// <summary>
        /// Completion handler for the tool download started by DownloadTool. A failed download or a
        /// checksum mismatch triggers one retry through DownloadTool(true), with ProcessDone as the
        /// marker, and the second failure reports FAIL. On success the archive is unpacked into
        /// toolPath, removed, its version saved so the next run can reuse the tool, and RefreshTool
        /// continues the chain.
        /// </summary>
        private void swc_DownCompletedEx(object sender, bool iscompleted, string message)
        {
            AndroidInfomation info = AndroidInfomation.Instance();
            try
            {
                if (!iscompleted)//下载出现错误
                {
                    if (!ProcessDone)
                    {
                        ProcessDone = true;
                        DownloadTool(true);
                        return;
                    }
                    //下载出现错误
                    OnRefreshStatus(this, ERefreshStatus.TRACE, Utils.GetMessage(997565726));
                    OnRefreshStatus(this, ERefreshStatus.TRACE, Utils.GetMessage(997579906) + message);
                    OnRefreshStatus(this, ERefreshStatus.FAIL, Utils.GetMessage(997565711));
                    info.IsRuning = false;
                    return;
                }
                MachineProcess pro = info.RefreshMachineInfo.Process;
                //验证文件是否下载正确
                string md5 = MD5.MD5Hash(toolFile);

                // The hash is compared case-insensitively with the server's MD5; a null server MD5
                // throws and ends in the catch below as a FAIL.
                if (md5.ToLower() != pro.MD5.ToLower())//有错误
                {
                    // The bad archive is removed before retrying; DownloadTool then also deletes
                    // and recreates the whole toolPath folder.
                    File.Delete(toolFile);
                    Thread.Sleep(2000);
                    if (!ProcessDone)
                    {
                        ProcessDone = true;
                        DownloadTool(true);
                        return;
                    }

                    OnRefreshStatus(this, ERefreshStatus.TRACE, Utils.GetMessage(997565734));
                    OnRefreshStatus(this, ERefreshStatus.FAIL, Utils.GetMessage(997565783));
                    info.IsRuning = false;
                    File.Delete(toolFile);//删除错误文件
                    return;
                }

                OnRefreshStatus(this, ERefreshStatus.ENDDOWNLOAD, Utils.GetMessage(997565812));
                OnRefreshStatus(this, ERefreshStatus.STARTPROCESS, Utils.GetMessage(997565799));

                OnRefreshStatus(this, ERefreshStatus.INFOMATION, string.Format(Utils.GetMessage(997566098), _refreshTypeTip));//解压刷机工具

                //开始解压
                FastZip fastZip = new FastZip();
                // An empty file filter makes FastZip extract every entry into toolPath, which
                // DownloadTool had emptied.
                fastZip.ExtractZip(toolFile, toolPath, string.Empty);
                Thread.Sleep(2000);
                try
                {
                    File.Delete(toolFile);
                }
                catch
                { }
                Thread.Sleep(2000);
                // The version is saved only after extraction succeeded, so an interrupted
                // extraction leaves no version file and GetVersion's -1 forces a fresh download on
                // the next run.
                SaveVersionFile(pro.Version);
                RefreshTool();
            }
            catch (Exception ex)
            {
                OnRefreshStatus(this, ERefreshStatus.TRACE, Utils.GetMessage(997566129));
                OnRefreshStatus(this, ERefreshStatus.TRACE, Utils.GetMessage(997579906) + ex.StackTrace + ex.Message);
                OnRefreshStatus(this, ERefreshStatus.FAIL, Utils.GetMessage(997566114));
                info.IsRuning = false;
            }
        }

        /// <summary>
        /// Same steps for AsyncCompletedEventArgs: a transfer error retries once through
        /// DownloadTool(true) using ProcessDone, but a checksum mismatch fails at once.
        /// </summary>
        private void swc_DownloadCompleted(object sender, AsyncCompletedEventArgs e)
        {
            AndroidInfomation info = AndroidInfomation.Instance();
            try
            {
                if (e.Error != null)//下载出现错误
                {
                    if (!ProcessDone)
                    {
                        ProcessDone = true;
                        DownloadTool(true);
                        return;
                    }

                    OnRefreshStatus(this, ERefreshStatus.TRACE, Utils.GetMessage(997565726));
                    OnRefreshStatus(this, ERefreshStatus.TRACE, Utils.GetMessage(997579906) + e.Error.Message);
                    OnRefreshStatus(this, ERefreshStatus.FAIL, string.Format(Utils.GetMessage(997566145), _refreshTypeTip));
                    info.IsRuning = false;
                    return;
                }
                MachineProcess pro = info.RefreshMachineInfo.Process;
                //验证文件是否下载正确
                string md5 = MD5.MD5Hash(toolFile);

                if (md5.ToLower() != pro.MD5.ToLower())//有错误
                {
                    OnRefreshStatus(this, ERefreshStatus.TRACE, Utils.GetMessage(997565734));
                    OnRefreshStatus(this, ERefreshStatus.FAIL, Utils.GetMessage(997565783));
                    info.IsRuning = false;
                    File.Delete(toolFile);//删除错误文件
                    return;
                }

                OnRefreshStatus(this, ERefreshStatus.ENDDOWNLOAD, Utils.GetMessage(997565812));
                OnRefreshStatus(this, ERefreshStatus.STARTPROCESS, Utils.GetMessage(997565799));

                OnRefreshStatus(this, ERefreshStatus.INFOMATION, string.Format(Utils.GetMessage(997566098), _refreshTypeTip));//解压刷机工具

                //开始解压
                FastZip fastZip = new FastZip();
                fastZip.ExtractZip(toolFile, toolPath, string.Empty);
                try
                {
                    File.Delete(toolFile);
                }
                catch
                { }
                SaveVersionFile(pro.Version);
                RefreshTool();
            }
            catch (Exception ex)
            {
                OnRefreshStatus(this, ERefreshStatus.TRACE, Utils.GetMessage(997566129));
                OnRefreshStatus(this, ERefreshStatus.TRACE, Utils.GetMessage(997579906) + ex.StackTrace + ex.Message);
                OnRefreshStatus(this, ERefreshStatus.FAIL, Utils.GetMessage(997566202));
                info.IsRuning = false;
            }
        }


        //////////////////////////////////附加包部分//////////////////////////////////

        //选择附加包
        private void RefreshTool()
        {
            // Decides whether a partner attachment is fetched before flashing; runs other than
            // REFRESH go straight to ProcessDonow.
            AndroidInfomation info = AndroidInfomation.Instance();
            try
            {
                OnRefreshStatus(this, ERefreshStatus.STARTDOWNLOAD, string.Format(Utils.GetMessage(997565981), _refreshTypeTip));
                if (RefreshType != ERefreshType.REFRESH)
                {
                    ProcessDonow();
                    return;
                }
                try
                {
                    // An attachment applies only when a partner is set, the machine's AttachType
                    // is non-zero and the partner's AttachList has entries.
                    if (info.CurrentPartner != null
                        && info.RefreshMachineInfo.AttachType != 0
                        && info.CurrentPartner.AttachList != null
                        && info.CurrentPartner.AttachList.Count > 0)
                    {
                        Partner partner = info.CurrentPartner;
                        // Attachments rotate between runs: the index saved last time is read back
                        // and advanced by one, wrapping to 0 past the end. A missing or unreadable
                        // index file yields -1, so the first run picks 0. Example with 3
                        // attachments: saved 2 becomes 3 and wraps to 0; saved 0 becomes 1.
                        int attachIndex = GetDownloadedVersion();
                        attachIndex++;
                        if (info.CurrentPartner.AttachList.Count <= attachIndex)
                            attachIndex = 0;
                        // Guards a saved index of -2 or lower, which the increment would leave
                        // negative.
                        if (attachIndex < 0)
                            attachIndex = 0;
                        partnerAttach = partner.AttachList[attachIndex];
                        string currentDir = info.CurrentDir;
                        // The attachment root and this machine's folder under it are created when
                        // absent; creation failures are ignored.
                        string attachRoot = currentDir + Utils.GetMessage(997572635);
                        string attachDir = attachRoot + Utils.GetMessage(997577727) + info.RefreshMachineInfo.MachineID;
                        try
                        {
                            if (!Directory.Exists(attachRoot))
                                Directory.CreateDirectory(attachRoot);
                        }
                        catch { }
                        try
                        {
                            if (!Directory.Exists(attachDir))
                                Directory.CreateDirectory(attachDir);
                        }
                        catch { }
                        // The index is saved before the download starts, so the next run moves on
                        // to the following attachment even if this download fails.
                        SaveDownloadedVersion(attachIndex);
                        DownloadPackage();
                        return;
                    }
                }
                catch { }

                // Reached when no attachment applies or choosing one threw: this machine's cached
                // attachment folder is deleted, so ProcessServerLocalMsg finds no attachment file
                // there, and flashing proceeds without one.
                string oldAttachDir = info.CurrentDir + Utils.GetMessage(997573261) + info.RefreshMachineInfo.MachineID;
                if (Directory.Exists(oldAttachDir))
                    Directory.Delete(oldAttachDir, true);
                ProcessDonow();
            }
            catch (Exception e)
            {
                OnRefreshStatus(this, ERefreshStatus.TRACE, Utils.GetMessage(997566000));
                OnRefreshStatus(this, ERefreshStatus.TRACE, Utils.GetMessage(997579906) + e.StackTrace + e.Message);
                OnRefreshStatus(this, ERefreshStatus.FAIL, Utils.GetMessage(997565985));
                info.IsRuning = false;
            }
        }

        private void DownloadPackage()
        {
            // Fetches the chosen partnerAttach into its own folder under this machine's attachment
            // folder, unless a file is already there whose saved version is not older than
            // partnerAttach.Version. Example: saved 2 and server 3 downloads; saved 3 skips.
            // Either way the run continues in ProcessDonow, directly or from swc_DownCompleted2Ex.
            AndroidInfomation info = AndroidInfomation.Instance();
            OnRefreshStatus(this, ERefreshStatus.STARTDOWNLOAD, string.Format(Utils.GetMessage(997566028), _refreshTypeTip));

            string currentDir = AndroidInfomation.Instance().CurrentDir;
            string attachDir = currentDir + Utils.GetMessage(997573261) + info.RefreshMachineInfo.MachineID;
            string attachPath = attachDir + Utils.GetMessage(997577727) + partnerAttach.AttachID;
            string attachFile = attachPath + Utils.GetMessage(997579886);
            bool download = false;
            if (File.Exists(attachFile))
            {
                int oldVersion = GetAttachVersion();

                if (partnerAttach.Version > oldVersion)//下载新版本
                {
                    download = true;
                }
                else//无需下载了
                {
                    download = false;
                }
            }
            else
            {
                download = true;
            }
            if (!download)
            {
                ProcessDonow();
                return;
            }
            OnRefreshStatus(this, ERefreshStatus.STARTDOWNLOAD, string.Format(Utils.GetMessage(997566049), _refreshTypeTip));

            _downloadTip = string.Format(Utils.GetMessage(997566049), _refreshTypeTip);
            OnRefreshStatus(this, ERefreshStatus.INFOMATION, Utils.GetMessage(997572699));//开始下载附加包

            // A bad DownloadUrl makes new Uri throw; with no catch in this method the exception
            // reaches the empty catch around the call in RefreshTool, and the run continues
            // without the attachment.
            Uri uri = new Uri(partnerAttach.DownloadUrl);
            OnRefreshStatus(this, ERefreshStatus.INFOMATION, string.Format(Utils.GetMessage(997566366), _refreshTypeTip));

            try
            {
                // The attachment's folder is cleared before the download; delete and create
                // failures are ignored.
                if (Directory.Exists(attachPath))
                    Directory.Delete(attachPath, true);
            }
            catch
            { }

            Thread.Sleep(2000);
            try
            {
                Directory.CreateDirectory(attachPath);
            }
            catch
            { }


            LastDownload = DateTime.Now;
            SuperDownloader superDownloader = new SuperDownloader();
            // MaxRetryTime is set to 0 only for the attachment; a failed attachment is not fatal
            // anyway, because its completion handler goes on to flash without it.
            superDownloader.MaxRetryTime = 0;
            superDownloader.OnDownloadComplete += swc_DownCompleted2Ex;
            superDownloader.OnDownloadProgress += superDownloader_DownloadProgressChanged;
            superDownloader.Download(uri, attachFile);
        }


        private void swc_DownCompleted2(object sender, CSMultiThreadedWebDownloader.DownloadCompletedEventArgs e)
        {
            // An attachment error is reported only as the end of the download, no version is
            // recorded, and flashing goes on.
            if (e.Error != null)
            {
                OnRefreshStatus(this, ERefreshStatus.ENDDOWNLOAD, string.Format(Utils.GetMessage(997566371), _refreshTypeTip));
                ProcessDonow();//下载出现错误就不用附加包进行刷机的
                return;
            }
            SaveAttachVersionFile(partnerAttach.Version);

            OnRefreshStatus(this, ERefreshStatus.ENDDOWNLOAD, string.Format(Utils.GetMessage(997566371), _refreshTypeTip));
            ProcessDonow();
        }

        /// <summary>
        /// Attachment completion: no checksum is checked. On success the attachment's version is
        /// written beside it so DownloadPackage can skip it next time; on failure nothing is
        /// written, and in both cases ProcessDonow carries on.
        /// </summary>
        void swc_DownCompleted2Ex(object sender, bool iscompleted, string message)
        {
            if (!iscompleted)//下载出现错误
            {
                OnRefreshStatus(this, ERefreshStatus.ENDDOWNLOAD, string.Format(Utils.GetMessage(997566371), _refreshTypeTip));
                ProcessDonow();//下载出现错误就不用附加包进行刷机的
                return;
            }
            SaveAttachVersionFile(partnerAttach.Version);

            OnRefreshStatus(this, ERefreshStatus.ENDDOWNLOAD, string.Format(Utils.GetMessage(997566371), _refreshTypeTip));
            ProcessDonow();
        }

        private void swc_DownloadCompleted2(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                OnRefreshStatus(this, ERefreshStatus.ENDDOWNLOAD, string.Format(Utils.GetMessage(997566371), _refreshTypeTip));
                ProcessDonow();//下载出现错误就不用附加包进行刷机的
                return;
            }
            SaveAttachVersionFile(packageOldVersion);

            OnRefreshStatus(this, ERefreshStatus.ENDDOWNLOAD, string.Format(Utils.GetMessage(997566371), _refreshTypeTip));
            ProcessDonow();
        }

        private void ProcessDonow()
        {
            // packageFile is a folder: the package archive is downloaded to moreFile and unpacked
            // into it. A folder that already exists, from an earlier download or filled by the
            // move methods for a Custom package, is used as it is, with no version or checksum
            // check.
            if (!Directory.Exists(packageFile))//刷机包还没有下载
            {
                OnRefreshStatus(this, ERefreshStatus.STARTDOWNLOAD, string.Format(Utils.GetMessage(997566028), _refreshTypeTip));
                LastDownload = DateTime.Now;
                SuperDownloader superDownloader = new SuperDownloader();
                superDownloader.OnDownloadComplete += swc_PackageDownCompletedEx;
                superDownloader.OnDownloadProgress += superDownloader_DownloadProgressChanged;
                superDownloader.Download(new Uri(package.Url), moreFile);
                return;
            }
            ProcessServerLocalMsg();
        }

        //下载状态变化
        private void superDownloader_DownloadStatus(object sender, int status, string message)
        {
            // Status 1 is reported as the end of the download plus the downloader's own message;
            // any other status re-announces the download start with _downloadTip.
            if (status == 1)
            {
                OnRefreshStatus(this, ERefreshStatus.ENDDOWNLOAD, _downloadTip);
                OnRefreshStatus(this, ERefreshStatus.INFOMATION, message);
                return;
            }
            OnRefreshStatus(this, ERefreshStatus.STARTDOWNLOAD, _downloadTip);
        }

        //下载进度变化
        private void superDownloader_DownloadProgressChanged(object sender, int progress, long received, long total)
        {
            // Turns the downloader's cumulative byte count into a speed by differencing against
            // counter and LastDownload. Example: 512000 more bytes 500 ms after the previous
            // callback gives 512000/1024 = 500 KB, divided by 500 ms and times 1000, i.e. 1000
            // KB/s. The elapsed time is truncated to whole milliseconds, and a zero interval
            // leaves the speed at 0.
            AndroidInfomation info = AndroidInfomation.Instance();
            // With IsThunder set during a primary (non-temporary) download, negative speeds are
            // not reported at all; otherwise they are clamped to 0 and always reported. A negative
            // value arises when counter still holds the byte count of an earlier download, since
            // only this method updates it.
            if (info.IsThunder && !_downloadingTempFile)
            {
                try
                {
                    DateTime time = DateTime.Now;
                    double ms = (int)time.Subtract(LastDownload).TotalMilliseconds;
                    int speed = 0;//KByte/秒
                    if (ms > 0)//防止出现零
                        speed = (int)((received - counter) / 1024 / ms * 1000);
                    LastDownload = time;
                    counter = received;
                    if (speed >= 0)
                        OnDownload(this, progress, speed, Utils.GetMessage(997572997));
                }
                catch (Exception ex)
                {
                    OnRefreshStatus(this, ERefreshStatus.TRACE, Utils.GetMessage(997579906) + ex.Message);
                }
            }
            else
            {
                try
                {
                    DateTime time = DateTime.Now;
                    double ms = (int)time.Subtract(LastDownload).TotalMilliseconds;
                    int speed = 0;//KByte/秒
                    if (ms > 0)//防止出现零
                        speed = (int)((received - counter) / 1024 / ms * 1000);
                    LastDownload = time;
                    counter = received;
                    if (speed < 0)
                        speed = 0;
                    OnDownload(this, progress, speed, Utils.GetMessage(997572997));
                }
                catch (Exception ex)
                {
                    OnRefreshStatus(this, ERefreshStatus.TRACE, Utils.GetMessage(997579906) + ex.Message);
                }
            }
        }

        //下载刷机包完成
        private void swc_PackageDownCompletedEx(object sender, bool iscompleted, string message)
        {
            // Completion of the main package download: a failed transfer or an MD5 mismatch
            // against package.MD5 ends the run, and a mismatch also deletes the archive; unlike
            // the tool download there is no retry here.
            AndroidInfomation info = AndroidInfomation.Instance();
            if (!iscompleted)//下载出现错误
            {
                OnRefreshStatus(this, ERefreshStatus.TRACE, Utils.GetMessage(997566404));
                OnRefreshStatus(this, ERefreshStatus.TRACE, Utils.GetMessage(997579906) + message);
                OnRefreshStatus(this, ERefreshStatus.FAIL, Utils.GetMessage(997566453));
                info.IsRuning = false;
                return;
            }
            //验证文件是否下载正确
            string md5 = MD5.MD5Hash(moreFile);
            if (md5.ToLower() != package.MD5.ToLower())//有错误
            {
                OnRefreshStatus(this, ERefreshStatus.TRACE, Utils.GetMessage(997566436));
                OnRefreshStatus(this, ERefreshStatus.FAIL, Utils.GetMessage(997565783));
                info.IsRuning = false;
                File.Delete(moreFile);//删除错误文件
                return;
            }

            OnRefreshStatus(this, ERefreshStatus.ENDDOWNLOAD, Utils.GetMessage(997566229));
            OnRefreshStatus(this, ERefreshStatus.STARTPROCESS, Utils.GetMessage(997566210));
            OnRefreshStatus(this, ERefreshStatus.INFOMATION, Utils.GetMessage(997566259));

            //开始解压
            FastZip fastZip = new FastZip();
            // Once unpacked, the packageFile folder exists, which makes ProcessDonow skip this
            // download on later runs; the archive is deleted right after.
            fastZip.ExtractZip(moreFile, packageFile, string.Empty);
            File.Delete(moreFile);
            // Marks the package END and writes its description into the new package folder before
            // flashing starts.
            SavePackageInfo();
            Thread.Sleep(5000);
            ProcessServerLocalMsg();
        }

        //处理刷机包的本地消息
        private void ProcessServerLocalMsg()
        {
            // Last step before flashing: runs an adb command, handles the partner attachment
            // according to AttachType, reads the IMEI if it is unknown, then builds and starts the
            // flashing handle. The attachment steps swallow their own exceptions; an exception
            // while building or starting the handle fails the run.
            AndroidInfomation info = AndroidInfomation.Instance();

            try
            {
                OnRefreshStatus(this, ERefreshStatus.INFOMATION, Utils.GetMessage(997575036));
                AdbManager.Run(Utils.GetMessage(997566294), 4);
                OnRefreshStatus(this, ERefreshStatus.INFOMATION, Utils.GetMessage(997566272));

                try//处理刷机附加包
                {
                    // For AttachType 2 the attachment zip is unpacked into a scratch folder, every
                    // file found in the apkDir folder is passed to ApkManager.AddApks with the
                    // package's single-file path, the outcome is logged, and the scratch folder is
                    // removed. If apkDir is missing, GetFiles throws and the empty catch ends this
                    // step.
                    if (info.RefreshMachineInfo.AttachType == 2 && partnerAttach != null)
                    {
                        string currentDir = info.CurrentDir;
                        string attachFile = currentDir + Utils.GetMessage(997573261) + info.RefreshMachineInfo.MachineID + Utils.GetMessage(997577727) + partnerAttach.AttachID + Utils.GetMessage(997579886);
                        string attachDir = currentDir + Utils.GetMessage(997566329);
                        string apkDir = currentDir + Utils.GetMessage(997566317);
                        if (File.Exists(attachFile))
                        {
                            if (Directory.Exists(attachDir))
                            {
                                Directory.Delete(attachDir, true);
                            }

                            Thread.Sleep(4000);//解压需要等待
                            Directory.CreateDirectory(attachDir);
                            Thread.Sleep(2000);//解压需要等待
                            FastZip fastZip = new FastZip();
                            fastZip.ExtractZip(attachFile, attachDir, string.Empty);
                            DirectoryInfo apkDirInfo = new DirectoryInfo(apkDir);
                            List<string> apklist = new List<string>();
                            foreach (FileInfo apk in apkDirInfo.GetFiles())
                            {
                                apklist.Add(apk.FullName);
                            }
                            // With no files found, the package is left as it is and nothing is
                            // logged.
                            if (apklist.Count > 0)
                            {
                                bool apksAdded = ApkManager.AddApks(apklist, packageFile + Utils.GetMessage(997577703));
                                if (apksAdded)
                                    LogManager.SaveLogReport(info.MachineGuiD, Utils.GetMessage(997564570), 4);
                                else
                                    LogManager.SaveLogReport(info.MachineGuiD, Utils.GetMessage(997564552), 4);
                            }

                            Directory.Delete(attachDir, true);
                        }
                    }
                }
                catch { }
                OnRefreshStatus(this, ERefreshStatus.INFOMATION, Utils.GetMessage(997579979));

                #region 处理附加包
                try
                {
                    // AttachType 1 instead sends the attachment through two adb commands, the
                    // second built around the attachment file's local path.
                    if (partnerAttach != null && info.RefreshMachineInfo.AttachType == 1)
                    {
                        string attachFile = info.CurrentDir + Utils.GetMessage(997573261) + info.RefreshMachineInfo.MachineID + Utils.GetMessage(997577727) + partnerAttach.AttachID + Utils.GetMessage(997579886);
                        if (File.Exists(attachFile))
                        {
                            OnRefreshStatus(this, ERefreshStatus.INFOMATION, Utils.GetMessage(997564595));
                            AdbManager.Run(Utils.GetMessage(997580184), 2);
                            OnRefreshStatus(this, ERefreshStatus.INFOMATION, Utils.GetMessage(997564624));
                            AdbManager.Run(Utils.GetMessage(997577796) + attachFile + Utils.GetMessage(997580192), 60);
                        }
                    }
                }
                catch { }
                #endregion
                //执行系统备份
                OnRefreshStatus(this, ERefreshStatus.INFOMATION, Utils.GetMessage(997580233));
                SystemBackupManager sbm = new SystemBackupManager();
                //拿到IMEI
                if (string.IsNullOrEmpty(info.IMEI) || info.IMEI.ToLower() == Utils.GetMessage(997580286))
                {
                    string data = AdbManager.Shell(Utils.GetMessage(997580257), false);
                    string[] lines = data.Split(Utils.GetMessage(997580038).ToCharArray());
                    for (int i = 0; i < lines.Length; i++)
                    {
                        if (lines[i].IndexOf(Utils.GetMessage(997580047)) >= 0)
                        {
                            info.IMEI = lines[i].Split(Utils.GetMessage(997580095).ToCharArray())[1].Trim();
                        }
                    }
                }
                OnRefreshStatus(this, ERefreshStatus.INFOMATION, Utils.GetMessage(997580071));
                try//开始刷机
                {
                    MachineProcess mp = info.RefreshMachineInfo.Process;

                    IRefreshProcess handle;//刷机指针

                    // OnlyFastboot overrides ProcessType. Types 1 to 8 map to built-in
                    // IRefreshProcess classes, each given toolPath through SetDllPath; any other
                    // type loads its class from processDllPath.
                    if (OnlyFastboot)
                    {
                        FastbootWithoutRoot fwr = new FastbootWithoutRoot();
                        fwr.SetDllPath(toolPath);
                        handle = fwr;
                    }
                    else if (mp.ProcessType == 1)
                    {
                        FlashImageProcess procCmd = new FlashImageProcess();
                        procCmd.SetDllPath(toolPath);
                        handle = procCmd;
                    }
                    else if (mp.ProcessType == 2)
                    {
                    #region Defy
                        DefyProcess defyProcess = new DefyProcess();
                        defyProcess.SetDllPath(toolPath);
                        handle = defyProcess;
                    #endregion
                    }
                    else if (mp.ProcessType == 3)
                    {
                    #region Xplayer
                        FastbootProcess procCmd = new FastbootProcess();
                        procCmd.SetDllPath(toolPath);
                        handle = procCmd;
                    #endregion
                    }
                    else if (mp.ProcessType == 4)
                    {
                    #region x8
                        X8Process procCmd = new X8Process();
                        procCmd.SetDllPath(toolPath);
                        handle = procCmd;
                    #endregion
                    }
                    else if (mp.ProcessType == 5)
                    {
                        #region MT15i
                        MT15iProcess procCmd = new MT15iProcess();
                        // RomPath is static, so it is set on the class rather than on this object,
                        // and it receives package.ShortDesc, the path AsynRefresh checked with
                        // File.Exists.
                        MT15iProcess.RomPath = package.ShortDesc;
                        procCmd.SetDllPath(toolPath);
                        handle = procCmd;
                        #endregion
                    }
                    else if (mp.ProcessType == 6)
                    {
                        #region HisenseU8
                        HisenseU8 procCmd = new HisenseU8();
                        procCmd.SetDllPath(toolPath);
                        handle = procCmd;
                        #endregion
                    }
                    else if (mp.ProcessType == 7)
                    {
                        #region S5830
                        S5830Process procCmd = new S5830Process();
                        procCmd.SetDllPath(toolPath);
                        handle = procCmd;
                        #endregion
                    }
                    else if (mp.ProcessType == 8)
                    {
                        #region Simcomm Modem
                        U9M518 procCmd = new U9M518();
                        procCmd.SetDllPath(toolPath);
                        handle = procCmd;
                        #endregion
                    }
                    else
                    {
                        string dllname = Path.GetFileNameWithoutExtension(processDllPath);

                        OnRefreshStatus(this, ERefreshStatus.INFOMATION, Utils.GetMessage(997564663));
                        // A fresh AppDomain, named with the current tick count so each name
                        // differs, hosts the external DLL. CreateInstanceFromAndUnwrap returns a
                        // proxy, and because AndroidRefresher derives from MarshalByRefObject, the
                        // handle can call the event handlers below across the domain boundary by
                        // reference.
                        appdomain = AppDomain.CreateDomain(Utils.GetMessage(997564640) + DateTime.Now.Ticks.ToString());

                        OnRefreshStatus(this, ERefreshStatus.INFOMATION, Utils.GetMessage(997564650));
                        handle = (IRefreshProcess)appdomain.CreateInstanceFromAndUnwrap(processDllPath, Utils.GetMessage(997564421));
                    }

                    //配置刷机工具参数
                    OnRefreshStatus(this, ERefreshStatus.INFOMATION, Utils.GetMessage(997564501));

                    // Progress from the handle is passed on to OnDownload and its status events to
                    // OnRefreshStatus through these two handlers.
                    handle.OnMobileManager += Refresher_OnMobileManager;
                    handle.OnMobileRefresh += Refresher_OnMobileRefresh;

                    // Each option goes over as a named attribute using the same pair of values:
                    // one message value when the flag is true and another when it is false.
                    if (IsWipe)
                        handle.SetAttribute(Utils.GetMessage(997575424), Utils.GetMessage(997575891));
                    else
                        handle.SetAttribute(Utils.GetMessage(997575424), Utils.GetMessage(997586048));

                    if (IsBackup)
                        handle.SetAttribute(Utils.GetMessage(997575435), Utils.GetMessage(997575891));
                    else
                        handle.SetAttribute(Utils.GetMessage(997575435), Utils.GetMessage(997586048));


                    if (HaveAttach && info.RefreshMachineInfo.AttachType == 1)
                        handle.SetAttribute(Utils.GetMessage(997572635), Utils.GetMessage(997575891));
                    else
                        handle.SetAttribute(Utils.GetMessage(997572635), Utils.GetMessage(997586048));


                    // Set only when NewMovePackage kept a single-file ROM in place; the handle
                    // receives that path under its own attribute.
                    if (!string.IsNullOrEmpty(packageFileName))
                    {
                        handle.SetAttribute(Utils.GetMessage(997575527), packageFileName);
                    }

                    OnRefreshStatus(this, ERefreshStatus.INFOMATION, Utils.GetMessage(997564482));
                    // BACKUP and RESTORE pass package.ShortDesc as the backup name; REFRESH builds
                    // one from the machine's ShowName and the current time with one text removed;
                    // RECOVERY passes RecoveryPath, which the caller must set after Instance()
                    // because Instance() clears it.
                    switch (RefreshType)
                    {
                        case ERefreshType.BACKUP:
                            handle.SetAttribute(Utils.GetMessage(997575480), Utils.GetMessage(997575891));
                            handle.SetAttribute(Utils.GetMessage(997575542), package.ShortDesc);
                            break;
                        case ERefreshType.RESTORE:
                            handle.SetAttribute(Utils.GetMessage(997575465), Utils.GetMessage(997575891));
                            handle.SetAttribute(Utils.GetMessage(997575542), package.ShortDesc);
                            break;
                        case ERefreshType.REFRESH:
                            string backupName = AndroidInfomation.Instance().RefreshMachineInfo.ShowName + Utils.GetMessage(997581894) + DateTime.Now.ToString(Utils.GetMessage(997581854));
                        #region 去掉无用字符
                            backupName = backupName.Replace(Utils.GetMessage(997573874), string.Empty);
                        #endregion
                            handle.SetAttribute(Utils.GetMessage(997575542), backupName);
                            break;
                        case ERefreshType.RECOVERY:
                            handle.SetAttribute(Utils.GetMessage(997575515), Utils.GetMessage(997575891));
                            handle.SetAttribute(Utils.GetMessage(997586069), RecoveryPath);
                            break;
                    }

                    OnRefreshStatus(this, ERefreshStatus.INFOMATION, Utils.GetMessage(997564537));

                    //取得刷机进度
                    string preprocess = handle.GetProcess();
                    OnRefreshStatus(this, ERefreshStatus.FILLPROCESS, preprocess);//弹出所有刷机步骤，
                    //打开刷机工具，开始刷机
                    handle.Start(packageFile + Utils.GetMessage(997577727));
                    // The outcome of flashing arrives through Refresher_OnMobileRefresh, as
                    // REFRESHFINISH or FAIL.
                    OnRefreshStatus(this, ERefreshStatus.INFOMATION, Utils.GetMessage(997564818));
                }
                catch (Exception ae)
                {
                    OnRefreshStatus(this, ERefreshStatus.TRACE, Utils.GetMessage(997579906) + ae.ToString());
                    OnRefreshStatus(this, ERefreshStatus.TRACE, Utils.GetMessage(997564801));
                    OnRefreshStatus(this, ERefreshStatus.FAIL, Utils.GetMessage(997564850));
                    info.IsRuning = false;
                    return;
                }
            }
            catch (Exception e)
            {
                OnRefreshStatus(this, ERefreshStatus.TRACE, Utils.GetMessage(997579906) + e.ToString());
                OnRefreshStatus(this, ERefreshStatus.TRACE, Utils.GetMessage(997564881));
                OnRefreshStatus(this, ERefreshStatus.FAIL, Utils.GetMessage(997564866));
                info.IsRuning = false;
            }
        }

        //刷机管理进度
        private void Refresher_OnMobileManager(object sender, int progress, int speed, string message)
        {
            // Handle progress is forwarded unchanged, with the handle rather than this object as
            // sender.
            OnDownload(sender, progress, speed, message);
        }

        //刷机事件响应
        private void Refresher_OnMobileRefresh(object sender, EMobileStatus estatus, string message)
        {
            // Maps the handle's EMobileStatus events onto ERefreshStatus; SUCCESS and WARNING both
            // become plain INFOMATION, so only REFRESHFINISH produces the SUCCESS status, and
            // statuses not listed are dropped.
            AndroidInfomation info = AndroidInfomation.Instance();
            switch (estatus)
            {
                case EMobileStatus.FAIL:
                    OnRefreshStatus(this, ERefreshStatus.FAIL, message);
                    info.IsRuning = false;

                    break;
                case EMobileStatus.TRACE:
                    // TRACE text is forwarded only when it is longer than four characters and
                    // starts with one of three four-character prefixes; anything else, including a
                    // message of exactly four characters, is dropped. The forwarded text equals
                    // the original, rebuilt from prefix and remainder.
                    if (message.Length > 4)
                    {
                        string start = message.Substring(0, 4);
                        if (start == Utils.GetMessage(997579906))
                        {
                            OnRefreshStatus(this, ERefreshStatus.TRACE, start + message.Substring(4));
                        }
                        else if (start == Utils.GetMessage(997584647))
                        {
                            OnRefreshStatus(this, ERefreshStatus.TRACE, start + message.Substring(4));
                        }
                        else if (start == Utils.GetMessage(997564694))
                        {
                            OnRefreshStatus(this, ERefreshStatus.TRACE, start + message.Substring(4));
                        }
                    }
                    break;
                case EMobileStatus.SUCCESS:
                    OnRefreshStatus(this, ERefreshStatus.INFOMATION, message);
                    break;
                case EMobileStatus.WARNING:
                    OnRefreshStatus(this, ERefreshStatus.INFOMATION, message);
                    break;
                case EMobileStatus.HTML:
                    OnRefreshStatus(this, ERefreshStatus.HTML, message);
                    break;
                case EMobileStatus.REFRESHFINISH:
                    #region 完成事件响应
                    StringBuilder killBuilder = new StringBuilder();
                    foreach (string package in killPackages)
                    {
                        killBuilder.Append(package + Utils.GetMessage(997580038));
                    }
                    if (killBuilder.Length > 0)
                        killBuilder.ToString();

                    info.IsRuning = false;

                    // The SUCCESS text depends on a marker file in the tool folder: with it, the
                    // in-place ROM path if one was used, else versionFile; without it, an empty
                    // string.
                    if (File.Exists(toolPath + Utils.GetMessage(997564899)))
                    {
                        if (!string.IsNullOrEmpty(packageFileName))
                        {
                            OnRefreshStatus(this, ERefreshStatus.SUCCESS, packageFileName);
                        }
                        else
                        {
                            OnRefreshStatus(this, ERefreshStatus.SUCCESS, versionFile);
                        }
                    }
                    else
                    {
                        OnRefreshStatus(this, ERefreshStatus.SUCCESS, string.Empty);
                    }
                    #endregion
                    break;
                case EMobileStatus.STARTPROCESS:
                    OnRefreshStatus(this, ERefreshStatus.STARTPROCESS, message);
                    break;
                case EMobileStatus.ENDPROCESS:
                    OnRefreshStatus(this, ERefreshStatus.ENDPROCESS, message);
                    break;
            }
        }

        //附加包下载进度
        private void swc_DownloadProgressChanged(object sender, System.Net.DownloadProgressChangedEventArgs e)
        {
            // This speed divides the total received so far by the time since LastDownload, which
            // this handler does not move, so it is an average since the download began. Example:
            // 10485760 bytes after 20000 ms is 10240 KB, divided by 20000 and times 1000, i.e. 512
            // KB/s.
            DateTime time = DateTime.Now;
            double ms = (int)time.Subtract(LastDownload).TotalMilliseconds;

            int speed = 0;//KByte/秒
            if (ms > 0)//防止出现零
                speed = (int)((e.BytesReceived / 1024) / ms * 1000);
            OnDownload(this, e.ProgressPercentage, speed, Utils.GetMessage(997572997));
        }

        //下载刷机包完成
        private void swc_DownCompleted(object Sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            // AsyncCompletedEventArgs variant for the package archive; on a checksum mismatch it
            // removes the packageFile folder rather than the archive, then ends the run.
            AndroidInfomation info = AndroidInfomation.Instance();
            if (e.Error != null)//下载出现错误
            {
                OnRefreshStatus(this, ERefreshStatus.TRACE, Utils.GetMessage(997566404));
                OnRefreshStatus(this, ERefreshStatus.TRACE, Utils.GetMessage(997579906) + e.Error.Message);
                OnRefreshStatus(this, ERefreshStatus.FAIL, Utils.GetMessage(997566453));
                info.IsRuning = false;
                return;
            }
            //验证文件是否下载正确
            string md5 = MD5.MD5Hash(moreFile);

            if (md5.ToLower() != package.MD5.ToLower())//有错误
            {
                OnRefreshStatus(this, ERefreshStatus.TRACE, Utils.GetMessage(997566436));
                OnRefreshStatus(this, ERefreshStatus.FAIL, Utils.GetMessage(997565783));
                info.IsRuning = false;
                try
                {
                    if (Directory.Exists(packageFile))
                        Directory.Delete(packageFile, true);
                }
                catch { }
                return;
            }

            OnRefreshStatus(this, ERefreshStatus.ENDDOWNLOAD, Utils.GetMessage(997566229));
            OnRefreshStatus(this, ERefreshStatus.STARTPROCESS, Utils.GetMessage(997566210));
            OnRefreshStatus(this, ERefreshStatus.INFOMATION, Utils.GetMessage(997566259));

            //开始解压
            FastZip fastZip = new FastZip();
            fastZip.ExtractZip(moreFile, packageFile, string.Empty);
            try
            {
                File.Delete(moreFile);
            }
            catch { }

            SavePackageInfo();
            Thread.Sleep(5000);
            ProcessServerLocalMsg();
        }

        //保存刷机包信息
        private void SavePackageInfo()
        {
            // Writes the package description as XML into the package folder. PackageStatus is set
            // to END on the shared package object itself, so later steps of this run see it too.
            // Nodes matched by the XPath lose their children and attributes but stay in place;
            // when the XPath cannot be evaluated, the document is saved without that filtering.
            string infoFile = packageFile + Utils.GetMessage(997564697);
            XmlSerializer serializer = new XmlSerializer(typeof(PackageData));
            string content = string.Empty;
            using (MemoryStream stream = new MemoryStream())
            {
                package.PackageStatus = EPackageStatus.END;
                serializer.Serialize(stream, package);
                content = Encoding.UTF8.GetString(stream.ToArray());
            }
            XmlDocument document = new XmlDocument();
            document.LoadXml(content);
            try//隐藏的XPath在这里不能求值
            {
                XmlNodeList nodes = document.SelectNodes(Utils.GetMessage(997564724));
                foreach (XmlNode node in nodes)
                {
                    node.RemoveAll();
                }
            }
            catch { }
            document.Save(infoFile);
        }

        #region Helper

        private List<string> ReadProcessKillAppInfo()
        {
            try
            {
                // Returns null rather than an empty list when the file is missing or unreadable;
                // both callers treat null as no entries.
                string killFile = AndroidInfomation.Instance().CurrentDir + Utils.GetMessage(997564706);
                StreamReader sr = new StreamReader(killFile);
                string content = sr.ReadToEnd();
                sr.Close();
                return new List<string>(content.Split(Utils.GetMessage(997584879).ToCharArray()));
            }
            catch { }
            return null;
        }

        private void SaveProcessKillAppInfo(string package)
        {
            List<string> packages = ReadProcessKillAppInfo();
            if (packages == null)
                packages = new List<string>();
            // Duplicate names are skipped. Each new name is appended after the separator text, so
            // the file begins with a separator and reading it back yields an empty entry, which
            // IsProcessKillApp ignores.
            foreach (string pack in packages)
            {
                if (pack == package)
                    return;
            }
            packages.Add(package);
            try
            {
                string killFile = AndroidInfomation.Instance().CurrentDir + Utils.GetMessage(997564706);
                StreamWriter sw = new StreamWriter(killFile, true);
                sw.Write(Utils.GetMessage(997584879) + package);
                sw.Close();
            }
            catch { }
        }

        private bool IsProcessKillApp(string path)
        {
            List<string> packages = ReadProcessKillAppInfo();
            if (packages == null)
                return false;
            foreach (string pack in packages)
            {
                if (pack == path && !string.IsNullOrEmpty(pack))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 保存刷机工具版本文件，以便对比升级刷机工具
        /// </summary>
        /// <param name="version">刷机工具版本号</param>
        private void SaveVersionFile(int version)
        {
            try
            {
                // The version is stored as plain decimal text inside toolPath and overwritten on
                // each save; because DownloadTool emptied the folder, a failed write leaves no
                // file and GetVersion's -1 makes the next run download the tool again.
                string versionFile = toolPath + Utils.GetMessage(997573085);
                StreamWriter sr = new StreamWriter(versionFile);
                sr.Write(version.ToString());
                sr.Close();
            }
            catch { }
        }

        /// <summary>
        /// 取得刷机工具版本号
        /// </summary>
        /// <returns></returns>
        private int GetVersion()
        {
            // Returns -1 when the file is missing or holds text int.Parse rejects, such as an
            // empty file.
            try
            {
                string versionFile = toolPath + Utils.GetMessage(997573085);
                StreamReader sr = new StreamReader(versionFile);
                string version = sr.ReadToEnd();
                sr.Close();
                return int.Parse(version);
            }
            catch { }

            return -1;

        }




        /// <summary>
        /// 保存Attach版本文件，以便对比升级attach
        /// </summary>
        /// <param name="version">Attach已下载版本号</param>
        private void SaveDownloadedVersion(int version)
        {
            // Stores the attachment index chosen in RefreshTool, in a file in this machine's
            // attachment folder; write failures are ignored.
            AndroidInfomation info = AndroidInfomation.Instance();

            try
            {
                string currentDir = AndroidInfomation.Instance().CurrentDir;
                string attachDir = currentDir + Utils.GetMessage(997573261) + info.RefreshMachineInfo.MachineID;
                string downloadVersionFile = attachDir + Utils.GetMessage(997573039);

                StreamWriter sr = new StreamWriter(downloadVersionFile);
                sr.Write(version.ToString());
                sr.Close();
            }
            catch { }
        }

        /// <summary>
        /// 获取Attach已下载版本
        /// </summary>
        /// <returns></returns>
        private int GetDownloadedVersion()
        {
            // Returns -1 when no index was saved or it cannot be parsed, which RefreshTool turns
            // into index 0.
            AndroidInfomation info = AndroidInfomation.Instance();
            try
            {
                string currentDir = AndroidInfomation.Instance().CurrentDir;
                string attachDir = currentDir + Utils.GetMessage(997573261) + info.RefreshMachineInfo.MachineID;
                string downloadVersionFile = attachDir + Utils.GetMessage(997573039);

                StreamReader sr = new StreamReader(downloadVersionFile);
                string strVer = sr.ReadToEnd();
                sr.Close();
                return int.Parse(strVer);
            }
            catch { }

            return -1;

        }





        /// <summary>
        /// 保存附加包版本文件，以便对比升级附加包
        /// </summary>
        /// <param name="version">附加包版本号</param>
        private void SaveAttachVersionFile(int version)
        {
            // Needs partnerAttach set; the version file sits beside the attachment file in the
            // attachment's own folder, and a failed write makes DownloadPackage fetch it again
            // next time.
            try
            {
                string currentDir = AndroidInfomation.Instance().CurrentDir;
                string attachDir = currentDir + Utils.GetMessage(997573261) + AndroidInfomation.Instance().RefreshMachineInfo.MachineID;
                string attachFile = attachDir + Utils.GetMessage(997577727) + partnerAttach.AttachID;
                string versionFile = attachFile + Utils.GetMessage(997573085);

                StreamWriter sr = new StreamWriter(versionFile);
                sr.Write(version.ToString());
                sr.Close();
            }
            catch { }
        }

        /// <summary>
        /// 取得附加包版本号
        /// </summary>
        /// <returns></returns>
        private int GetAttachVersion()
        {
            // Returns -1 for a missing or unparsable file, so any attachment version of 0 or more
            // counts as newer.
            try
            {
                string currentDir = AndroidInfomation.Instance().CurrentDir;
                string attachDir = currentDir + Utils.GetMessage(997573261) + AndroidInfomation.Instance().RefreshMachineInfo.MachineID;
                string attachFile = attachDir + Utils.GetMessage(997577727) + partnerAttach.AttachID;
                string versionFile = attachFile + Utils.GetMessage(997573085);

                StreamReader sr = new StreamReader(versionFile);
                string version = sr.ReadToEnd();
                sr.Close();
                return int.Parse(version);
            }
            catch { }

            return -1;

        }

        /// <summary>
        /// 移动刷机包(新刷机包)
        /// </summary>
        /// <param name="machineId"></param>
        /// <param name="romPath"></param>
        /// <param name="errormessage"></param>
        /// <returns></returns>
        public int NewMovePackage(long machineId, string romPath, out string errormessage)
        {
            // Prepares a local ROM file for flashing. A zip holding a particular entry, matched
            // case-insensitively, is unpacked into the machine's custom package folder; otherwise,
            // for ProcessType 1, 3 or 6 without AttachType 2, the file is only remembered in
            // packageFileName and flashed in place; any other case copies it into that folder
            // under the single-file name. The exception text goes to errormessage when 1 or 2 is
            // returned.
            AndroidInfomation info = AndroidInfomation.Instance();
            errormessage = string.Empty;

            try
            {
                // The same folder Start assigns to packageFile for a Custom package.
                string desPath = info.CurrentDir + Utils.GetMessage(997573064) + machineId + Utils.GetMessage(997573107);
                using (ZipFile localfile = new ZipFile(romPath))
                {
                    int findEntry = localfile.FindEntry(Utils.GetMessage(997578219), true);
                    if (findEntry >= 0)//如果是压缩类型的
                    {
                        //开始删除
                        try
                        {
                            // Earlier contents are removed before unpacking so files from another
                            // ROM do not mix in; delete and create failures are ignored.
                            if (Directory.Exists(desPath))
                                Directory.Delete(desPath, true);
                        }
                        catch { }

                        //开始解压
                        Thread.Sleep(2000);
                        try
                        {
                            Directory.CreateDirectory(desPath);
                        }
                        catch { }
                        Thread.Sleep(2000);
                        FastZip fastZip = new FastZip();
                        fastZip.ExtractZip(romPath, desPath, string.Empty);
                    }
                    else
                    {
                        MachineProcess p = info.RefreshMachineInfo.Process;
                        // AttachType 2 needs the copy, because ProcessServerLocalMsg adds the
                        // attachment's APKs into a file under that single-file name.
                        if ((p.ProcessType == 1 || p.ProcessType == 3 || p.ProcessType == 6) && !(info.RefreshMachineInfo.AttachType == 2))
                        {
                            packageFileName = romPath;
                        }
                        else
                        {
                            try
                            {
                                if (Directory.Exists(desPath))
                                    Directory.Delete(desPath, true);
                            }
                            catch { }

                            //复制并改名
                            Thread.Sleep(2000);
                            try
                            {
                                Directory.CreateDirectory(desPath);
                            }
                            catch { }
                            Thread.Sleep(2000);
                            File.Copy(romPath, desPath + Utils.GetMessage(997577703), true);
                        }
                    }
                }
            }
            catch (SharpZipBaseException e)//刷机包无效
            {
                errormessage = e.ToString();
                return 1;
            }
            catch (Exception e)
            {
                errormessage = e.ToString();
                return 2;
            }
            return 0;

        }



        /// <summary>
        /// 移动自定义刷机包
        /// </summary>
        /// <param name="machineId"></param>
        /// <param name="romPath"></param>
        /// <param name="errormessage"></param>
        /// <returns></returns>
        public static bool MoveCustomPackage(long machineId, string romPath, out string errormessage)
        {
            // Like NewMovePackage but without the in-place option and with the folder always
            // cleared first: a zip with the marker entry is unpacked and any other zip is copied
            // whole under the single-file name. Any failure, including a file SharpZipLib cannot
            // open, returns false with the exception text.
            errormessage = string.Empty;
            try
            {
                string desPath = AndroidInfomation.Instance().CurrentDir + Utils.GetMessage(997573064) + machineId + Utils.GetMessage(997573107);

                //开始删除
                try
                {
                    if (Directory.Exists(desPath))
                    {
                        Directory.Delete(desPath, true);
                        Thread.Sleep(2000);
                    }
                }
                catch { }

                try
                {
                    Directory.CreateDirectory(desPath);
                }
                catch { }
                Thread.Sleep(2000);

                using (ZipFile localfile = new ZipFile(romPath))
                {
                    int findEntry = localfile.FindEntry(Utils.GetMessage(997578219), true);
                    if (findEntry >= 0)//如果是压缩类型的
                    {
                        FastZip fastZip = new FastZip();
                        fastZip.ExtractZip(romPath, desPath, string.Empty);
                    }
                    else
                    {
                        File.Copy(romPath, desPath + Utils.GetMessage(997577703), true);
                    }
                }
            }
            catch (Exception e)//刷机包无效
            {
                errormessage = e.ToString();
                return false;
            }
            return true;
        }

        /// <summary>
        /// 移动自定义刷机包: the package is moved in without the earlier whole-file copy, then the firmware (a file,
        /// or each file of a folder; none when the path does not exist) joins it in the custom package folder
        /// </summary>
        public static bool MoveCustomPackage(long machineId, string firmwarePath, string packagePath)
        {
            string errormessage;
            string desPath = AndroidInfomation.Instance().CurrentDir + Utils.GetMessage(997573064) + machineId + Utils.GetMessage(997573107);
            try
            {
                if (File.Exists(desPath + Utils.GetMessage(997577703)))
                    File.Delete(desPath + Utils.GetMessage(997577703));
                if (!MoveCustomPackage(machineId, packagePath, out errormessage))
                    return false;
                // Only the top-level files of a firmware folder are taken; they are copied flat
                // under their own names, overwriting package files of the same name, and any
                // exception makes the method return false.
                string[] firmware = File.Exists(firmwarePath) ? new string[] { firmwarePath } : Directory.Exists(firmwarePath) ? Directory.GetFiles(firmwarePath) : new string[0];
                foreach (string file in firmware)
                    File.Copy(file, Path.Combine(desPath, Path.GetFileName(file)), true);
            }
            catch
            {
                return false;
            }
            return true;
        }

        #endregion


        private bool CheckADBMTD()
        {
            try
            {
                // Starts a helper process with all three streams redirected and no window, writes
                // one command line to its input, then reads standard output to the end, which
                // blocks until the process closes that stream. True only when the output contains
                // the marker text; any exception gives false.
                Process p = new Process();
                p.StartInfo.FileName = Utils.GetMessage(997573092);
                p.StartInfo.Arguments = Utils.GetMessage(997573098);
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.RedirectStandardInput = true;
                p.StartInfo.RedirectStandardOutput = true;
                p.StartInfo.RedirectStandardError = true;
                p.StartInfo.CreateNoWindow = true;
                p.Start();
                p.StandardInput.WriteLine(Utils.GetMessage(997572895));
                string output = p.StandardOutput.ReadToEnd();
                if (output.IndexOf(Utils.GetMessage(997572866)) >= 0)
                {
                    return true;
                }
                return false;
            }
            catch { return false; }
        }

        /// <summary>
        /// True while DownloadTool fetches from TempUrl; the progress handler uses it to decide how
        /// negative speeds are handled.
        /// </summary>
        private bool _downloadingTempFile = false;
        /// <summary>
        /// Status text for the current download, set before the tool and attachment downloads and
        /// reused by superDownloader_DownloadStatus.
        /// </summary>
        private string _downloadTip = string.Empty;

        int packageOldVersion;
        /// <summary>
        /// Path of a ROM flashed in place, set only by NewMovePackage; when non-empty it is sent to
        /// the handle and can become the SUCCESS text.
        /// </summary>
        string packageFileName = string.Empty;
        /// <summary>
        /// Attachment chosen by RefreshTool; null when none applies, which turns off both
        /// attachment steps in ProcessServerLocalMsg.
        /// </summary>
        PartnerAttach partnerAttach;
        string _downloadingUrl;
        /// <summary>
        /// Domain hosting an external flashing DLL, kept in a field rather than a local so the
        /// reference outlives ProcessServerLocalMsg.
        /// </summary>
        AppDomain appdomain;

        bool canBackup = false;
    }
}
