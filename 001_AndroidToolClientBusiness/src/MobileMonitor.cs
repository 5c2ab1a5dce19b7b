/*
 * Watches for an Android device over adb on a background thread and turns each poll of the device
 * list into status, model and storage events. Start runs the loop on a worker thread, and Stop
 * ends it by setting a flag that is checked before each pass. Each pass reads and updates flags on
 * the shared AndroidInfomation instance, such as IsPause, IsRuning, IsFirst, IsConnect and
 * IsRecovery. Model details are read once per connection, while SetUpdate asks the loop to re-read
 * memory and SD card sizes on later passes until both are found or the retries run out.
 */
using System;
using System.Threading;
using System.Text.RegularExpressions;
using AndroidTool.Common.Store;


namespace AndroidTool.ClientBusiness
{
    /// <summary>
    /// 手机连接监听器
    /// </summary>
    public class MobileMonitor
    {
        /// <summary>
        /// Worker thread that runs RunMonitor; it is replaced only when it is null or has finished.
        /// </summary>
        private Thread _MonitorThread;
        /// <summary>
        /// Checked before each loop pass; once Stop sets it, the loop exits after finishing its
        /// current pass and sleep.
        /// </summary>
        private bool _IsStop;

        /// <summary>
        /// 监听状态改变事件
        /// </summary>
        public event MonitorEvent OnMonitor;

        /// <summary>
        /// 监听开关机模式改变事件
        /// </summary>
        public event MobileModeEvent OnMobileMode;

        /// <summary>
        /// 监听开关机模式改变事件
        /// </summary>
        public event MobileModeEvent OnMobileUpdate;

        /// <summary>
        /// 是否删除Busybox
        /// </summary>
        public bool DeleteBusybox = true;

        /// <summary>
        /// 连接监听器
        /// </summary>
        public MobileMonitor()
        {
        }

        /// <summary>
        /// Shared instance, created lazily by Instance.
        /// </summary>
        private static MobileMonitor _Instance;
        /// <summary>
        /// 获取实例
        /// </summary>
        /// <returns></returns>
        public static MobileMonitor Instance()
        {
            // The first caller creates the instance, and later callers get the same object.
            if (_Instance == null)
            {
                _Instance = new MobileMonitor();
            }
            return _Instance;
        }

        /// <summary>
        /// 开始监听
        /// </summary>
        /// <returns>返回true表示启动成功</returns>
        public bool Start()
        {
            // A new Thread is needed once the previous one has finished, because a finished Thread
            // object cannot be started again.
            if (_MonitorThread == null || !_MonitorThread.IsAlive)
            {
                _MonitorThread = new Thread(this.RunMonitor);
            }
            // Cleared before starting so that a monitor stopped earlier loops again.
            _IsStop = false;
            _MonitorThread.Start();
            return true;
        }

        /// <summary>
        /// 是否刷新型号信息
        /// </summary>
        public bool IsUpdate = false;

        /// <summary>
        /// Counts online passes while IsUpdate is set; once it passes 20, the refresh is dropped,
        /// which is about 40 seconds of 2-second sleeps plus adb time.
        /// </summary>
        private int _UpdateCount = 0;

        /// <summary>
        /// 设置为刷新状态
        /// </summary>
        public void SetUpdate()
        {
            IsUpdate = true;
            // Resetting the counter gives each new refresh request its full 20 attempts.
            _UpdateCount = 0;
        }

        /// <summary>
        /// 设置连接成功状态
        /// </summary>
        public void SetRunning()
        {
            // Raises the status event straight away with empty detail text, outside the polling
            // loop.
            OnMonitor(this, EMonitorStatus.RUNNING, string.Empty);
        }

        /// <summary>
        /// 设置等待中状态
        /// </summary>
        public void SetWaiting()
        {            
            OnMonitor(this, EMonitorStatus.WAITING, string.Empty);
        }

        /// <summary>
        /// 监控线程方法
        /// </summary>
        private void RunMonitor()
        {
            // Initial device-list query; the adb server is restarted when none of the online,
            // recovery or header markers is found. Because the checks use <= 0, a marker found
            // only at index 0 counts as missing.
            string retStr = AdbManager.Run(Resource.DEVICES);
            if (retStr.IndexOf(Resource.DEVICE_ONLINE) <= 0 
                && retStr.IndexOf(Resource.DEVICE_RECOVERY) <= 0
                && retStr.IndexOf(Resource.DEVICES_HEADER) <= 0)
            {
                // Restart sequence: stop the adb server, close the device and adb processes, then
                // start the server again.
                AdbManager.Run(Resource.KILL_SERVER, 10);
                ToolManager.closeProc(Resource.DEVICE_PROC);
                ToolManager.closeProc("adb.exe");
                ToolManager.closeProc("AdbWinUsbApi.dll");
                AdbManager.Run(Resource.START_SERVER, 10);
            }
            // Shared device state; this loop writes the connect and recovery flags and reads the
            // pause, running and first-time flags.
            AndroidInfomation info = AndroidInfomation.Instance();
            ScreenManager screen = ScreenManager.Instance();
            // The screen manager is initialised once before polling begins.
            screen.Init();
            while (!this._IsStop)
            {
                
                try
                {
                    // While paused, no adb query is made; the loop just waits 2 seconds and checks
                    // again.
                    if (info.IsPause)
                    {
                        Thread.Sleep(2000);
                        continue;
                    }
                    retStr = AdbManager.Run(Resource.DEVICES, 20);
                    // The unauthorized marker is tested first, so it wins even when the output
                    // also shows an online device.
                    if (retStr.IndexOf(Resource.DEVICE_UNAUTHORIZED) > 0)
                    {
                        // When no operation is running and an online device is also listed, the
                        // loop waits 10 seconds and then restarts adb; OFFLINE is reported with
                        // the raw output either way.
                        if (!info.IsRuning && retStr.IndexOf(Resource.DEVICE_ONLINE) > 0)
                        {
                            Thread.Sleep(10000);
                            AdbManager.Run(Resource.KILL_SERVER, 10);
                            ToolManager.closeProc(Resource.DEVICE_PROC);
                            ToolManager.closeProc("adb.exe");
                            ToolManager.closeProc("AdbWinUsbApi.dll");
                            AdbManager.Run(Resource.START_SERVER, 10);
                        }
                        OnMonitor(this, EMonitorStatus.OFFLINE, retStr);
                    }
                    else if (retStr.IndexOf(Resource.DEVICE_ONLINE) > 0)
                    {
                        retStr = "error";
                        if (retStr.IndexOf("error") < 0 && retStr.IndexOf("invalid") < 0)
                        {
                            info.IsConnect = false;
                            info.IsRecovery = true;
                            OnMonitor(this, EMonitorStatus.Recovery, retStr);
                            if (!info.IsRuning && !info.IsPause)
                            {
                                string buildProp = AdbManager.Run(Resource.GET_BUILD_PROP);
                                MobileMode recoveryMode = AdbParse.MobileModeParseBuildProp(buildProp);
                                OnMobileMode(this, recoveryMode);
                            }
                        }
                        else
                        {
                            // Online device: it is marked as connected and not in recovery, and
                            // RUNNING is reported with the adb output.
                            info.IsConnect = true;
                            info.IsRecovery = false;
                            OnMonitor(this, EMonitorStatus.RUNNING, retStr);
                            
                            // The model is read only when the tool is idle and IsFirst is still
                            // set. IsFirst is cleared only after a mode is parsed, so a failed
                            // parse is tried again on the next pass.
                            if (!info.IsRuning && !info.IsPause && info.IsFirst)
                            {

                                string model = AdbManager.Run(Resource.GET_MODEL);

                                MobileMode mode = null;
                                // If the model query returns nothing, the full build properties
                                // are parsed instead.
                                if (string.IsNullOrEmpty(model))
                                {
                                    string buildProp = AdbManager.Run(Resource.GET_BUILD_PROP);
                                    mode = AdbParse.MobileModeParseBuildProp(buildProp);
                                }
                                else
                                {
                                    mode = AdbParse.MobileModeParse(model);
                                }
                                if (mode != null)
                                {
                                    // CPU, memory and SD card get placeholder values here; the
                                    // real storage sizes are sent later through OnMobileUpdate.
                                    mode.CPU = Resource.CPU;
                                    mode.LightNum = string.Empty;
                                    mode.Memory = Resource.UNKNOW_INFO;
                                    mode.SDCard = Resource.UNKNOW_INFO;
                                    info.IsFirst = false;
                                    OnMobileMode(this, mode);
                                }
                                ToolManager.CheckDataLocal();
                                // DeleteBusybox starts true, so the delete runs once for each
                                // instance, while the push happens on every first-time read.
                                if (this.DeleteBusybox)
                                {
                                    ToolManager.DeleteBusybox();
                                    this.DeleteBusybox = false;
                                }
                                ToolManager.PushBusybox();
                                // Storage sizes are sent only when a model was parsed.
                                if (mode != null)
                                {
                                    MobileMode storageInfo = new MobileMode();
                                    storageInfo.Memory = this.GetMemory();
                                    storageInfo.SDCard = this.GetSDCard();
                                    OnMobileUpdate(this, storageInfo);
                                }

                            }

                            // Refresh requested through SetUpdate: each online pass re-reads both
                            // sizes and sends them, even when only one was found.
                            if (this.IsUpdate)
                            {
                                this._UpdateCount++;
                                //超时
                                if (this._UpdateCount > 20)
                                {
                                    this.IsUpdate = false;
                                    this._UpdateCount = 0;
                                }
                                else
                                {

                                    MobileMode mode = new MobileMode();
                                    mode.Memory = this.GetMemory();
                                    mode.SDCard = this.GetSDCard();

                                    // Both values must be non-empty to end the refresh; otherwise
                                    // the next pass tries again.
                                    if (!string.IsNullOrEmpty(mode.Memory) && !string.IsNullOrEmpty(mode.SDCard))
                                    {
                                        this.IsUpdate = false;
                                        this._UpdateCount = 0;
                                    }
                                    OnMobileUpdate(this, mode);
                                }
                            }
                        }

                    }
                    else
                    {
                        // Neither unauthorized nor online, so the device is marked as not
                        // connected.
                        info.IsConnect = false;

                        // Recovery mode: the build properties are read and sent on every idle
                        // pass, because there is no first-time flag here.
                        if (retStr.IndexOf(Resource.DEVICE_RECOVERY) > 0)
                        {
                            info.IsRecovery = true;
                            OnMonitor(this, EMonitorStatus.Recovery, retStr);
                            if (!info.IsRuning && !info.IsPause)
                            {
                                string buildProp = AdbManager.Run(Resource.GET_BUILD_PROP);
                                MobileMode recoveryMode = AdbParse.MobileModeParseBuildProp(buildProp);
                                OnMobileMode(this, recoveryMode);
                            }
                        }
                        else
                        {

                            // No usable device is listed, so WAITING is reported with the raw
                            // output.
                            info.IsRecovery = false;
                            OnMonitor(this, EMonitorStatus.WAITING, retStr);
                        }

                    }
                    // Poll interval between passes.
                    Thread.Sleep(2000);
                }
                catch
                {
                    // Any exception in a pass is swallowed, and the loop waits and retries, so an
                    // adb or handler failure does not end the thread.
                    Thread.Sleep(2000);
                }

            }
        }

        /// <summary>
        /// 断开连接监听
        /// </summary>
        /// <returns>返回true表示停止成功</returns>
        public bool Stop()
        {
            // Only sets the flag and does not wait for the thread, which may still be inside a
            // pass or its sleep; it always returns true.
            this._IsStop = true;
            return true;
        }

        private string GetUnknownSDCard()
        {
            return Resource.UNKNOW_INFO;
        }

        private string GetCPU()
        {
            string ret = string.Empty;
            string result = AdbManager.Run(Resource.SPECIALLY_GET_CPU);
            string[] lines = result.Split("\n".ToCharArray());
            for (int i = 0; i < lines.Length; i++)
            {
                if (lines[i].IndexOf(Resource.CPU_BOGOMIPS) >= 0)
                {
                    ret = lines[i].Split(":".ToCharArray())[1].Trim();
                }
            }
            return ret;
        }

        /// <summary>
        /// Runs the disk-usage command built from GET_MEMORY, info.DataLocalPath and DF_MOUNTS, and
        /// keeps lines longer than 10 characters whose last six characters equal DATA_MOUNT.
        /// </summary>
        private string GetMemory()
        {
            string ret = string.Empty;
            AndroidInfomation info = AndroidInfomation.Instance();
            string result = AdbManager.Run(Resource.GET_MEMORY + info.DataLocalPath + Resource.DF_MOUNTS);
            string[] lines = result.Split("\n".ToCharArray());
            for (int i = 0; i < lines.Length; i++)
            {
                if (lines[i].Length > 10)
                {
                    string mountSuffix = lines[i].Substring(lines[i].Length - 6);
                    if (mountSuffix == Resource.DATA_MOUNT)
                    {
                        string line = lines[i].Split("\r".ToCharArray())[0].Trim();
                        // Runs matching REPLACE_PATTERN are replaced with SPLIT_STR, so the line
                        // can be split into columns.
                        line = Regex.Replace(line, Resource.REPLACE_PATTERN, Resource.SPLIT_STR);
                        string[] columns = line.Split(Resource.SPLIT_STR.ToCharArray());
                        if (columns.Length >= 4)
                        {
                            try
                            {
                                // The fourth-from-last and second-from-last columns are used; for
                                // columns x,100,y,200,z the result is "100 M/200".
                                int free = int.Parse(columns[columns.Length - 4]);
                                int size = int.Parse(columns[columns.Length - 2]);
                                // When several lines match, the last one that parses wins; a line
                                // that is not a number is skipped and leaves the earlier result in
                                // place.
                                ret = free + " M/" + size;
                            }
                            catch
                            {
                                
                            }
                        }
                    }
                }
            }
            return ret;

        }

        /// <summary>
        /// Parses the same way as GetMemory but matches the SDCARD suffix, and it runs its own copy
        /// of the same adb command.
        /// </summary>
        private string GetSDCard()
        {
            string ret = string.Empty;
            AndroidInfomation info = AndroidInfomation.Instance();
            string result = AdbManager.Run(Resource.GET_MEMORY + info.DataLocalPath + Resource.DF_MOUNTS);
            string[] lines = result.Split("\n".ToCharArray());
            for (int i = 0; i < lines.Length; i++)
            {
                if (lines[i].Length > 10)
                {
                    string mountSuffix = lines[i].Substring(lines[i].Length - 6);
                    if (mountSuffix == Resource.SDCARD)
                    {
                        string line = lines[i].Split("\r".ToCharArray())[0].Trim();
                        line = Regex.Replace(line, Resource.REPLACE_PATTERN, Resource.SPLIT_STR);
                        string[] columns = line.Split(Resource.SPLIT_STR.ToCharArray());
                        if (columns.Length >= 4)
                        {
                            try
                            {
                                // Same column choice as GetMemory: fourth-from-last is free space
                                // and second-from-last is size, and the result is empty if no line
                                // matches.
                                int free = int.Parse(columns[columns.Length - 4]);
                                int size = int.Parse(columns[columns.Length - 2]);
                                ret = free + " M/" + size;
                            }
                            catch
                            {
                                
                            }
                        }
                    }
                }
            }
            return ret;

        }
    }

}
