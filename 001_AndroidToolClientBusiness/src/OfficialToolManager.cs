/*
 * Downloads a tool archive described by an OffcialToolDate on a worker thread, verifies its MD5,
 * extracts it and reports progress through two events. Run computes the save folder and archive
 * path and starts DownloadManager, which recreates the folder and begins an asynchronous WebClient
 * download. The WebClient callbacks then report progress, check the result and hash, unpack and
 * delete the archive, and finish with SUCCESS. Fields set in Run are therefore read later on both
 * the worker thread and the callback thread. Two static helpers fetch the tool list from the
 * package service and resolve a download folder.
 */
using System;
using System.Collections.Generic;
using AndroidTool.Common;
using AndroidTool.ClientBusiness.Package;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
using System.Configuration;
using System.Net;
using System.ComponentModel;
using System.Threading;

namespace AndroidTool.ClientBusiness
{
    public class OfficialToolManager
    {
        OfficialToolUpdateEvent _officialToolUpdateEvent;
        OfficialToolDownloadEvent _officialToolDownloadEvent;
        Thread _updateThread;
        OffcialToolDate _officialToolData;
        /// <summary>
        /// One WebClient serves every download from this instance; Cancel stops it through
        /// CancelAsync.
        /// </summary>
        WebClient _webClient = new WebClient();
        string _savePath;
        string _zipPath;
        /// <summary>
        /// The download is started only while this is empty.
        /// </summary>
        public string OfficialToolPath = string.Empty;

        public OfficialToolManager()
        {
        }

        #region Event
        public event OfficialToolUpdateEvent OnToolUpdate
        {
            // Retries the combine-and-swap until no other thread replaced the delegate between the
            // read and the CompareExchange; remove and the second event use the same loop.
            add
            {
                OfficialToolUpdateEvent statusEvent = _officialToolUpdateEvent;
                OfficialToolUpdateEvent temp;
                do
                {
                    temp = statusEvent;
                    statusEvent = System.Threading.Interlocked.CompareExchange<OfficialToolUpdateEvent>(ref _officialToolUpdateEvent, temp + value, temp);
                }
                while (statusEvent != temp);
            }
            remove
            {
                OfficialToolUpdateEvent statusEvent = _officialToolUpdateEvent;
                OfficialToolUpdateEvent temp;
                do
                {
                    temp = statusEvent;
                    statusEvent = System.Threading.Interlocked.CompareExchange<OfficialToolUpdateEvent>(ref _officialToolUpdateEvent, temp - value, temp);
                }
                while (statusEvent != temp);
            }
        }

        public event OfficialToolDownloadEvent OnToolDownload
        {
            add
            {
                OfficialToolDownloadEvent statusEvent = _officialToolDownloadEvent;
                OfficialToolDownloadEvent temp;
                do
                {
                    temp = statusEvent;
                    statusEvent = System.Threading.Interlocked.CompareExchange<OfficialToolDownloadEvent>(ref _officialToolDownloadEvent, temp + value, temp);
                }
                while (statusEvent != temp);
            }
            remove
            {
                OfficialToolDownloadEvent statusEvent = _officialToolDownloadEvent;
                OfficialToolDownloadEvent temp;
                do
                {
                    temp = statusEvent;
                    statusEvent = System.Threading.Interlocked.CompareExchange<OfficialToolDownloadEvent>(ref _officialToolDownloadEvent, temp - value, temp);
                }
                while (statusEvent != temp);
            }
        }
        #endregion

        /// <summary>
        /// Aborts the worker and cancels the pending download; if Run was never called, the null
        /// thread throws, the catch swallows it and CancelAsync is skipped.
        /// </summary>
        public void Cancel()
        {
            try
            {
                _updateThread.Abort();
                _webClient.CancelAsync();
            }
            catch { }
        }

        public void Run(OffcialToolDate toolData)
        {
            _officialToolData = toolData;

            #region 获取下载、解压路径
            // The folder name joins ToolName, a fixed literal and CompanyID, so each tool and
            // company pair gets its own folder under download.
            string zipFolder = toolData.ToolName + "部落" + toolData.CompanyID;
            string currentDir = AndroidInfomation.Instance().CurrentDir;
            _savePath = currentDir + @"\download\" + zipFolder;
            // The archive is saved inside the folder it is later extracted into, and deleted after
            // extraction.
            _zipPath = _savePath + "\\file.rar";
            #endregion

            _updateThread = new Thread(new ThreadStart(DownloadManager));
            _updateThread.Start();
        }

        void DownloadManager()
        {
            // The catch covers only the synchronous part of DoDownload; the download finishes in
            // the WebClient callback, outside this try.
            try
            {
                DoDownload();
            }
            catch
            {
                _officialToolUpdateEvent(this, EOffcialToolUpdateStatus.DOWNLOADFAIL, "DownloadTool下载失败!");
            }
        }

        void DoDownload()
        {
            _officialToolUpdateEvent(this, EOffcialToolUpdateStatus.BEGIN, "ready");
            #region 建立目录
            // The old folder is deleted and recreated so extraction starts empty; errors here are
            // swallowed, and a 2-second pause follows deletion.
            try
            {
                if (Directory.Exists(_savePath))
                {
                    Directory.Delete(_savePath, true);
                    Thread.Sleep(2000);
                }
                Directory.CreateDirectory(_savePath);
            }
            catch { }
            #endregion

            #region 下载部分
            if (string.IsNullOrEmpty(OfficialToolPath))
            {
                _officialToolUpdateEvent(this, EOffcialToolUpdateStatus.STARTDOWNLOAD, "开始下载...");
                Uri url = new Uri(_officialToolData.DownloadUrl);

                // Handlers are attached to the shared WebClient just before the download begins;
                // DownloadFileAsync returns at once, and this thread then ends.
                _webClient.DownloadFileCompleted += new AsyncCompletedEventHandler(_webClient_DownloadFileCompleted);
                _webClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(_webClient_DownloadProgressChanged);
                _webClient.DownloadFileAsync(url, _zipPath);
            }
            #endregion
        }

        void _webClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // Forwards the percentage; the other two arguments are always 0 and an empty string.
            _officialToolDownloadEvent(this, e.ProgressPercentage, 0, string.Empty);
        }

        void _webClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // ENDDOWNLOAD is raised before the error check, so handlers receive it for failed
            // downloads too.
            _officialToolUpdateEvent(this, EOffcialToolUpdateStatus.ENDDOWNLOAD, "下载完毕.");
            if (e.Error != null) //网络异常
            {
                _officialToolUpdateEvent(this, EOffcialToolUpdateStatus.DOWNLOADFAIL, "网络异常,TooL下载失败!");
                return;
            }
            #region MD5验证

            string zipMd5 = MD5.MD5Hash(_zipPath);
            // The comparison ignores case, so an upper-case digest from the service still matches.
            if (zipMd5.ToLower() != _officialToolData.MD5.ToLower())
            {
                _officialToolUpdateEvent(this, EOffcialToolUpdateStatus.DOWNLOADFAIL, "文件校验错误,TooL下载失败!");
                return;
            }
            #endregion

            // FastZip extracts into the save folder whatever the .rar file name, and the archive
            // is then deleted.
            FastZip fastZip = new FastZip();
            fastZip.ExtractZip(_zipPath, _savePath, string.Empty);
            File.Delete(_zipPath);
            _officialToolUpdateEvent(this, EOffcialToolUpdateStatus.EndRar, "解压完成.");
            // SUCCESS follows EndRar after a 2-second pause on the callback thread.
            Thread.Sleep(2000);
            _officialToolUpdateEvent(this, EOffcialToolUpdateStatus.SUCCESS, string.Empty);
        }

        #region  user define

        /// <summary>
        /// Returns an empty list when the service call or its result fails, because every exception
        /// is swallowed.
        /// </summary>
        public static List<OffcialToolDate> GetToolList()
        {
            List<OffcialToolDate> toolList = new List<OffcialToolDate>();
            try
            {
                Package.PackageService service = new Package.PackageService();
                GetOffcialToolListRespones result = service.GetOffcialToolList();

                foreach (OffcialToolDate item in result.OffcialToolList)
                {
                    toolList.Add(item);
                }
            }
            catch { }
            return toolList;
        }

        /// <summary>
        /// Uses the ToolDownPath app setting; when it is missing, empty or unreadable, this falls
        /// back to download under the current directory, with a trailing backslash.
        /// </summary>
        public static string GetDownloadPath()
        {
            string downLoadPath = string.Empty;
            try
            {
                downLoadPath = System.Configuration.ConfigurationManager.AppSettings.Get("ToolDownPath");
            }
            catch
            {
                downLoadPath = string.Empty;
            }
            if (string.IsNullOrEmpty(downLoadPath))
            {
                downLoadPath = AndroidInfomation.Instance().CurrentDir + @"\download\";
            }
            return downLoadPath;
        }

        #endregion
    }
}
