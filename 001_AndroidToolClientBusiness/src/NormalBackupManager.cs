/*
 * Runs a phone backup or restore through a helper program that is downloaded separately. Backup or
 * Restore checks the shared AndroidInfomation state, marks it running, builds the backup and
 * helper paths, and starts PrepareProcess on a worker thread. PrepareProcess either launches the
 * helper at once or fetches its zip with WebClient. In that case the download callbacks verify,
 * unpack and then launch the helper. The helper is loaded into a new AppDomain, and its events are
 * relayed through OnBackup and OnBackupDownload. Static helpers list and delete backups on the
 * device through adb and build time-based ids.
 */
namespace AndroidTool.ClientBusiness
{
    using AndroidTool.AndroidInterface;
    using AndroidTool.ClientBusiness.Package;
    using AndroidTool.Common;
    using ICSharpCode.SharpZipLib.Zip;
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Net;
    using System.Threading;

    /// <summary>
    /// Derives from MarshalByRefObject so the helper in the other AppDomain calls back into this
    /// instance through a remoting proxy rather than a serialized copy.
    /// </summary>
    public class NormalBackupManager : MarshalByRefObject
    {
        private AndroidBackup currentBackup;
        private Thread workThread;
        private BackupStatusEvent backupStatusHandler;
        private BackupDownloadEvent backupDownloadHandler;
        /// <summary>
        /// Chooses between RunBackupProcess and RunRestoreProcess and picks the success text; set
        /// by Backup or Restore before the worker starts.
        /// </summary>
        private bool isBackup;
        private string mobileModel;
        private string backupRoot;
        /// <summary>
        /// Folder handed to the helper's Start; for a restore it includes the date suffix appended
        /// in Restore.
        /// </summary>
        private string backupPath;
        private string tempPath;
        /// <summary>
        /// Holds backup.exe, backup.zip and the backup.md5 version marker for the machine's helper.
        /// </summary>
        private string processDir;
        private string processExe;
        private string processName;
        private string processZip;
        /// <summary>
        /// Set just before DownloadFileAsync so Client_DownloadProgressChanged can measure speed.
        /// </summary>
        private DateTime downloadStartTime;

        /// <summary>
        /// Carries percent, speed and a message. It is invoked without a null check, so a
        /// subscriber must exist before a backup or restore starts.
        /// </summary>
        public event BackupDownloadEvent OnBackupDownload
        {
            // Subscribes without a lock: the combined delegate is stored only if the field still
            // holds the value read; otherwise the loop retries with the newer value, so concurrent
            // subscribers never overwrite each other.
            add
            {
                BackupDownloadEvent previous;
                BackupDownloadEvent current = this.backupDownloadHandler;
                do
                {
                    previous = current;
                    BackupDownloadEvent handler = (BackupDownloadEvent) Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange<BackupDownloadEvent>(ref this.backupDownloadHandler, handler, previous);
                }
                while (current != previous);
            }
            // Same compare-and-swap loop as add, removing the handler instead of combining it.
            remove
            {
                BackupDownloadEvent previous;
                BackupDownloadEvent current = this.backupDownloadHandler;
                do
                {
                    previous = current;
                    BackupDownloadEvent handler = (BackupDownloadEvent) Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange<BackupDownloadEvent>(ref this.backupDownloadHandler, handler, previous);
                }
                while (current != previous);
            }
        }

        /// <summary>
        /// Carries stage changes with a message. Backup and Restore raise it before any other
        /// check, so a handler must be attached before calling them.
        /// </summary>
        public event BackupStatusEvent OnBackup
        {
            add
            {
                BackupStatusEvent previous;
                BackupStatusEvent current = this.backupStatusHandler;
                do
                {
                    previous = current;
                    BackupStatusEvent handler = (BackupStatusEvent) Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange<BackupStatusEvent>(ref this.backupStatusHandler, handler, previous);
                }
                while (current != previous);
            }
            remove
            {
                BackupStatusEvent previous;
                BackupStatusEvent current = this.backupStatusHandler;
                do
                {
                    previous = current;
                    BackupStatusEvent handler = (BackupStatusEvent) Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange<BackupStatusEvent>(ref this.backupStatusHandler, handler, previous);
                }
                while (current != previous);
            }
        }

        private void RunBackupProcess()
        {
            // Shows 10 percent until the helper starts reporting its own progress.
            this.backupDownloadHandler(this, 10, 0, string.Empty);
            // Restarts adbd as root and remounts partitions writable so the helper can reach
            // protected data.
            AdbManager.Run("adb root");
            AdbManager.Run("adb remount");
            // The helper domain shares this application's base directory and runs with shadow
            // copying enabled.
            AppDomainSetup info = new AppDomainSetup {
                ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                ShadowCopyFiles = "true"
            };
            AppDomain domain = AppDomain.CreateDomain("newDomain", null, info);
            AppDomain.Unload(domain);
            domain = AppDomain.CreateDomain("newDomain", null, info);
            // The helper type is created inside the new domain from the downloaded executable and
            // used through the IRefreshProcess proxy. Both of its events route to the
            // HandleProcessEvent overloads.
            IRefreshProcess process = (IRefreshProcess) domain.CreateInstanceFromAndUnwrap(this.processExe, "BACKUP_PROCESS_TYPE");
            process.OnMobileManager += new MobileManagerEvent(this.HandleProcessEvent);
            process.OnMobileRefresh += new MobileRefreshEvent(this.HandleProcessEvent);
            process.GetProcess();
            Thread.Sleep(2000);
            // Start runs only after GetProcess and a two-second pause.
            process.Start(this.backupPath);
        }

        /// <summary>
        /// Stores the helper version in backup.md5 so later runs can skip the download. Write
        /// errors are swallowed, and the next ReadProcessVersion then returns -1.
        /// </summary>
        private void WriteProcessVersion(int version)
        {
            try
            {
                string path = this.processDir + @"\backup.md5";
                StreamWriter writer = new StreamWriter(path);
                writer.Write(version.ToString());
                writer.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Converts WebClient progress into KB per second for OnBackupDownload.
        /// </summary>
        private void Client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            DateTime now = DateTime.Now;
            // Elapsed time is truncated to whole milliseconds; the positive check avoids a
            // division by zero on an early callback.
            double totalMilliseconds = (int) now.Subtract(this.downloadStartTime).TotalMilliseconds;
            int speed = 0;
            if (totalMilliseconds > 0.0)
            {
                // Example: 2,048,000 bytes after 4,000 ms gives 2000 KB / 4000 * 1000 = 500.
                speed = (int) (((e.BytesReceived / 1024L) / totalMilliseconds) * 1000.0);
            }
            this.backupDownloadHandler(this, e.ProgressPercentage, speed, "预计剩余时间");
        }

        /// <summary>
        /// Maps helper status to OnBackup. Success and Fail both clear the shared IsRuning flag so
        /// a new run can start; Information only forwards the message, and any other status is
        /// ignored.
        /// </summary>
        private void HandleProcessEvent(object sender, EMobileStatus status, string message)
        {
            AndroidInfomation instance = AndroidInfomation.Instance();
            switch (status)
            {
                case EMobileStatus.Success:
                    if (this.isBackup)
                    {
                        this.backupStatusHandler(this, EBackupStatus.SUCCESS, "恢复备份完成");
                    }
                    else
                    {
                        this.backupStatusHandler(this, EBackupStatus.SUCCESS, "择备份完成");
                    }
                    // Forces the progress display to 100 on completion.
                    this.backupDownloadHandler(this, 100, 0, string.Empty);
                    instance.IsRuning = false;
                    break;

                case EMobileStatus.Fail:
                    this.backupStatusHandler(this, EBackupStatus.FAIL, message);
                    instance.IsRuning = false;
                    break;

                case EMobileStatus.Information:
                    this.backupStatusHandler(this, EBackupStatus.INFOMATION, message);
                    break;
            }
        }

        /// <summary>
        /// Runs on the worker thread. It launches the helper directly when the installed copy is
        /// current; otherwise it starts the download, and Client_DownloadFileCompleted continues
        /// the run.
        /// </summary>
        private void PrepareProcess()
        {
            MachineProcess process = AndroidInfomation.Instance().MachineInfo.Process;
            bool upToDate = false;
            if (File.Exists(this.processExe))
            {
                // Example: installed 3 with required 4 triggers a download, and installed 4 or
                // more runs directly. A missing or unreadable backup.md5 reads as -1.
                int installedVersion = this.ReadProcessVersion();
                if (process.Version > installedVersion)
                {
                    upToDate = false;
                }
                else
                {
                    upToDate = true;
                }
            }
            else
            {
                upToDate = false;
            }
            if (upToDate)
            {
                if (this.isBackup)
                {
                    this.RunBackupProcess();
                }
                else
                {
                    this.RunRestoreProcess();
                }
            }
            else
            {
                // Download path: the old helper folder is wiped and recreated, then the zip is
                // fetched asynchronously and the worker thread ends.
                this.backupStatusHandler(this, EBackupStatus.STARTDOWNLOAD, "开始更新备份模块");
                WebClient client = new WebClient();
                client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(this.Client_DownloadProgressChanged);
                client.DownloadFileCompleted += new AsyncCompletedEventHandler(this.Client_DownloadFileCompleted);
                Uri address = new Uri(process.DownloadUrl);
                try
                {
                    if (Directory.Exists(this.processDir))
                    {
                        Directory.Delete(this.processDir, true);
                    }
                }
                catch
                {
                }
                // Waits five seconds between delete and create. Failures of either step are
                // ignored; a missing folder then shows up as the download's error.
                Thread.Sleep(5000);
                try
                {
                    Directory.CreateDirectory(this.processDir);
                }
                catch
                {
                }
                this.downloadStartTime = DateTime.Now;
                // Progress and completion arrive on WebClient callbacks, not on this thread.
                client.DownloadFileAsync(address, this.processZip);
            }
        }

        /// <summary>
        /// Completes the helper update: any download error, hash mismatch or unsafe archive path
        /// reports FAIL and clears IsRuning. Otherwise the zip is unpacked and the helper is
        /// launched.
        /// </summary>
        private void Client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                this.backupStatusHandler(this, EBackupStatus.FAIL, "下载备份模块失败");
                AndroidInfomation.Instance().IsRuning = false;
            }
            else
            {
                MachineProcess process = AndroidInfomation.Instance().MachineInfo.Process;
                string zipMd5 = MD5.MD5Hash(this.processZip);
                // The zip's MD5 must equal the expected hash, ignoring letter case.
                if (zipMd5.ToLower() != process.MD5.ToLower())
                {
                    this.backupStatusHandler(this, EBackupStatus.FAIL, "备份模块下载验证失败");
                    AndroidInfomation.Instance().IsRuning = false;
                }
                else
                {
                    this.backupStatusHandler(this, EBackupStatus.ENDDOWNLOAD, "备份模块下载完成");
                    this.backupStatusHandler(this, EBackupStatus.INFOMATION, "解压备份模块");
                    // Every entry is checked before anything is extracted, so no file lands
                    // outside processDir.
                    if (!this.IsZipInsideFolder(this.processZip, this.processDir))
                    {
                        this.backupStatusHandler(this, EBackupStatus.FAIL, "备份模块解压失败");
                        AndroidInfomation.Instance().IsRuning = false;
                        return;
                    }
                    FastZip zip = new FastZip();
                    // Empty filter extracts all entries. The zip is then deleted and the version
                    // recorded, so the next PrepareProcess finds the helper current.
                    zip.ExtractZip(this.processZip, this.processDir, string.Empty);
                    File.Delete(this.processZip);
                    this.WriteProcessVersion(process.Version);
                    Thread.Sleep(1000);
                    if (this.isBackup)
                    {
                        this.RunBackupProcess();
                    }
                    else
                    {
                        this.RunRestoreProcess();
                    }
                }
            }
        }

        /// <summary>
        /// Returns false as soon as any entry would resolve outside targetDir; an archive with no
        /// entries returns true. Both paths get a trailing separator so that a sibling such as
        /// C:\P\70 does not pass as a prefix of C:\P\7\.
        /// </summary>
        private bool IsZipInsideFolder(string zipPath, string targetDir)
        {
            string separator = Path.DirectorySeparatorChar.ToString();
            string baseDir = Path.GetFullPath(targetDir).TrimEnd(Path.DirectorySeparatorChar) + separator;
            ZipFile zipFile = new ZipFile(zipPath);
            try
            {
                foreach (ZipEntry entry in zipFile)
                {
                    // Example: base C:\P\7\ with entry ../x resolves to C:\P\x\ and fails. Entry
                    // a/b.txt gives C:\P\7\a\b.txt\ and passes. The comparison ignores case.
                    string target = Path.GetFullPath(Path.Combine(baseDir, entry.Name)).TrimEnd(Path.DirectorySeparatorChar) + separator;
                    if (!target.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
                    {
                        return false;
                    }
                }
            }
            finally
            {
                zipFile.Close();
            }
            return true;
        }

        /// <summary>
        /// Forwards helper progress unchanged to OnBackupDownload.
        /// </summary>
        private void HandleProcessEvent(object sender, int progress, int speed, string message)
        {
            this.backupDownloadHandler(this, progress, speed, message);
        }

        /// <summary>
        /// Same sequence as RunBackupProcess; only the type name created in the helper domain
        /// differs.
        /// </summary>
        private void RunRestoreProcess()
        {
            this.backupDownloadHandler(this, 10, 0, string.Empty);
            AdbManager.Run("adb root");
            AdbManager.Run("adb remount");
            AppDomainSetup info = new AppDomainSetup {
                ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                ShadowCopyFiles = "true"
            };
            AppDomain domain = AppDomain.CreateDomain("newDomain", null, info);
            AppDomain.Unload(domain);
            domain = AppDomain.CreateDomain("newDomain", null, info);
            IRefreshProcess process = (IRefreshProcess) domain.CreateInstanceFromAndUnwrap(this.processExe, "AndroidTool.RefreshProcess.Program");
            process.OnMobileManager += new MobileManagerEvent(this.HandleProcessEvent);
            process.OnMobileRefresh += new MobileRefreshEvent(this.HandleProcessEvent);
            process.GetProcess();
            Thread.Sleep(2000);
            process.Start(this.backupPath);
        }

        /// <summary>
        /// Builds a 63-bit id from the time since 1 January of the current year plus 30 random
        /// bits. Ids are distinct only by chance within the same second.
        /// </summary>
        public static long GenerateUniqueID()
        {
            long id;
            Random random = new Random();
            Monitor.Enter(random);
            try
            {
                DateTime now = DateTime.Now;
                DateTime yearStart = new DateTime(now.Year, 1, 1, 0, 0, 0);
                long secondsMask = 0x1ffffffffL;
                int highBits = random.Next(0x7fff);
                int lowBits = random.Next(0x7fff);
                // Seconds are masked to 33 bits and shifted left 30; each random part is 0 to
                // 0x7FFE. Example: 86,400 seconds with both parts 0 gives 86400 << 30.
                id = ((((long) DateTime.Now.Subtract(yearStart).TotalSeconds) & secondsMask) << 30) | (highBits << 15) | lowBits;
            }
            finally
            {
                Monitor.Exit(random);
            }
            return id;
        }

        /// <summary>
        /// Reads the version recorded by WriteProcessVersion. A missing file or non-numeric text
        /// returns -1, which makes PrepareProcess download.
        /// </summary>
        private int ReadProcessVersion()
        {
            try
            {
                string path = this.processDir + @"\backup.md5";
                StreamReader reader = new StreamReader(path);
                string s = reader.ReadToEnd();
                reader.Close();
                return int.Parse(s);
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Returns false when the run cannot start. True only means the worker started; the outcome
        /// arrives through OnBackup.
        /// </summary>
        public bool Backup(AndroidBackup backup)
        {
            this.backupStatusHandler(this, EBackupStatus.BEGIN, "开始备份");
            this.currentBackup = backup;
            AndroidInfomation instance = AndroidInfomation.Instance();
            // BEGIN has already been raised, yet a busy state returns false with no FAIL event.
            if (instance.IsRuning)
            {
                return false;
            }
            this.isBackup = true;
            if (instance.MachineInfo == null)
            {
                this.backupStatusHandler(this, EBackupStatus.FAIL, "找不到当前手机");
                return false;
            }
            if (instance.MachineInfo.Process == null)
            {
                this.backupStatusHandler(this, EBackupStatus.FAIL, "找不到备份模块");
                return false;
            }
            this.mobileModel = instance.mobileMode.Model;
            // Set only after all checks pass. It is cleared by HandleProcessEvent or by a download
            // failure.
            instance.IsRuning = true;
            string currentDir = AndroidInfomation.Instance().CurrentDir;
            // Backups live under CurrentDir\Buckup\<MachineID>\<BackupName>; the helper lives
            // under CurrentDir\Process\<ProcessID>.
            this.backupRoot = currentDir + @"\Buckup\" + instance.MachineInfo.MachineID;
            this.backupPath = this.backupRoot + @"\" + this.currentBackup.BackupName;
            this.processDir = currentDir + @"\Process\" + instance.MachineInfo.Process.ProcessID;
            this.processExe = this.processDir + @"\backup.exe";
            this.processZip = this.processDir + @"\backup.zip";
            this.workThread = new Thread(new ThreadStart(this.PrepareProcess));
            this.workThread.Start();
            return true;
        }

        /// <summary>
        /// Lists backups on the device through adb. Each non-blank line of the folder listing,
        /// except the total line, becomes one entry.
        /// </summary>
        public static AndroidBackupRoot GetBackFile(long machineId)
        {
            AndroidInfomation instance = AndroidInfomation.Instance();
            AndroidBackupRoot root = new AndroidBackupRoot();
            string folder = string.Empty;
            bool found = false;
            // Splitting on the CR and LF characters leaves empty entries. The first line starting
            // with a known camera folder name picks the folder.
            string[] dcimLines = AdbManager.Run("adb shell ls -l /sdcard/DCIM/").Split("\r\n".ToCharArray());
            for (int i = 0; i < dcimLines.Length; i++)
            {
                if (dcimLines[i].IndexOf("NoteBooks") == 0)
                {
                    folder = "NoteBooks";
                    found = true;
                    break;
                }
                if (dcimLines[i].IndexOf("Camera") == 0)
                {
                    folder = "Camera";
                    found = true;
                    break;
                }
                if ((((dcimLines[i].IndexOf("100MEDIA") == 0) || (dcimLines[i].IndexOf("100ANDRO") == 0)) || (dcimLines[i].IndexOf("100KODAK") == 0)) || (dcimLines[i].IndexOf("100HTCIM") == 0))
                {
                    folder = "Camera";
                    found = true;
                    break;
                }
            }
            // With no known folder, a fixed default folder name is used.
            if (!found)
            {
                folder = "系统默认";
            }
            string listing = AdbManager.Run("adb shell ls -l " + instance.DataLocalPath + @"/DCIM/" + folder);
            // The listing is parsed only when it contains none of the known missing-folder or
            // permission error texts.
            if (((listing.IndexOf(folder + " 目录无此文件") < 0) && (listing.IndexOf("没有那个文件或目录") < 0)) && ((listing.IndexOf("Permission denied") < 0) && (listing.IndexOf("No such file or directory") < 0)))
            {
                foreach (string line in listing.Split("\r\n".ToCharArray()))
                {
                    if (!string.IsNullOrEmpty(line.Trim()) && (line.IndexOf("total") < 0))
                    {
                        AndroidBackup backup = new AndroidBackup {
                            BackupID = 0L,
                            CreateDate = DateTime.MinValue
                        };
                        // Splitting on the character array cuts at every '-', so a date is parsed
                        // only when the line holds exactly one hyphen. Any parse failure leaves
                        // CreateDate at MinValue.
                        string[] nameParts = line.Split("--".ToCharArray());
                        if (nameParts.Length == 2)
                        {
                            try
                            {
                                string[] dateParts = nameParts[1].Split("/: ".ToCharArray());
                                backup.CreateDate = new DateTime(int.Parse(dateParts[0]), int.Parse(dateParts[1]), int.Parse(dateParts[2]), int.Parse(dateParts[3]), int.Parse(dateParts[4]), int.Parse(dateParts[5]));
                            }
                            catch
                            {
                            }
                        }
                        // The name is the text after the last space of the listing line.
                        backup.BackupName = line.Substring(line.LastIndexOf(' ') + 1);
                        root.BackupList.Add(backup);
                    }
                }
            }
            return root;
        }

        /// <summary>
        /// Removes a backup folder on the device with rm -r -f. It returns false only when an
        /// exception is thrown; adb output is not checked.
        /// </summary>
        public static bool DeleteBackup(AndroidBackup backup)
        {
            try
            {
                AndroidInfomation.Instance();
                string backupDir = string.Empty;
                bool found = false;
                // Wraps the name in single quotes and rewrites each embedded quote as '\'' so the
                // device shell treats the name as one word.
                string quotedName = "'" + (backup.BackupName ?? string.Empty).Replace("'", @"'\''") + "'";
                foreach (string line in AdbManager.Run("adb shell ls -l /sdcard/DCIM/").Split("\r\n".ToCharArray()))
                {
                    if (line.IndexOf("NoteBooks") == 0)
                    {
                        backupDir = "DCIM/NoteBooks/" + quotedName;
                        found = true;
                        break;
                    }
                }
                // Without a NoteBooks entry in DCIM, the default folder is assumed.
                if (!found)
                {
                    backupDir = "DCIM/系统默认/" + quotedName;
                }
                string cmd = "adb shell rm -r -f " + AndroidInfomation.Instance().DataLocalPath + @"/" + backupDir;
                AdbManager.Run(cmd);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same checks and path setup as Backup, but isBackup is false so the restore helper runs.
        /// </summary>
        public bool Restore(AndroidBackup backup)
        {
            this.backupStatusHandler(this, EBackupStatus.BEGIN, "开始恢复备份");
            this.currentBackup = backup;
            AndroidInfomation instance = AndroidInfomation.Instance();
            if (instance.IsRuning)
            {
                return false;
            }
            this.isBackup = false;
            if (instance.MachineInfo == null)
            {
                this.backupStatusHandler(this, EBackupStatus.FAIL, "找不到当前手机");
                return false;
            }
            if (instance.MachineInfo.Process == null)
            {
                this.backupStatusHandler(this, EBackupStatus.FAIL, "找不到备份模块");
                return false;
            }
            this.mobileModel = instance.mobileMode.Model;
            instance.IsRuning = true;
            string currentDir = AndroidInfomation.Instance().CurrentDir;
            this.backupRoot = currentDir + @"\Buckup\" + instance.MachineInfo.MachineID;
            if (this.currentBackup.CreateDate != DateTime.MinValue)
            {
                // When a date is known, "--" and the formatted date are appended to BackupName
                // before backupPath is built from it.
                this.currentBackup.BackupName = this.currentBackup.BackupName + "--" + this.currentBackup.CreateDate.ToString("yyyy/MM/dd/ HH:mm:ss");
            }
            this.backupPath = this.backupRoot + @"\" + this.currentBackup.BackupName;
            this.processDir = currentDir + @"\Process\" + instance.MachineInfo.Process.ProcessID;
            this.processExe = this.processDir + @"\backup.exe";
            this.processZip = this.processDir + @"\backup.zip";
            this.workThread = new Thread(new ThreadStart(this.PrepareProcess));
            this.workThread.Start();
            return true;
        }

        /// <summary>
        /// Aborts only the worker running PrepareProcess. It neither clears IsRuning nor stops a
        /// WebClient download or a helper that has already started.
        /// </summary>
        public void Stop()
        {
            if (this.workThread != null)
            {
                this.workThread.Abort();
            }
        }
    }
}
