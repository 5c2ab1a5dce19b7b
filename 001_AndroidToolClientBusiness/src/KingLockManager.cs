/*
 * Downloads a zipped driver package, checks it, unpacks it into a driver folder under the
 * application directory and launches the installer it contains. Each stage is reported through
 * OnKingLockStatus, and download progress through KingLockDownload. Start runs on the caller's
 * thread, fixes the save paths and hands off to a worker thread. That thread asks PackageService
 * for the download list and begins an asynchronous WebClient download, whose progress and
 * completion callbacks finish the work. One shared instance comes from Instance(), and each Start
 * overwrites its path, md5 and thread fields.
 */
using System;
using System.Net;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using AndroidTool.Common;
using System.Threading;
using AndroidTool.ClientBusiness.Package;
using System.Diagnostics;


namespace AndroidTool.ClientBusiness
{
    /// <summary>
    ///  远程KingLock下载类
    /// </summary>
    public class KingLockManager
    {
        private String CurrentDir=String.Empty;

        private String SavePath=String.Empty;

        private String SaveFile = String.Empty;
 
        private Thread _downThread;

        /// <summary>
        /// A single WebClient is kept for the manager's lifetime and used by each download; Cancel
        /// cancels and disposes it.
        /// </summary>
        private WebClient client = new WebClient();

        /// <summary>
        /// Expected checksum taken from the last entry of the download list; DownDirCompleted
        /// compares the downloaded file's hash against it.
        /// </summary>
        private String md5 = String.Empty;

        // 状态事件
        private event KingLockStatusEvent _OnKingLockStatus;

        public event KingLockStatusEvent OnKingLockStatus
        {
            add { _OnKingLockStatus += value; }
            remove { _OnKingLockStatus -= value; }
        }

        // 进度事件
        private event KingLockDownloadEvent _KingLockDownload;

        public event KingLockDownloadEvent KingLockDownload
        {
            add { _KingLockDownload+= value; }
            remove { _KingLockDownload -= value; }
        }

        // 当前下载时间
        private DateTime _downloadStartTime;


        private static KingLockManager _instance = null;

        /// <summary>
        /// Creates the shared instance on the first call and returns that same object afterwards.
        /// </summary>
        public static KingLockManager Instance()
        {
            if (_instance == null)
            {
                _instance = new KingLockManager();
            }
            return _instance;
        }

        /// <summary>
        /// 取消下载
        /// </summary>
        public void Cancel()
        {
            try
            {
                // Aborts the worker first, so a worker still fetching the address stops before
                // starting the transfer, then cancels any transfer already running. Any exception,
                // such as a null thread when Start was never called, is swallowed, so Cancel never
                // throws.
                this._downThread.Abort();
                this.client.CancelAsync();
                this.client.Dispose();
            }
            catch
            {
            }
        }
    

        /// <summary>
        /// 开始下载
        /// </summary>
        public void Start()
        {
            // BEGIN is raised before any path work, so subscribers hear it even when the setup
            // below fails and FAIL follows.
            this._OnKingLockStatus.Invoke(this, KingLockStatus.BEGIN, String.Empty);
            try
            {
                this.CurrentDir = AndroidInfomation.Instance().CurrentDir;
                // For example, a CurrentDir of C:\App gives a SavePath of C:\App\driver\ and a
                // SaveFile of C:\App\driver\KingLock.zip.
                this.SavePath = CurrentDir + "\\driver\\";
                if (Directory.Exists(SavePath) == false)
                {
                    Directory.CreateDirectory(SavePath);
                }

                this.SaveFile = SavePath + "KingLock.zip";
                 //开启线程下载
                this._downThread = new Thread(new ThreadStart(DownThreadProc));
                // Start returns as soon as the worker is running; every later stage is reported
                // only through the events.
                this._downThread.Start();
            }
            catch
            {
                this._OnKingLockStatus.Invoke(this, KingLockStatus.FAIL, String.Empty);
            }
        }





        private void DownThreadProc()
        {
            try
            {
                // This raises the per-endpoint connection limit for the whole process, not only
                // for this client.
                ServicePointManager.DefaultConnectionLimit = int.MaxValue;

                this._OnKingLockStatus.Invoke(this, KingLockStatus.INFOMATION, "正在获取下载地址...");
                String url=String.Empty;
                //Get Url
                PackageService service = new PackageService();
                // 远程默认为 3
               GetDownloadInformationistRespones response =  service.GetDownloadInformationList(3);
               // The loop overwrites url and md5 on every entry, so the last list entry wins. With
               // an empty list, url stays empty, new Uri below throws, and the catch reports FAIL.
               if (response.DownloadList.Length > 0)
               {
                   // 取得最后一个地址
                   foreach (DownloadInforData download in response.DownloadList)
                   {
                       url = download.DownloadUrl;
                       md5 = download.Md5;
                   }
               }
               
                // The folder is re-created if it is missing when the worker runs. Any earlier
                // KingLock.zip is deleted so that the download writes a fresh file.
                if (Directory.Exists(SavePath) == false)
                {
                    Directory.CreateDirectory(SavePath);
                }
                // 如果文件存在 就删除先
                if (File.Exists(this.SaveFile))
                {
                    // 删除再说
                    File.Delete(SaveFile);
                }


                Uri startUri = new Uri(url);
                 {
                     this._OnKingLockStatus.Invoke(this, KingLockStatus.STARTDOWNLOAD, String.Empty);
                    //记录开始时间
                    this._downloadStartTime = System.DateTime.Now;
                    // Each handler is removed before it is added, so repeated Starts on the shared
                    // client leave one subscription per event instead of stacking duplicates.
                    // Removing a new delegate instance works because delegates compare by target
                    // and method.
                    client.DownloadProgressChanged -= new DownloadProgressChangedEventHandler(DownDirProgressChanged);
                    client.DownloadFileCompleted -= new System.ComponentModel.AsyncCompletedEventHandler(DownDirCompleted);
                    client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(DownDirProgressChanged);
                    client.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(DownDirCompleted);
                    // DownloadFileAsync returns immediately, so this thread ends here and the
                    // callbacks below run when WebClient raises them.
                    client.DownloadFileAsync(startUri, SaveFile);
                 }
            }
            catch 
            {
                this._OnKingLockStatus.Invoke(this, KingLockStatus.FAIL,"开始下载过程中出现未知错误");
            }
        }



        // 进度条发生变化时触发该事件
        private void DownDirProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // 获取当前时间
            DateTime currentTime = DateTime.Now;
            // Elapsed time is truncated to whole milliseconds, and speed is kilobytes received per
            // second, using whole-kilobyte integer division. For example, 2,048,000 bytes after
            // 2000 ms gives 2000 / 2000 * 1000 = 1000.
            Double elapsedMs = (Int32)currentTime.Subtract(this._downloadStartTime).TotalMilliseconds;
            // 计算速率
            Int32 speed = 0;
            // Skips the division when no time has elapsed, leaving the speed at 0 for a callback
            // in the same millisecond as the start.
            if (elapsedMs > 0)
            {
                speed = (Int32)((e.BytesReceived / 1024) / elapsedMs * 1000);
            }
            this._KingLockDownload.Invoke(this, e.ProgressPercentage, speed, "当前速率：");
        }

        private void DownDirCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            // ENDDOWNLOAD is raised on every completion, failed or not, before the outcome is
            // reported.
            this._OnKingLockStatus.Invoke(this, KingLockStatus.ENDDOWNLOAD, String.Empty);
            if (e.Error != null)
            {
                this._OnKingLockStatus.Invoke(this, KingLockStatus.FAIL, "驱动升级失败!");
                return;
            }

            // On a mismatch the zip stays on disk and FAIL is raised; the next Start deletes it
            // before downloading again.
            String fileMd5 = MD5.MD5Hash(this.SaveFile);
            if ( fileMd5.ToLower() != this.md5 )
            {
                this._OnKingLockStatus.Invoke(this, KingLockStatus.FAIL, "文件校验失败!请重试。");
            }
            else
            {
                this._OnKingLockStatus.Invoke(this, KingLockStatus.INFOMATION, "正在解压驱动...");

                //解压文件

                try
                {
                    FastZip zip = new FastZip();
                     // Extracts with an empty file filter into the driver folder, then deletes the
                     // zip. The installer path below expects DriverInstall.exe at the archive's
                     // root.
                     zip.ExtractZip(this.SaveFile, this.SavePath,String.Empty);
                    File.Delete(this.SaveFile);
                    // SUCCESS is raised once the installer process has started, not after it
                    // finishes. A launch failure is reported through the same FAIL as an
                    // extraction error.
                    KingLockManager.StartKingLock(this.SavePath + "DriverInstall.exe");
                    this._OnKingLockStatus.Invoke(this, KingLockStatus.SUCCESS, "储存完成");
                }
                catch
                {
                    this._OnKingLockStatus.Invoke(this, KingLockStatus.FAIL, "解压失败!");
                    
 
                }
            }



        }

        /// <summary>
        /// 启动专用驱动程序
        /// </summary>
        public static void StartKingLock(String filename)
        {
            Process proc = new Process();//创建进程对象
            proc.StartInfo.FileName = filename;
            proc.StartInfo.Arguments = String.Empty;//启动参数
            // With UseShellExecute false, the file is started directly as an executable. The
            // process is not waited on, so this returns as soon as it starts.
            proc.StartInfo.UseShellExecute = false;
            proc.StartInfo.CreateNoWindow = false;
            proc.Start();//启动程序 

        }


    }
}
