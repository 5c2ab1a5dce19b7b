/*
 * Flashes a ROM package to a connected phone on a background thread and reports each stage through
 * the OnRefreshStatus event. Start records the archive path, marks the shared AndroidInfomation as
 * running and launches Work. Work extracts the archive into a rom folder under the current
 * directory, reads md5.txt to verify each listed file and build one command line, reboots the
 * device with adb, and polls until it reports download_mode. It then runs the built command and
 * judges the result from its output. Each return path in Work clears IsRuning. A handler must be
 * attached before Start, because the event field is invoked directly.
 */
using System;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using AndroidTool.ClientBusiness.Package;
using AndroidTool.Common;
using System.IO;
using System.Diagnostics;
using System.Threading;

namespace AndroidTool.ClientBusiness
{
    public class OdinRefresher
    {
        /// <summary>
        /// Shared instance handed out by Instance(), created on its first call.
        /// </summary>
        static OdinRefresher _self;
        RefreshStatusEvent _refreshStatusEvent;
        Thread _refreshThread;
        /// <summary>
        /// Archive path set by Start and read later by Work on the worker thread.
        /// </summary>
        public string _romPath;
        public OdinRefresher()
        {
        }
        public event RefreshStatusEvent OnRefreshStatus
        {
            // Retries the combine-and-swap until no other thread replaced the delegate between the
            // read and the CompareExchange, so concurrent subscriptions are not lost.
            add
            {
                RefreshStatusEvent statusEvent = _refreshStatusEvent;
                RefreshStatusEvent temp;
                do
                {
                    temp = statusEvent;
                    statusEvent = System.Threading.Interlocked.CompareExchange<RefreshStatusEvent>(ref _refreshStatusEvent, temp + value, temp);
                }
                while (statusEvent != temp);
            }
            // Same retry loop as add, removing the handler instead.
            remove
            {
                RefreshStatusEvent statusEvent = _refreshStatusEvent;
                RefreshStatusEvent temp;
                do
                {
                    temp = statusEvent;
                    statusEvent = System.Threading.Interlocked.CompareExchange<RefreshStatusEvent>(ref _refreshStatusEvent, temp - value, temp);
                }
                while (statusEvent != temp);
            }
        }
        public static OdinRefresher Instance()
        {
            if (_self == null)
            {
                _self = new OdinRefresher();
            }
            return _self;
        }
        public void Start(string rompath)
        {
            _romPath = rompath;
            #region
            AndroidInfomation androidInfomation = AndroidInfomation.Instance();
            // Set before the thread starts; Work clears it on every return, and the catch below
            // clears it if launching the thread fails.
            androidInfomation.IsRuning = true;
            try
            {
                // BEGIN is raised synchronously on the caller's thread, before any work starts.
                _refreshStatusEvent(this, ERefreshStatus.BEGIN, "Exit pc suit now please.");
                _refreshThread = new System.Threading.Thread(new System.Threading.ThreadStart(Work));
                _refreshThread.Start();
            }
            catch (Exception ex)
            {
                _refreshStatusEvent(this, ERefreshStatus.TRACE, "=/=/=/=/TRACE=/=/=/=/");
                _refreshStatusEvent(this, ERefreshStatus.TRACE, "ex.StackTrace:" + ex.StackTrace + ex.Message);
                _refreshStatusEvent(this, ERefreshStatus.FAIL, "Unexpected errorcode1;code2.");
                androidInfomation.IsRuning = false;
            }
            #endregion
        }
        void Work()
        {
            AndroidInfomation androidInfomation = AndroidInfomation.Instance();
            string product = string.Empty;
            _refreshStatusEvent(this, ERefreshStatus.STARTPROCESS, "ready");

            _refreshStatusEvent(this, ERefreshStatus.INFOMATION, "Unzip file");
            // Extraction target; its previous contents are deleted first, so files from an earlier
            // ROM do not mix in.
            string folderPath = AndroidInfomation.Instance().CurrentDir + @"\rom";
            string odinConfig = folderPath + @"\md5.txt";

            try
            {
            // Opening the archive with ZipFile first makes an unreadable or non-zip file throw
            // here, into the catch that reports FAIL, before the old folder is removed.
            using (ZipFile zf = new ZipFile(_romPath))
            {
                #region unzip file

                // Errors from deleting or creating the folder are swallowed, so a locked folder
                // only shows up if extraction itself then fails.
                try
                {
                    if (Directory.Exists(folderPath))
                    {
                        Directory.Delete(folderPath, true);
                    }
                }
                catch { }
                System.Threading.Thread.Sleep(2000);

                try
                {
                    Directory.CreateDirectory(folderPath);
                }
                catch { }
                System.Threading.Thread.Sleep(2000);

                FastZip fastZip = new FastZip();
                fastZip.ExtractZip(_romPath, folderPath, string.Empty);
                #endregion
            }
            }
            catch (Exception ex)
            {
                _refreshStatusEvent(this, ERefreshStatus.TRACE, "=/=/=/=/TRACE=/=/=/=/");
                _refreshStatusEvent(this, ERefreshStatus.TRACE, "ex.StackTrace:" + ex.StackTrace + ex.Message);
                _refreshStatusEvent(this, ERefreshStatus.FAIL, "Unexpected errorcode1;code2.");
                androidInfomation.IsRuning = false;
                return;
            }

            _refreshStatusEvent(this, ERefreshStatus.INFOMATION, "Check file");

            // Without md5.txt nothing can be checked, so the else branch ends the run with a
            // lost-file failure.
            if (File.Exists(odinConfig))
            {
                StreamReader md5Reader = new StreamReader(odinConfig);
                string md5Text = md5Reader.ReadToEnd();
                md5Reader.Close();
                // Splitting on the character array splits on CR and LF separately, so each CRLF
                // leaves an empty entry; the second loop skips these.
                string[] odinLines = md5Text.Split("\r\n".ToCharArray());
                for (int i = 0; i < odinLines.Length; i++)
                {
                    // The Product line is read first so each device line can be checked against
                    // it; for Product "X" the quote split gives Product, X and an empty string, so
                    // product becomes X.
                    if (odinLines[i].IndexOf("Product") == 0)
                    {
                        product = odinLines[i].Split("\"".ToCharArray())[1];
                    }
                }

                _refreshStatusEvent(this, ERefreshStatus.INFOMATION, "Handle file");
                string cmds = "";
                for (int i = 0; i < odinLines.Length; i++)
                {
                    if (odinLines[i].IndexOf("Product") == 0 || string.IsNullOrEmpty(odinLines[i]))
                        continue;
                    // A line starting with usbfastboot adds the fastboot keyword instead of a file
                    // entry.
                    if (odinLines[i].IndexOf("usbfastboot") == 0)
                    {
                        cmds += " fastboot ";
                        continue;
                    }
                    #region get device cmd

                    // Device lines have the form name"file"md5; for part"file.img"ab12 the split
                    // gives machineName part, fileName file.img and md5Value ab12.
                    string[] deviceCmds = odinLines[i].Split("\"".ToCharArray());
                    string machineName = deviceCmds[0];
                    string fileName = deviceCmds[1];
                    string md5Value = deviceCmds[2];

                    // Substring test: a line passes when its name occurs anywhere inside the
                    // product string.
                    if (!product.Contains(machineName))
                    {
                        _refreshStatusEvent(this, ERefreshStatus.TRACE, "=/=/=/=/TRACE=/=/=/=/");
                        _refreshStatusEvent(this, ERefreshStatus.TRACE, "ex.StackTrace:");
                        _refreshStatusEvent(this, ERefreshStatus.FAIL, "Check file error:Not match device.");
                        androidInfomation.IsRuning = false;
                        return;
                    }
                    if (!File.Exists(folderPath + @"\" + fileName))
                    {
                        _refreshStatusEvent(this, ERefreshStatus.TRACE, "=/=/=/=/TRACE=/=/=/=/");
                        _refreshStatusEvent(this, ERefreshStatus.TRACE, "ex.StackTrace:");
                        _refreshStatusEvent(this, ERefreshStatus.FAIL, "Check file error:Lost file.");
                        androidInfomation.IsRuning = false;
                        return;
                    }
                    string md5File = MD5.MD5Hash(folderPath + @"\" + fileName);
                    // Hashes compare case-insensitively, so upper- or lower-case digests in
                    // md5.txt both match.
                    if (md5File.ToLower() != md5Value.ToLower())
                    {
                        _refreshStatusEvent(this, ERefreshStatus.TRACE, "=/=/=/=/TRACE=/=/=/=/");
                        _refreshStatusEvent(this, ERefreshStatus.TRACE, "ex.StackTrace:");
                        _refreshStatusEvent(this, ERefreshStatus.FAIL, "Check file error:Md5 error.");
                        androidInfomation.IsRuning = false;
                        return;
                    }
                    // For part"file.img"ab12 this appends part "file.img" to cmds, with a leading
                    // space and the file name kept in quotes.
                    cmds += " " + machineName + " \"" + fileName + "\"";

                    #endregion
                }
                _refreshStatusEvent(this, ERefreshStatus.ENDPROCESS, "ready");
                _refreshStatusEvent(this, ERefreshStatus.INFOMATION, "Check machine.");
                // After the reboot request, the loop below polls adb devices every 2 seconds until
                // the listing contains download_mode.
                AdbManager.Run(@"adb.exe reboot download");
                _refreshStatusEvent(this, ERefreshStatus.INFOMATION, "Waiting.");
                bool isReboot = false;
                string output = string.Empty;
                int waitCount = 0;
                while (!isReboot)
                {
                    // Post-increment means the check fails only once waitCount is already 151, so
                    // 151 polls run, each followed by a 2-second sleep, giving at least about 302
                    // seconds before giving up.
                    if (waitCount++ > 150)
                    {
                        androidInfomation.IsRuning = false;
                        _refreshStatusEvent(this, ERefreshStatus.FAIL, "Unexpected error.");
                        return;
                    }

                    output = NewAdbManager.Run("adb.exe devices", folderPath, 10);
                    if (output.IndexOf("download_mode") >= 0)
                    {
                        isReboot = true;
                    }
                    System.Threading.Thread.Sleep(2000);
                }
                _refreshStatusEvent(this, ERefreshStatus.INFOMATION, "Download mode now.");
                // The accumulated cmds string runs as one command, and success is judged only by
                // its output containing boot.img boot.
                output = NewAdbManager.Run(cmds, folderPath, 600);
                // Cleared before the result event, so handlers already see the run as finished.
                androidInfomation.IsRuning = false;
                if (output.IndexOf("boot.img boot") >= 0)
                {
                    _refreshStatusEvent(this, ERefreshStatus.SUCCESS, "Successful!");
                }
                else
                {
                    _refreshStatusEvent(this, ERefreshStatus.FAIL, "Unexpected error.");
                }
                return;
            }
            else
            {
                _refreshStatusEvent(this, ERefreshStatus.FAIL, "Check file error:Lost file.");
                androidInfomation.IsRuning = false;
                return;
            }
        }
    }
}
