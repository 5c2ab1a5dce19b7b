/*
 * Detects Android-capable USB devices on Windows, fetches a matching driver package from a remote
 * service and installs it. Start runs Do on a monitor thread, which calls SearchDevice about once
 * a second. SearchDevice uses adb probes and a SetupAPI device enumeration to pick known-vendor
 * devices that lack a driver or an adb interface, and LookUpInvalidateDevices asks PackageService
 * for their driver data. The resolved device is kept in WaitDevice; InstallAndroidDevice then
 * downloads the zip, checks its MD5 and entry paths, unpacks it and runs an INF or EXE installer.
 * Progress and results go out through events, and shared AndroidInfomation flags mark the install
 * state.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;
using AndroidTool.Common;
using AndroidTool.Common.Store;
using System.Diagnostics;
using System.ComponentModel;
using LibUsbDotNet.DeviceNotify;
using Microsoft.Win32.SafeHandles;
using InfWizard;
using System.Data.SQLite;
using AndroidInterface;
using AndroidTool.ClientBusiness.Package;
using Newtonsoft.Json;
using WinApiNet;

namespace AndroidTool.ClientBusiness
{
    /// <summary>
    /// Used as one process-wide object through Instance(). Handlers for OnDeviceInstall,
    /// OnDeviceFound and OnDeviceNotify need to be attached before Start or InstallAndroidDevice,
    /// because the methods raise them as plain delegate calls.
    /// </summary>
    public class AndroidDeviceManager
    {
        Thread monitorThread = null;
        Thread installThread = null;
        /// <summary>
        /// Set by Stop and cleared by Start. Do checks it once per loop pass, so the thread ends
        /// only after finishing its current pass.
        /// </summary>
        bool stop = false;
        public AndroidDeviceRoot DeviceList = null;
        /// <summary>
        /// Last device resolved by the monitor loop. DownloadDriver takes it as the install target,
        /// and the installers set it back to null after a successful run.
        /// </summary>
        public AndroidDevice WaitDevice = null;
        /// <summary>
        /// While true, the monitor loop skips searching but still sleeps one second per pass; a
        /// device arrival notification sets it back to false.
        /// </summary>
        public bool IsPause = false;
        /// <summary>
        /// Maps four-digit uppercase hex USB vendor IDs (VendorID with the VID_ prefix stripped) to
        /// display names. A device is considered only if its vendor ID is a key here, and the name
        /// is the text sent with FOUND and SUCCESS events. The lookup is case-sensitive, so
        /// enumerated IDs must use the same uppercase hex.
        /// </summary>
        public Dictionary<string, string> vids = new Dictionary<string, string>()
        {
            {"2207","Rockusb Device"},
            {"2203","Mass Storage"},
            {"05C6","Qualcomm, Incorporated"},
             {"18D1","Google, Inc"},
              {"0E8D","MediaTek Inc"},
               {"1004","LG Electronics, Inc"},
                {"2314","LG Electronics, Inc"},
                 {"109B","Hisense"},
                  {"0421","Nokia Corporation"},
                  {"04E8","Samsung Electronics Co., Ltd,"},
                 {"22B8","Motorola, Inc"},
                {"1949","Lab126"},
                {"04DD","Sharp Corporation"},
                {"19D2","ZTE"},
                 {"2B4C","ZTE"},
                {"2019","LANGCHAO"},
                 {"12D1","HUAWEI"},
                {"0955","NVIDIA Corporation"},
                {"0FCE","Sony Ericsson"},
                {"0486","Acer, Inc"},
             {"0482","Kyocera Corporation"},
            {"0499","Yamaha Corporation"},
             {"0B05","ASUSTek Computer, Inc"},

            {"045E","Microsoft Corporation"},
             {"0502","ACER, Inc"},
              {"19E5","Huawei Tech"},
             {"1780","Comtrue Group Co., Ltd"},
              {"1782","Comtrue Group Co., Ltd"},
                {"0BB4","HTC"},
              {"2717","Xiaomi Inc."},
                 {"045B","Hitachi, Ltd"},
                {"0930","Toshiba Corporation"},
                {"054C","Sony Corporation"},
                {"04A5","Compal Communications, Inc"},
                {"22D9","OPPO"},
                 {"22BB","Motorola, Inc"},
                      {"1019","Kyocera Corporation"},
                     {"0411","Buffalo Inc"},
                      {"0402","ALi Corp"},
                         {"046D","Logitech, Inc"},
                     {"0EE8","Borqs"},
                       {"0957","Agilent Technologies, Inc"},
                   {"1C9E","i- mate Mobile Internet Technology"},
                       {"0430","NetChip Technology, Inc"},
                          
            };
        string ROOT_DIR = AndroidInfomation.Instance().CurrentDir + @"\huohudownloader";
        AndroidInfomation info = AndroidInfomation.Instance();
        public List<InvalidateDevice> InvalidateDeviceList = new List<InvalidateDevice>();
        string driverDir;
        string driverZipPath;
        /// <summary>
        /// Fixes the driver working folder and the zip download path under the application folder,
        /// then subscribes to USB plug and unplug notifications, so the first Instance() call
        /// starts receiving them.
        /// </summary>
        public AndroidDeviceManager()
        {
            string dir = AndroidInfomation.Instance().CurrentDir;
            driverDir = dir + @"\driver";
            driverZipPath = driverDir + @"\downloadfile.zip";
            device_notifier = DeviceNotifier.OpenDeviceNotifier();
            device_notifier.OnDeviceNotify += this.OnDeviceNotifyEvent;
        }

        public event DeviceInstallEvent OnDeviceInstall = null;
        public event DeviceDownloadEvent OnDeviceDownload = null;
        public event DeviceFoundEvent OnDeviceFound = null;
        public event DeviceNotifyEvent OnDeviceNotify = null;
        /// <summary>
        /// Snapshot of WaitDevice taken when a download starts; the completion handler and both
        /// installers read Url, MD5, DeviceType, StartFile and ShortName from it.
        /// </summary>
        AndroidDevice WaitInstallDevice = null;
        InvalidateDevice WaitInstallDevice2 = null;
        IDeviceNotifier device_notifier = null;

        public void setDevice(AndroidDevice device)
        {
            enumeratedDevice = device;
        }

        /// <summary>
        /// Re-enumerates first, so the result is a fresh snapshot when exactly one known device is
        /// present, and otherwise whatever was stored last.
        /// </summary>
        public AndroidDevice getDevice()
        {
            ReloadDevices();
            return enumeratedDevice;
        }

        /// <summary>
        /// Only device-interface notifications are handled, and each one puts MobileMonitor into
        /// its waiting state before the arrival or removal branch runs.
        /// </summary>
        private void OnDeviceNotifyEvent(object sender, DeviceNotifyEventArgs e)
        {
            // A Device was plugged in or removed
            if (e.DeviceType == DeviceType.DeviceInterface)
            {
                MobileMonitor.Instance().SetWaiting();

                if (e.EventType == EventType.DeviceArrival)
                {
                    // The three-second pause runs on the notifier's callback, giving the new
                    // device time to settle before the monitor loop resumes searching.
                    Thread.Sleep(3000);
                    IsPause = false;
                    return;
                }else if (e.EventType == EventType.DeviceRemoveComplete)
                {
                    // Refreshes with isrefresh false: events are raised for whatever is still
                    // attached, but enumeratedDevice keeps its last value.
                    Init(false);
                }
            }
        }
        /// <summary>
        /// ////////////////////////////关键函数但愿不要出问题////////////////////////////////////////////
        /// </summary>
        /// <returns></returns>
        public static AndroidDeviceManager Instance()
        {
            if (instance == null)
            {
                instance = new AndroidDeviceManager();
            }
            return instance;
        }

        private static AndroidDeviceManager instance = null;
        /// <summary>
        /// ///////////////////开始监听设备//////////////////////////////////////////////////////
        /// </summary>
        IntPtr hWnd;
        /// <summary>
        /// Replaces the thread object only when none exists or the previous one has ended, then
        /// clears stop and starts the thread. The stored handle is used by all later enumerations.
        /// </summary>
        public bool Start(IntPtr windowHandle)
        {
            hWnd = windowHandle;
            if (monitorThread == null || !monitorThread.IsAlive)
            {
                monitorThread = new Thread(Do);
            }
            stop = false;
            monitorThread.Start();
            return true;
        }



        /// <summary>
        /// Enumerates present devices of all classes and keeps one entry per distinct VID/PID pair
        /// that has a known vendor ID. For example, interfaces MI_00 and MI_01 sharing VID_2207 and
        /// PID_0006 collapse to the first one seen. Only when exactly one pair remains is
        /// enumeratedDevice replaced; with zero or several pairs it keeps its previous value.
        /// </summary>
        public void ReloadDevices()
        {
                /////////////////////////////////////////////////////////
                WizardClassHelpers.DEIFlags flags = WizardClassHelpers.DEIFlags.DICFG_AllClasses;
                flags |= WizardClassHelpers.DEIFlags.DICFG_Present;
                WizardClassHelpers.DeviceEnumeratorInfo deviceEnumerationInfo = new WizardClassHelpers.DeviceEnumeratorInfo(flags, hWnd);
                List<WizardClassHelpers.DeviceItem> devices = deviceEnumerationInfo.DeviceList;

                WizardClassHelpers.DeviceSelectionHelper.EnumerateDevices(deviceEnumerationInfo);

                List<WizardClassHelpers.DeviceItem> knownUsbDevices = new List<WizardClassHelpers.DeviceItem>();



                foreach (WizardClassHelpers.DeviceItem item in devices)
                {
                    bool found = false;
                    foreach (WizardClassHelpers.DeviceItem other in knownUsbDevices)
                    {

                        if (other.ProductID == item.ProductID && other.VendorID == item.VendorID)
                        {
                            // A driverless duplicate interface flags the already kept entry
                            // through ineedinstall.
                            if (item.IsDriverless)//只要有一个是没装驱动，则设为没装驱动
                            {
                                other.ineedinstall = true;
                            }
                            found = true;
                            break;
                        }

                    }
                    if (!found)
                    {
                        // Only the first interface of each VID/PID pair is tested against the
                        // vendor table and kept.
                        string vid = item.VendorID.Replace("VID_", "");
                        if (vids.ContainsKey(vid))
                        {
                            knownUsbDevices.Add(item);
                        }
                    }
                }
                if (knownUsbDevices.Count == 1)
                {
                    AndroidDevice device = new AndroidDevice();
                    // The new device is marked INI and carries the VID and PID without their
                    // prefixes, plus the interface and driver version of the kept entry.
                    device.DeviceType = EDeviceType.INI;
                    device.VID = knownUsbDevices[0].VendorID.Replace("VID_", "");
                    device.PID = knownUsbDevices[0].ProductID.Replace("PID_", "");
                    device.MI = knownUsbDevices[0].MI;
                    device.PREV = knownUsbDevices[0].DriverVersion;
                    enumeratedDevice = device;

                }
        }
        /// <summary>
        /// Full refresh that also replaces enumeratedDevice when exactly one known device is
        /// present.
        /// </summary>
        public void Init()
        {
            Init(true);
        }
        /// <summary>
        /// Resets the shared phone info, then counts distinct known VID/PID pairs as ReloadDevices
        /// does and reports by count. Several pairs raise OnDeviceFound with false, none raises a
        /// removal notice, and one raises OnDeviceInstall with FOUND if that entry has no driver or
        /// SUCCESS if it has. The single-device branch returns early without any event when adb
        /// reports no device or daemon, or when Windows still has device installs pending.
        /// </summary>
        public void Init(bool isrefresh)
        {
            AndroidInfomation info = AndroidInfomation.Instance();
            info.IsFirst = true;
            info.mobileMode = null;
            info.OtherType = 0;
            info.MachineInfo = null;
            WaitInstallDevice2 = null;
            /////////////////////////////////////////////////////////
            WizardClassHelpers.DEIFlags flags = WizardClassHelpers.DEIFlags.DICFG_AllClasses;
            flags |= WizardClassHelpers.DEIFlags.DICFG_Present;
            WizardClassHelpers.DeviceEnumeratorInfo deviceEnumerationInfo = new WizardClassHelpers.DeviceEnumeratorInfo(flags, hWnd);
            List<WizardClassHelpers.DeviceItem> devices = deviceEnumerationInfo.DeviceList;

            WizardClassHelpers.DeviceSelectionHelper.EnumerateDevices(deviceEnumerationInfo);
            List<WizardClassHelpers.DeviceItem> knownUsbDevices = new List<WizardClassHelpers.DeviceItem>();



            foreach (WizardClassHelpers.DeviceItem item in devices)
            {
                bool found = false;
                foreach (WizardClassHelpers.DeviceItem other in knownUsbDevices)
                {

                    if (other.ProductID == item.ProductID && other.VendorID == item.VendorID)
                    {
                        if (other.IsDriverless)
                        {
                            other.ineedinstall = true;
                        }
                        found = true;
                        break;
                    }

                }
                if (!found)
                {
                    string vid = item.VendorID.Replace("VID_", "");
                    if (vids.ContainsKey(vid))
                    {
                        knownUsbDevices.Add(item);
                    }
                }
            }

            // More than one distinct known device is reported without a name.
            if (knownUsbDevices.Count > 1)
            {
                OnDeviceFound(this, false, "");
            }
            else
            {
                if (knownUsbDevices.Count == 1)
                {
                    // The output is only scanned for adb's error texts, and a match counts only
                    // when it appears after position 0 of the output.
                    string output = AdbManager.Run("shell svc power stayon usb", 10);
                    if (output.IndexOf("no devices") > 0 || output.IndexOf("daemon not") > 0)
                    {
                        return;
                    }
                    // CMP_WaitNoPendingInstallEvents returns 0 once Windows has no pending device
                    // installations. Any other result within the 10 ms wait means an install is
                    // still running, so the refresh stops here.
                    int cr = SetupApi.CMP_WaitNoPendingInstallEvents(10);
                    if (cr > 0)
                    {
                        return;
                    }
                    if (isrefresh)
                    {
                        AndroidDevice device = new AndroidDevice();
                        device.DeviceType = EDeviceType.INI;
                        device.VID = knownUsbDevices[0].VendorID.Replace("VID_", "");
                        device.PID = knownUsbDevices[0].ProductID.Replace("PID_", "");
                        device.MI = knownUsbDevices[0].MI;
                        device.PREV = knownUsbDevices[0].DriverVersion;
                        enumeratedDevice = device;
                    }

                    // This vendor ID is a key of vids because the entry passed that test when it
                    // was kept, so vids[vid] finds a name.
                    string vid = knownUsbDevices[0].VendorID.Replace("VID_", "");
                    if (knownUsbDevices[0].IsDriverless)
                    {
                        if (vids.ContainsKey(vid))
                        {
                            OnDeviceInstall(this, EDeviceInstallStatus.FOUND, vids[vid]);
                        }
                    }
                    else
                    {
                        // The try around the SUCCESS event catches only exceptions thrown by its
                        // handlers.
                        try
                        {
                           
                            OnDeviceInstall(this, EDeviceInstallStatus.SUCCESS, vids[vid]);
                        }
                        catch
                        {

                        }
                    }
                }
                else
                {
                    // Zero known devices: report removal, ignoring handler exceptions.
                    try
                    {
                        OnDeviceNotify(this, EDeviceComeType.DeviceRemoveComplete,"");
                    }catch
                    {
                    }
                }
            }
            
        }
        /// <summary>
        /// Monitor loop: one full refresh, then one search per second while not paused, until stop
        /// is set. Any exception from a search or from event handlers is swallowed so the loop
        /// keeps running.
        /// </summary>
        private void Do()
        {
            Init();
            while (!stop)
            {
                if (!IsPause)
                {
                    try
                    {
                        AndroidDevice device = SearchDevice();
                        if (device != null)
                        {
                            // For a fastboot device, the loop polls adb devices up to 11 times,
                            // two seconds apart (about 22 s at most), looking for the text "no
                            // perim". If that text appears, the pass is abandoned after 2 s plus 4
                            // s of sleep and the device is not stored. If the polls run out
                            // without it, the device is stored as usual.
                            if (device.IsFastboot)//如果是fastboot，先返回
                            {
                                bool noPermission = false;
                                int tries = 0;
                                while (!noPermission && tries < 11)
                                {
                                    string devicesOutput = AdbManager.Run("devices", 3);
                                    if (devicesOutput.IndexOf("no perim") > 0)
                                    {
                                        noPermission = true;
                                        Thread.Sleep(2000);
                                        break;
                                    }
                                    tries++;
                                    Thread.Sleep(2000);
                                }
                                if (noPermission)
                                {
                                    Thread.Sleep(4000);
                                    // continue skips the one-second sleep at the loop end; the
                                    // four-second sleep above takes its place.
                                    continue;
                                }
                            }
                            WaitDevice = device;

                        }
                        if (device != null)
                        {
                            // device.VID came from a candidate that passed the vids check in
                            // SearchDevice, so this lookup finds a name.
                            OnDeviceInstall(this, EDeviceInstallStatus.FOUND, vids[device.VID]);
                        }

                    }
                    catch
                    {
                    }
                }
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Only requests the stop and does not wait for the thread, which exits after its current
        /// pass. That can take several seconds during fastboot polling.
        /// </summary>
        public bool Stop()
        {
            stop = true;
            return true;
        }

        /// <summary>
        /// Ignored while DeviceList is null; nothing here creates the root.
        /// </summary>
        public void AddAndroidDevice(AndroidDevice device)
        {
            if (DeviceList != null)
            {
                DeviceList.DeviceList.Add(device);
            }
        }

        /// <summary>
        /// ///////////////////////////////查找设备/////////////////////////////////////////////
        /// </summary>
        /// <returns></returns>

        public AndroidDevice SearchDevice()
        {
            // Returns the first device the package service could resolve, or null. The checks run
            // in order: adb must see a device, adb devices must not show "no perim", and Windows
            // must have no pending installs. If installs are pending, WAITING is raised and null
            // returned; WAITINGEND is raised once that check passes.
            AndroidInfomation info = AndroidInfomation.Instance();
            string output = AdbManager.Run("shell svc power stayon usb", 10);
            if (output.IndexOf("no devices") > 0 || output.IndexOf("daemon not") > 0 || output.IndexOf("device not") > 0)
            {
                return null;
            }
            output = AdbManager.Run("devices", 10);
            if (output.IndexOf("no perim") > 0)
            {
                return null;
            }
            int cr = SetupApi.CMP_WaitNoPendingInstallEvents(10);
            if (cr > 0)
            {
                // WAITING tells listeners that Windows is still installing a device; this pass
                // gives up and the loop tries again a second later.
                OnDeviceInstall(this, EDeviceInstallStatus.WAITING, "");
                return null;
            }
            OnDeviceInstall(this, EDeviceInstallStatus.WAITINGEND, "");
            /////////////////////////////////////////////////////////
            WizardClassHelpers.DEIFlags flags = WizardClassHelpers.DEIFlags.DICFG_AllClasses;
            flags |= WizardClassHelpers.DEIFlags.DICFG_Present;
            WizardClassHelpers.DeviceEnumeratorInfo deviceEnumerationInfo = new WizardClassHelpers.DeviceEnumeratorInfo(flags, hWnd);
            List<WizardClassHelpers.DeviceItem> devices = deviceEnumerationInfo.DeviceList;

            WizardClassHelpers.DeviceSelectionHelper.EnumerateDevices(deviceEnumerationInfo);

            // Candidates are known-vendor entries that either have no driver, or have a driver and
            // are listed in DeviceData but lack a usable adb interface. Unlike Init, every
            // interface is tested here, so one VID/PID pair may add several candidates.
            List<InvalidateDevice> invalidateDevices = new List<InvalidateDevice>();
            {

                foreach (WizardClassHelpers.DeviceItem item in devices)
                {
                    string VID = item.VendorID.Replace("VID_", "");
                    string PID = item.ProductID.Replace("PID_", "");
                    if (vids.ContainsKey(VID))
                    {
                        {
                            if (item.IsDriverless)//只要有一个是没装驱动，则设为没装驱动
                            {
                                InvalidateDevice invalidateDevice = new InvalidateDevice();
                                invalidateDevice.PID = PID;
                                invalidateDevice.VID = VID;
                                // The hardware ID built here later becomes ShortName, which
                                // Wdi.UpdateDriver receives after installation.
                                invalidateDevice.Name = item.BuildInfHardwareID();
                                invalidateDevices.Add(invalidateDevice);
                            }
                            else
                            {
                                if (DeviceData.CheckData(VID, PID))
                                {
                                    // An entry starts out usable; only an adb composite
                                    // description needs a sibling entry with the same VID/PID
                                    // whose description mentions both interface and adb. For
                                    // example, a composite adb entry with no such sibling becomes
                                    // a candidate, while an entry whose description lacks adb
                                    // stays usable.
                                    bool hasAdbInterface = true;
                                    if (item.DeviceDescription.ToLower().IndexOf("adb") >= 0)
                                    {
                                        if (item.DeviceDescription.ToLower().IndexOf("composite") >= 0)
                                        {
                                            bool interfaceFound = false;
                                            foreach (WizardClassHelpers.DeviceItem other in devices)
                                            {
                                                // IDs are compared case-insensitively here. The
                                                // composite entry is also compared against itself,
                                                // which matters only if its own description contains
                                                // interface.
                                                if (other.ProductID.ToLower() == item.ProductID.ToLower() && other.VendorID.ToLower() == item.VendorID.ToLower())
                                                {
                                                    if (other.DeviceDescription.ToLower().IndexOf("interface") >= 0 && other.DeviceDescription.ToLower().IndexOf("adb") >= 0)
                                                    {
                                                        interfaceFound = true;
                                                        break;
                                                    }
                                                }
                                            }
                                            hasAdbInterface = interfaceFound;
                                        }
                                    }
                                    if (!hasAdbInterface)
                                    {
                                        InvalidateDevice invalidateDevice = new InvalidateDevice();
                                        invalidateDevice.PID = PID;
                                        invalidateDevice.VID = VID;
                                        invalidateDevice.Name = item.BuildInfHardwareID();
                                        invalidateDevices.Add(invalidateDevice);
                                    }
                                    
                                }
                            }
                        }
                    }
                }
            }
            AndroidDevice device = null;
            List<AndroidDevice> devs = new List<AndroidDevice>();
            if (invalidateDevices.Count > 0)
            {
                devs = LookUpInvalidateDevices(invalidateDevices);
            }
            // Only the first resolved device is returned; the others only produced SERVICEFOUND
            // events.
            if (devs.Count > 0)
            {
                device = devs[0];
            }
            return device;
        }

        /// <summary>
        /// Marks the install as running in the shared info and starts DownloadDriver on its own
        /// thread. IsInstallDevice is cleared again on each reported error and at the end of either
        /// installer.
        /// </summary>
        public void InstallAndroidDevice()
        {
            AndroidInfomation info = AndroidInfomation.Instance();
            info.IsInstallDevice = true;
            installThread = new Thread(DownloadDriver);
            installThread.Start();
        }
        /// <summary>
        /// Single-device snapshot written by ReloadDevices, Init(true) and setDevice, and returned
        /// by getDevice.
        /// </summary>
        AndroidDevice enumeratedDevice;
        /// <summary>
        /// Needs a device found by the monitor loop; without one it reports ERROR and clears the
        /// install flag. The driver folder is deleted and recreated before each download, with
        /// errors there ignored. The zip is fetched asynchronously, so this method returns before
        /// the download ends and wc_DownloadFileCompleted continues the install.
        /// </summary>
        private void DownloadDriver()
        {
            AndroidInfomation info = AndroidInfomation.Instance();
            if (WaitDevice != null)
            {
                WaitInstallDevice = WaitDevice;
            }
            else
            {
                info.IsInstallDevice = false;
                OnDeviceInstall(this, EDeviceInstallStatus.ERROR, "安装错误，请重来试试");
                return;
            }
            OnDeviceInstall(this, EDeviceInstallStatus.BEGIN, "开始安装驱动");
            try
            {
                if (Directory.Exists(driverDir))
                {
                    Directory.Delete(driverDir, true);
                    Thread.Sleep(2000);
                }
                Directory.CreateDirectory(driverDir);
            }
            catch
            {

            }
            // Lifts the per-host connection limit of the process-wide ServicePointManager before
            // the WebClient download starts.
            ServicePointManager.DefaultConnectionLimit = int.MaxValue;
            OnDeviceInstall(this, EDeviceInstallStatus.NORMAL, "发现驱动版本，并开始下载");

            OnDeviceInstall(this, EDeviceInstallStatus.BEGINDOWNLOAD, "请确保您的网络通畅...");
            System.Net.WebClient wc = new System.Net.WebClient();
            Uri uri = new Uri(WaitInstallDevice.Url);
            wc.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(wc_DownloadFileCompleted);
            wc.DownloadProgressChanged += new DownloadProgressChangedEventHandler(wc_DownloadProgressChanged);
            wc.DownloadFileAsync(uri, driverZipPath);
        }

        /// <summary>
        /// Forwards the WebClient percentage (0 to 100) as the progress value; the other two
        /// arguments are fixed at 0 and an empty string.
        /// </summary>
        void wc_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            OnDeviceDownload(this, e.ProgressPercentage,0, "");

        }
        /// <summary>
        /// Runs when the async download ends, whether or not it succeeded. ENDDOWNLOAD is raised
        /// first. Then the download error, the zip's MD5 against the service value
        /// (case-insensitive) and every zip entry path are checked in that order, each failure
        /// raising ERROR and clearing IsInstallDevice. Only then is the zip extracted into the
        /// driver folder and deleted. The installer is chosen by DeviceType: INF runs
        /// InstallInfDriver, EXE runs RunDriverSetup, and any other type runs none.
        /// </summary>
        void wc_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            ((System.Net.WebClient)sender).Dispose();
            OnDeviceInstall(this, EDeviceInstallStatus.ENDDOWNLOAD, "下载驱动完成...");
            if (e.Error != null)
            {
                OnDeviceInstall(this, EDeviceInstallStatus.ERROR, "安装错误，请重来试试");
                AndroidInfomation info = AndroidInfomation.Instance();
                info.IsInstallDevice = false;
                return;
            }
            string md5 = Common.MD5.MD5Hash(driverZipPath);
            if (md5.ToLower() != WaitInstallDevice.MD5.ToLower())
            {
                OnDeviceInstall(this, EDeviceInstallStatus.ERROR, "MD5校验失败，请重来试试");
                AndroidInfomation info = AndroidInfomation.Instance();
                info.IsInstallDevice = false;
                return;
            }
            if (!ZipEntriesInDriverDir(driverZipPath))
            {
                OnDeviceInstall(this, EDeviceInstallStatus.ERROR, "安装错误，请重来试试");
                AndroidInfomation info = AndroidInfomation.Instance();
                info.IsInstallDevice = false;
                return;
            }
            FastZip fz = new FastZip();
            fz.ExtractZip(driverZipPath, driverDir, "");
            File.Delete(driverZipPath);
            if (WaitInstallDevice.DeviceType == EDeviceType.INF)
            {
                InstallInfDriver();
            }
            if (WaitInstallDevice.DeviceType == EDeviceType.EXE)
            {
                RunDriverSetup();
            }
        }

        /// <summary>
        /// Resolves a relative path against the driver folder and throws InvalidOperationException
        /// if the result lies outside it. With driverDir C:\app\driver, a\b.inf resolves to
        /// C:\app\driver\a\b.inf, which starts with C:\app\driver\ and is returned, while ..\x.exe
        /// resolves to C:\app\x.exe and throws. The trailing separator on root keeps a sibling such
        /// as C:\app\driver2 from passing the prefix test.
        /// </summary>
        private string GetPathInDriverDir(string relativePath)
        {
            string root = Path.GetFullPath(driverDir).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(driverDir + @"\" + relativePath);
            if (!full.StartsWith(root, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidOperationException(relativePath);
            }
            return full;
        }

        /// <summary>
        /// Checks every entry name with GetPathInDriverDir before anything is extracted; the first
        /// entry that escapes the folder makes it return false.
        /// </summary>
        private bool ZipEntriesInDriverDir(string zipFile)
        {
            using (ZipFile zf = new ZipFile(zipFile))
            {
                foreach (ZipEntry entry in zf)
                {
                    try
                    {
                        GetPathInDriverDir(entry.Name);
                    }
                    catch
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Locates the root node of the device tree (null device ID) and asks Windows to
        /// re-enumerate it, so newly installed drivers are picked up; a failed locate is ignored.
        /// </summary>
        public void UploadAllDevice()
        {
            int devinstNode = 0;
            SetupApi.CR cr = SetupApi.CM_Locate_DevNode(ref devinstNode, null, 0);
            if (cr == SetupApi.CR.SUCCESS)
            {
                cr = SetupApi.CM_Reenumerate_DevNode(devinstNode, SetupApi.CM.REENUMERATE_NORMAL);
            }
        }

        /// <summary>
        /// Picks the 64-bit or x86 helper from the extracted folder and runs it twice. The first
        /// run gets the StartFile path, resolved inside the driver folder, and is not waited on;
        /// after five seconds the second run gets /Q and is waited on for up to two minutes.
        /// isSuccess becomes true once both processes have started, whatever their exit codes; a
        /// StartFile outside the folder or a start failure makes it false.
        /// </summary>
        private void InstallInfDriver()
        {
            OnDeviceInstall(this, EDeviceInstallStatus.NORMAL, "下载完成，开始安装...");
            AndroidInfomation info = AndroidInfomation.Instance();
            Thread.Sleep(2000);
            OnDeviceInstall(this, EDeviceInstallStatus.NORMAL, "开始安装...");
            bool isSuccess = false;
            try
            {
                string dpinst = "";
                if (info.Is64)
                {
                    dpinst = @"driver\huohucom.exe";
                }
                else
                {
                    dpinst = @"driver\huohucom_x86.exe";
                }
                string arg = GetPathInDriverDir(this.WaitInstallDevice.StartFile);
                Process p = new Process();
                p.StartInfo.FileName = driverDir + @"\" + dpinst;
                p.StartInfo.Arguments = "/K /CI /F " + "\"" + arg + "\"";
                p.StartInfo.CreateNoWindow = false;
                if (info.IsWin7)
                {
                    // The runas verb makes Windows ask for elevation when IsWin7 is set.
                    p.StartInfo.Verb = "runas";
                }
                p.Start();
                Thread.Sleep(5000);
                Process p2 = new Process();
                p2.StartInfo.FileName = driverDir + @"\" + dpinst;
                p2.StartInfo.Arguments = " /Q ";
                p2.StartInfo.CreateNoWindow = false;
                if (info.IsWin7)
                {
                    p2.StartInfo.Verb = "runas";
                }
                p2.Start();
                p2.WaitForExit(120000);
                isSuccess = true;
            }
            catch (Exception)
            {
                isSuccess = false;
            }
            // After installing, adb is restarted: its processes are closed, the server is killed
            // three times and started again. Then the driver is updated for the hardware ID in
            // ShortName and the device tree is re-enumerated, with pauses so the device can
            // reappear. This cleanup runs whether or not the install succeeded.
            ToolManager.closeProc("adb.exe");
            ToolManager.closeProc("adb.exe");
            Thread.Sleep(2000);
            AdbManager.Run("kill-server", 10);

            
            AdbManager.Run("kill-server", 10);
            
            AdbManager.Run("kill-server", 10);
            
            AdbManager.Run("start-server", 10);
            Thread.Sleep(2000);
            Wdi.UpdateDriver(WaitInstallDevice.ShortName);
            this.UploadAllDevice();
            Thread.Sleep(8000);
            // Clearing WaitDevice only on success keeps the found device as the install target for
            // a later attempt.
            if (isSuccess)
            {
                this.WaitDevice = null;
            }
            info.IsInstallDevice = false;
            if (isSuccess)
            {
                OnDeviceInstall(this, EDeviceInstallStatus.END, "---安装完成---");
            }
            else
            {
                OnDeviceInstall(this, EDeviceInstallStatus.ERROR, "安装错误，请重来试试");
            }
        }


        /// <summary>
        /// Runs StartFile, resolved inside the driver folder, from the application folder and waits
        /// up to two minutes. A file whose extension contains exe is launched through cmd /c with
        /// quotes removed from the path; any other file is started directly. Success again means
        /// only that the process started; the adb restart, driver update and events that follow
        /// match InstallInfDriver.
        /// </summary>
        private void RunDriverSetup()
        {
            ////////////////////////执行////////////////////////////////////
            OnDeviceInstall(this, EDeviceInstallStatus.NORMAL, "下载完成，开始安装...");
            AndroidInfomation info = AndroidInfomation.Instance();
            ////////////////////////执行////////////////////////////////////
            Thread.Sleep(2000);
            OnDeviceInstall(this, EDeviceInstallStatus.NORMAL, "开始安装...");
            bool isSuccess = false;
            try
            {
                string startFile = GetPathInDriverDir(this.WaitInstallDevice.StartFile);

                FileInfo fi = new FileInfo(startFile);
                if (fi.Extension.IndexOf("exe") >= 0)
                {

                    Process p = new Process();
                    p.StartInfo.FileName = "cmd";
                    p.StartInfo.Arguments = string.Format("/c \"{0}\"", startFile.Replace("\"", ""));
                    p.StartInfo.CreateNoWindow = true;
                    if (info.IsWin7)
                    {
                        p.StartInfo.Verb = "runas";
                    }
                    p.StartInfo.WorkingDirectory = AndroidInfomation.Instance().CurrentDir;
                    p.Start();
                    p.WaitForExit(120000);
                    isSuccess = true;
                    ToolManager.closeProc("adb.exe");
                    ToolManager.closeProc("adb.exe");
                }
                else
                {
                    Process p = new Process();
                    p.StartInfo.FileName = startFile;
                    p.StartInfo.Arguments = "";
                    p.StartInfo.CreateNoWindow = true;
                    if (info.IsWin7)
                    {
                        p.StartInfo.Verb = "runas";
                    }
                    p.StartInfo.WorkingDirectory = AndroidInfomation.Instance().CurrentDir;
                    p.Start();
                    p.WaitForExit(120000);
                    isSuccess = true;
                    ToolManager.closeProc("adb.exe");
                    ToolManager.closeProc("adb.exe");
                }

            }
            catch (Exception)
            {
                isSuccess = false;
            }

            ////////////////////////result////////////////////////////////
            Thread.Sleep(2000);
            AdbManager.Run("kill-server", 10);
            
            AdbManager.Run("kill-server", 10);
            
            AdbManager.Run("kill-server", 10);
         
            AdbManager.Run("start-server", 10);
            Thread.Sleep(2000);
            Wdi.UpdateDriver(WaitInstallDevice.ShortName);
            this.UploadAllDevice();
            Thread.Sleep(8000);
            if (isSuccess)
            {
                this.WaitDevice = null;
            }
            info.IsInstallDevice = false;
            if (isSuccess)
            {
                OnDeviceInstall(this, EDeviceInstallStatus.END, "---安装完成---");
            }
            else
            {
                OnDeviceInstall(this, EDeviceInstallStatus.ERROR, "安装错误，请重来试试");
            }
        }

        /// <summary>
        /// Sends one package-service request per candidate, asking for driver data that matches its
        /// VID, PID and machine architecture. Each successful answer becomes an AndroidDevice, with
        /// ShortName set to the candidate's hardware ID, and raises SERVICEFOUND. A failed answer
        /// raises SERVICENOT, and an exception skips the candidate silently. The result keeps the
        /// candidate order.
        /// </summary>
        private List<AndroidDevice> LookUpInvalidateDevices(List<InvalidateDevice> devs)
        {
            /////////////判断////////////////////
            List<AndroidDevice> devices = new List<AndroidDevice>();

            Instance();
            foreach (InvalidateDevice invalidateDevice in devs)
            {
                

                bool bFlag = false;
                if (!bFlag)
                {
                    AndroidDevice device = new AndroidDevice();
                    PackageService service = new PackageService();
                    DeviceRequest request = new DeviceRequest();
                    request.PID = invalidateDevice.PID;
                    request.VID = invalidateDevice.VID;
                    // The machine type follows Is64 from the shared info: AMD64 when set, X86
                    // otherwise.
                    if(AndroidInfomation.Instance().Is64)
                    {
                        request.MachineType = EMachineType.AMD64;
                    }else
                    {
                        request.MachineType = EMachineType.X86;
                    }
                    try
                    {
                        DeviceResponse response = service.GetDevice(request);
                        if (response.IsSuccess)
                        {

                            device.DeviceType = response.DeviceType;
                            device.MD5 = response.MD5;
                            device.Url = response.Url;
                            device.MachineName = response.MachineName;
                            device.ImageUrl = response.ImageUrl;
                            device.StartFile = response.StartFile;
                            device.VID = invalidateDevice.VID;
                            device.PID = invalidateDevice.PID;
                            device.ShortName = invalidateDevice.Name;
                            device.IsFastboot = response.IsFastboot;
                            devices.Add(device);
                            OnDeviceInstall(this, EDeviceInstallStatus.SERVICEFOUND, "");
                        }
                        else
                        {
                            OnDeviceInstall(this, EDeviceInstallStatus.SERVICENOT, "");
                        }
                    }
                    catch
                    {

                    }

                }
            }
            return devices;
        }
    }
    /// <summary>
    /// Container whose list AddAndroidDevice appends to.
    /// </summary>
    public class AndroidDeviceRoot
    {
        public AndroidDeviceRoot()
        {

        }
        public List<AndroidDevice> DeviceList = new List<AndroidDevice>();
    }
}
