/*
 * Runs the main window of the box-flashing assistant. The constructor may hand off to an updater;
 * otherwise it wires up the device manager, the monitor, the refresher singleton and the
 * device-notify manager. Their events are passed through Dispatcher.Invoke to "2" twins that
 * update the controls. Shared state lives mostly in the AndroidInfomation singleton (mobileMode,
 * MachineInfo, CurrentPackage, IsRuning, IsConnect): detection fills it, and the flash, backup and
 * delete handlers read it. A flash starts from Restory or InstallCustom_Click through
 * AndroidRefresher.Start, and its status events drive the progress tab. Meanwhile the notify*
 * fields collect text that SaveRefreshLog sends to the server on success, failure or window close.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using AndroidTool.ClientBusiness;
using AndroidTool.ClientBusiness.Package;
using AndroidTool.ClientBusiness.VersionUpgrade;
using AndroidTool.Common;
using WpfClient.Controls;
using WpfClient.Windows;
using System.Windows.Threading;
using System.Threading;
using System.Windows.Media;

namespace WpfClient
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public sealed partial class MainWindow : Window
    {
        /// <summary>
        /// Monitor whose OnMonitor and OnMobileMode events feed mobileMonitor_OnMonitor2 and
        /// mobileMonitor_OnMobileMode2; it is stopped in Window_Closed.
        /// </summary>
        private MobileMonitor mobileMonitor = null;
        //安卓刷入管理
        private AndroidDeviceManager deviceManager = null;

        /// <summary>
        /// Time of the last percent update; AndroidRefresher_OnDownload2 uses it to redraw the
        /// percent at most about once per second.
        /// </summary>
        private DateTime notifyTime = DateTime.Now;

        /// <summary>
        /// Reset together with itm_desc each time ShowPackage shows a package.
        /// </summary>
        private bool isItm_desc = false;
        private string notifyDownloadList = string.Empty;
        /// <summary>
        /// Package description after Utils.StrFormat, exactly as shown in PackageDescriptionText.
        /// </summary>
        private string itm_desc = string.Empty;
        /// <summary>
        /// The notify* strings are copied from the progress labels when a flash ends or the window
        /// closes, and SaveRefreshLog joins them into the log; the BEGIN status clears the first
        /// three.
        /// </summary>
        private string notifyLastStep = string.Empty;
        private string notifyAllStatus = string.Empty;
        private string notifyAllProcess = string.Empty;
        /// <summary>
        /// Whole text of the last TRACE message starting with "HMI-"; it goes last in the log's
        /// MachineInformation.
        /// </summary>
        private string notifySuperRequest = string.Empty;
        /// <summary>
        /// Number parsed from the last "HME-" TRACE message and sent as RefreshLog.Errorcode;
        /// it is 0 when the suffix isn't a number.
        /// </summary>
        private int notifyErrorCode = 0;
        private DeviceNotifyManager notifyManager = null;

        public MainWindow()
        {
            InitializeComponent();

            // A LeaseTime of TimeSpan.Zero gives remoting objects in this AppDomain an infinite
            // lease, so lease expiry never disconnects them while the tool runs.
            global::System.Runtime.Remoting.Lifetime.LifetimeServices.LeaseTime = TimeSpan.Zero;

            AndroidInfomation info = AndroidInfomation.Instance();
            // Init must run before SkipUpdate is read; with SkipUpdate true the server version
            // check is skipped entirely.
            info.Init();
            if (info.SkipUpdate == false)
            {
                try
                {
                    VersionManager version = new VersionManager();
                    int currentVersion = version.getCurrentVersion();
                    // Only a positive local version is sent for validation; otherwise startup
                    // continues without any check.
                    if (currentVersion > 0)
                    {
                        VersionUpgradeClient upgradeClient = new VersionUpgradeClient();
                        UpgradeResponse response = upgradeClient.Validate(currentVersion);
                        if (response != null)
                        {
                            switch(response.ResponseCode)
                            {
                                // Only a New response acts; any other code, or a null response,
                                // lets startup carry on.
                                case EUpgradeCodeType.New:
                                    {
                                        // Starts the updater executable and then ends this process
                                        // with Environment.Exit(0), before any device manager or
                                        // monitor is started.
                                        Process clientProcess = new Process();
                                        clientProcess.StartInfo.FileName = "AndroidToolUpdate.exe";
                                        clientProcess.StartInfo.Arguments = string.Empty;
                                        clientProcess.StartInfo.UseShellExecute = false;
                                        clientProcess.StartInfo.CreateNoWindow = false;
                                        clientProcess.Start();
                                        Environment.Exit(0);
                                        return;
                                    }
                            }
                        }
                    }
                }catch
                {
                }
            }

            // Raises the per-host HTTP connection cap above the .NET Framework default of 2 for
            // client apps, so parallel downloads and service calls don't queue behind one another.
            ServicePointManager.DefaultConnectionLimit = 1024;
            deviceManager = AndroidDeviceManager.Instance();
            // Handlers are attached before Start, so events raised once the manager runs reach
            // this window.
            deviceManager.OnDeviceInstall += new DeviceInstallEvent(AndroidDeviceManager_OnDeviceInstall);
            deviceManager.OnDeviceDownload += new DeviceDownloadEvent(AndroidDeviceManager_OnDeviceDownload);
            deviceManager.OnDeviceFound += new DeviceFoundEvent(AndroidDeviceManager_OnDeviceFound);

            // The device manager receives this window's Win32 handle through WindowInteropHelper,
            // created here since the window is not shown yet.
            deviceManager.Start(new WindowInteropHelper(this).EnsureHandle());

            // The shared instance, which AndroidDeviceManager also tells when a USB device comes or goes.
            mobileMonitor = MobileMonitor.Instance();
            mobileMonitor.OnMonitor += new MonitorEvent(mobileMonitor_OnMonitor);
            mobileMonitor.OnMobileMode += new MobileModeEvent(mobileMonitor_OnMobileMode);
            mobileMonitor.OnMobileUpdate += new MobileModeEvent(mobileMonitor_OnMobileUpdate);
            mobileMonitor.Start();

            AndroidRefresher refresher = AndroidRefresher.Instance();
            refresher.OnDownload += new RefreshDownloadEvent(AndroidRefresher_OnDownload);
            refresher.OnRefreshStatus += new RefreshStatusEvent(AndroidRefresher_OnRefreshStatus);
            // Wired in code; this handler also receives SelectionChanged events that bubble up
            // from selectors inside the tabs, such as a PackageData list.
            RomVersionTabs.SelectionChanged += new SelectionChangedEventHandler(RomVersionTabs_SelectionChanged);

            VersionManager clientVersion = new VersionManager();
            // For example, a version string "1.2.3" is shown as "V1.2.3".
            VersionLabel.Content = "V" + clientVersion.getVersionString();

            notifyManager = DeviceNotifyManager.Instance();
            notifyManager.OnDeviceNotify += new DeviceNotifyEvent(notifyManager_OnDeviceNotify);
            notifyManager.Start();
        }

        void notifyManager_OnDeviceNotify(object sender, EDeviceComeType type, string machineName)
        {
            // Dispatcher.Invoke runs the twin on the UI thread and blocks the caller until it
            // finishes, so controls are touched only on the thread WPF allows, whatever thread
            // raised the event.
            Dispatcher.Invoke(new DeviceNotifyEvent(notifyManager_OnDeviceNotify2), sender, type, machineName);
        }

        void notifyManager_OnDeviceNotify2(object sender, EDeviceComeType type, string machineName)
        {
            // Removal shows DevicePanel and the hint and hides NoDevicePanel; arrival does the
            // reverse and puts machineName into the status text. Other types change nothing.
            if (type == EDeviceComeType.Remove)
            {
                DeviceStatusText.Text = "欢迎使用安智盒子手机助手(设备丢失)";
                DeviceHintText.Visibility = Visibility.Visible;
                DevicePanel.Visibility = Visibility.Visible;
                NoDevicePanel.Visibility = Visibility.Hidden;
            }
            else if (type == EDeviceComeType.Come)
            {
                DeviceStatusText.Text = "欢迎使用安智盒子手机助手(检测到设备" + machineName;
                DeviceHintText.Visibility = Visibility.Hidden;
                DevicePanel.Visibility = Visibility.Hidden;
                NoDevicePanel.Visibility = Visibility.Visible;
            }
        }

        //刷新状态事件
        void AndroidRefresher_OnRefreshStatus(object sender, ERefreshStatus status, string message)
        {
            // The blocking Invoke applies status events one at a time, in the order they were
            // raised.
            Dispatcher.Invoke(new RefreshStatusEvent(AndroidRefresher_OnRefreshStatus2), sender, status, message);
        }

        //刷新状态事件
        void AndroidRefresher_OnRefreshStatus2(object sender, ERefreshStatus status, string message)
        {
            // The refresher drives the progress tab through this switch. BEGIN resets it,
            // FILLPROCESS fills the step list, and STARTPROCESS and ENDPROCESS mark items. FAIL
            // ends the run as a failure and SUCCESS as a success, and each of those two starts a
            // log upload.
            switch (status)
            {
                case ERefreshStatus.BEGIN:
                    {
                        // Clearing these keeps text from an earlier flash out of this run's log.
                        notifyLastStep = string.Empty;
                        notifyAllStatus = string.Empty;
                        notifyAllProcess = string.Empty;
                        // Shows CurrentPackage, as chosen in ShowPackage, in the footer; nothing
                        // changes if it is null.
                        CurrentDownload();
                        WebPageImage.Visibility = Visibility.Visible;
                        StatusWebBrowser.Visibility = Visibility.Collapsed;
                        ProgressDetailLabel.Content = string.Empty;
                        ShowRomDetailsButton.Visibility = Visibility.Collapsed;
                        ProgressStageLabel.Visibility = Visibility.Visible;
                        ProgressStageLabel.Content = string.Empty;
                        ErrorPanel.Visibility = Visibility.Collapsed;
                        // Old step items are dropped; the FILLPROCESS status adds the new ones.
                        RomItemsListBox.Items.Clear();
                        // Both tab levels are switched, so the progress page appears whatever page
                        // the user was on.
                        MainTabs.SelectedItem = RomTab;
                        RomTabs.SelectedItem = ProgressTab;
                        ProgressGrid.Visibility = Visibility.Visible;
                        ProgressHintText.Visibility = Visibility.Hidden;
                        ProgressStatusText.Visibility = Visibility.Visible;
                        ProgressDetailLabel.Visibility = Visibility.Visible;
                    }
                    break;
                case ERefreshStatus.STARTDOWNLOAD:
                    {
                        // STARTDOWNLOAD swaps the stage label for the error panel carrying message and
                        // blanks the three download labels; ENDDOWNLOAD below reverses this.
                        ProgressStageLabel.Visibility = Visibility.Collapsed;
                        ProgressDetailLabel.Content = message;
                        ErrorPanel.Visibility = Visibility.Visible;
                        DownloadFileLabel.Content = string.Empty;
                        DownloadSpeedLabel.Content = string.Empty;
                        DownloadProgressLabel.Content = string.Empty;
                    }
                    break;
                case ERefreshStatus.ENDDOWNLOAD:
                    {
                        ProgressStageLabel.Visibility = Visibility.Visible;
                        ProgressDetailLabel.Content = string.Empty;
                        ErrorPanel.Visibility = Visibility.Collapsed;
                        DownloadFileLabel.Content = string.Empty;
                        DownloadSpeedLabel.Content = string.Empty;
                        DownloadProgressLabel.Content = string.Empty;
                    }
                    break;
                case ERefreshStatus.STARTPROCESS:
                    {
                        ProgressDetailLabel.Content = message;
                        try
                        {
                            // foreach casts every item to RefreshListBoxItem, so any other item
                            // type throws InvalidCastException. The catch swallows it, and no
                            // further items are marked.
                            foreach (RefreshListBoxItem item in RomItemsListBox.Items)
                            {
                                // Items match by exact text, so message must equal the name given
                                // in FILLPROCESS; every equal item is marked, not just the first.
                                if (item.GetItemText() == message)
                                {
                                    item.SetState(ItemState.Loading);
                                    RomItemsListBox.ScrollIntoView(item);
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                    break;
                case ERefreshStatus.ENDPROCESS:
                    {
                        // Same exact-text match as STARTPROCESS, but the matching items get the Error
                        // state.
                        try
                        {
                            foreach (RefreshListBoxItem item in RomItemsListBox.Items)
                            {
                                if (item.GetItemText() == message)
                                    item.SetState(ItemState.Error);
                            }
                        }
                        catch
                        {
                        }
                    }
                    break;
                case ERefreshStatus.FAIL:
                    {
                        // FAIL ends the run as a failure: the progress widgets give way to the hint
                        // and the details button, and RomNameLabel takes message.
                        ProgressStageLabel.Visibility = Visibility.Collapsed;
                        ErrorPanel.Visibility = Visibility.Collapsed;
                        ProgressStatusText.Visibility = Visibility.Hidden;
                        ProgressHintText.Visibility = Visibility.Visible;
                        RomNameLabel.Content = message;
                        ShowRomDetailsButton.Visibility = Visibility.Visible;
                        ProgressGrid.Visibility = Visibility.Hidden;

                        // The labels are read after RomNameLabel is set and before the thread
                        // starts, so the log holds the last step, the last stage text and the
                        // final message. Example: after STARTPROCESS "x" and INFOMATION "y",
                        // notifyLastStep is "x" and notifyAllStatus is "y".
                        notifyLastStep = ProgressDetailLabel.Content.ToString();
                        notifyAllStatus = ProgressStageLabel.Content.ToString();
                        notifyAllProcess = RomNameLabel.Content.ToString();

                        //提交刷新日志给服务器
                        Thread saveRefreshLogThread = new Thread(SaveFailedRefreshLog);
                        // The upload runs on its own thread so the service call doesn't block the
                        // UI; SaveRefreshLog catches all of its own errors.
                        saveRefreshLogThread.Start();

                        // The step shown when the run ended is marked ErrorB in the list.
                        string step = ProgressDetailLabel.Content.ToString();
                        try
                        {
                            foreach (RefreshListBoxItem item in RomItemsListBox.Items)
                            {
                                if (item.GetItemText() == step)
                                {
                                    item.SetState(ItemState.ErrorB);
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                    break;
                case ERefreshStatus.HTML:
                    {
                        try
                        {
                            // An empty message brings back the placeholder image. Otherwise the
                            // text must be an absolute URI; a malformed one throws
                            // UriFormatException before any visibility changes, and the catch
                            // leaves both controls as they were.
                            if (string.IsNullOrEmpty(message))
                            {
                                WebPageImage.Visibility = Visibility.Visible;
                                StatusWebBrowser.Visibility = Visibility.Collapsed;
                            }
                            else
                            {
                                StatusWebBrowser.Source = new Uri(message, UriKind.Absolute);
                                WebPageImage.Visibility = Visibility.Collapsed;
                                StatusWebBrowser.Visibility = Visibility.Visible;
                            }
                        }
                        catch { }
                    }
                    break;
                case ERefreshStatus.INFOMATION:
                    {
                        // INFOMATION only replaces the stage text, which FAIL and SUCCESS later copy
                        // into notifyAllStatus.
                        ProgressStageLabel.Content = message;
                    }
                    break;
                case ERefreshStatus.SUCCESS:
                    {
                        // SUCCESS ends the run as a success: fixed completion text goes into
                        // RomNameLabel, the step label is hidden, and the log is uploaded with
                        // status 1.
                        ProgressStageLabel.Visibility = Visibility.Collapsed;
                        ErrorPanel.Visibility = Visibility.Collapsed;
                        ProgressStatusText.Visibility = Visibility.Hidden;
                        ProgressHintText.Visibility = Visibility.Visible;
                        RomNameLabel.Content = "当前刷机已经完成,请重启机顶盒！";
                        ProgressDetailLabel.Visibility = Visibility.Hidden;
                        ShowRomDetailsButton.Visibility = Visibility.Visible;
                        ProgressGrid.Visibility = Visibility.Hidden;

                        notifyLastStep = ProgressDetailLabel.Content.ToString();
                        notifyAllStatus = ProgressStageLabel.Content.ToString();
                        notifyAllProcess = RomNameLabel.Content.ToString();

                        //提交刷新日志给服务器
                        Thread saveRefreshLogThread = new Thread(SaveFinishedRefreshLog);
                        saveRefreshLogThread.Start();
                    }
                    break;
                case ERefreshStatus.FILLPROCESS:
                    {
                        // Each ';'-separated part becomes one item, empty parts included: "a;b;"
                        // gives the items "a", "b" and "".
                        List<string> stepNames = message.Split(";".ToCharArray()).ToList();
                        foreach(string stepName in stepNames)
                        {
                            RefreshListBoxItem item = new RefreshListBoxItem(stepName);
                            RomItemsListBox.Items.Add(item);
                        }
                    }
                    break;
                case ERefreshStatus.TRACE:
                    {
                        // Messages of four characters or fewer are ignored; longer ones are routed
                        // by their first four characters, and other prefixes do nothing.
                        if (message.Length > 4)
                        {
                            string prefix = message.Substring(0, 4);
                            switch (prefix)
                            {
                                case "HMI-":
                                    {
                                        this.notifySuperRequest = message;

                                        break;
                                    }
                                case "HME-":
                                    {
                                        // Example: "HME-17" gives 17, while "HME-x1" fails to
                                        // parse and sets 0. Only the latest value is kept.
                                        try { this.notifyErrorCode = int.Parse(message.Substring(4, message.Length - 4)); }
                                        catch { this.notifyErrorCode = 0; }
                                        break;
                                    }
                            }
                        }
                    }
                    break;
            }
        }

        //下线安装包业务测试
        void AndroidRefresher_OnDownload(object sender, int size, int downloadSize, string speed)
        {
            Dispatcher.Invoke(new RefreshDownloadEvent(AndroidRefresher_OnDownload2), sender, size, downloadSize, speed);
        }

        void AndroidRefresher_OnDownload2(object sender, int size, int downloadSize, string speed)
        {
            // The speed text and the size plus "M" are written on every event; only the percent
            // label is throttled.
            DownloadFileLabel.Content = speed;
            DownloadSpeedLabel.Content = size + "M";
            DateTime time = DateTime.Now;
            // With notifyTime at 10.0 s, an event at 10.6 s is skipped, while one at 11.2 s
            // updates the percent and resets notifyTime. A last event arriving within a second of
            // the previous update therefore stays unshown.
            if (time.Subtract(notifyTime).TotalSeconds > 1)
            {
                notifyTime = time;
                DownloadProgressLabel.Content = "已完成 " + downloadSize + "%";
            }
        }

        void AndroidDeviceManager_OnDeviceDownload(object sender, int all, int download, string speed)
        {
            Dispatcher.Invoke(new DeviceDownloadEvent(AndroidDeviceManager_OnDeviceDownload2), sender, all, download, speed);
        }

        void AndroidDeviceManager_OnDeviceDownload2(object sender, int all, int download, string speed)
        {

        }

        void AndroidDeviceManager_OnDeviceFound(object sender, bool found, string message)
        {
            Dispatcher.Invoke(new DeviceFoundEvent(AndroidDeviceManager_OnDeviceFound2), sender, found, message);
        }

        void AndroidDeviceManager_OnDeviceFound2(object sender, bool found, string message)
        {
            // More than one Android USB device is plugged in: no single device is followed, shown as a lost one.
            if (!found)
                notifyManager_OnDeviceNotify2(sender, EDeviceComeType.Remove, message);
        }

        //安装进度
        void AndroidDeviceManager_OnDeviceInstall(object sender, EDeviceInstallStatus status, string message)
        {
            Dispatcher.Invoke(new DeviceInstallEvent(AndroidDeviceManager_OnDeviceInstall2), sender, status, message);
        }

        //安装进度
        void AndroidDeviceManager_OnDeviceInstall2(object sender, EDeviceInstallStatus status, string message)
        {
            // Install events are handled only while info.IsFirst is true; otherwise they are
            // dropped.
            AndroidInfomation info = AndroidInfomation.Instance();
            if (!info.IsFirst)
                return;
            switch (status)
            {
                case EDeviceInstallStatus.FOUND:
                    {
                        AndroidDeviceManager manager = AndroidDeviceManager.Instance();
                        // The waiting device is shown only when no flash is running,
                        // manager.WaitDevice exists and info.IsInstallDevice is false.
                        if (info.IsRuning == false)
                        {
                            if (manager.WaitDevice != null)
                            {
                                if (info.IsInstallDevice == false)
                                {
                                    DeviceStatusText.Text = "欢迎使用安智盒子手机助手(检测到设备" + manager.WaitDevice.MachineName;
                                    DeviceHintText.Visibility = Visibility.Hidden;
                                    InstallIcon.Visibility = Visibility.Visible;
                                    DevicePanel.Visibility = Visibility.Hidden;
                                    NoDevicePanel.Visibility = Visibility.Visible;
                                    try
                                    {
                                        // ImageUrl must be an absolute URI; a bad or null value
                                        // throws, and the preview keeps its previous image.
                                        DevicePreview.Source = new BitmapImage(new Uri(manager.WaitDevice.ImageUrl));
                                    }
                                    catch{}
                                }
                            }
                        }
                        break;
                    }
                case EDeviceInstallStatus.NORMAL:
                    {
                        InstallStatusText.Text = message;
                        ErrorPanel.Visibility = Visibility.Visible;
                        InstallIcon.Visibility = Visibility.Hidden;
                        break;
                    }
                // The error hides the progress panel and brings back InstallIcon, whose click runs
                // InstallDevice_MouseDown again.
                case EDeviceInstallStatus.ERROR:
                    {
                        InstallStatusText.Text = message;
                        InstallProgressPanel.Visibility = Visibility.Hidden;
                        InstallIcon.Visibility = Visibility.Visible;
                        break;
                    }
                case EDeviceInstallStatus.END:
                    {
                        InstallIcon.Visibility = Visibility.Hidden;
                        ErrorPanel.Visibility = Visibility.Visible;
                        InstallStatusText.Text = message;
                        break;
                    }
                case EDeviceInstallStatus.SUCCESS:
                    {
                        InstallStatusText.Text = message;
                        InstallIcon.Visibility = Visibility.Visible;
                        InstallInfoGrid.Visibility = Visibility.Hidden;
                        break;
                    }
                // SERVICEFOUND and WAITING are accepted and ignored.
                case EDeviceInstallStatus.SERVICEFOUND:
                    {
                        break;
                    }
                case EDeviceInstallStatus.WAITING:
                    {
                        break;
                    }
            }
        }

        //手机mode发送过来的通知
        void mobileMonitor_OnMobileMode(object sender, MobileMode mode)
        {
            Dispatcher.Invoke(new MobileModeEvent(mobileMonitor_OnMobileMode2), sender, mode);
        }

        //手机mode发送过来的通知
        void mobileMonitor_OnMobileMode2(object sender, MobileMode mode)
        {
            AndroidInfomation info = AndroidInfomation.Instance();
            // Mode reports are ignored while a flash runs, so MachineInfo and the ROM tabs are not
            // rebuilt mid-flash.
            if (info.IsRuning)
            {
                return;
            }
            // The first report is stored and triggers the full lookup. A later report with a
            // different, non-empty model reloads everything. Any other report (same model, or
            // empty model) only refreshes the text fields.
            if(info.mobileMode == null)
            {
                info.mobileMode = mode;
                DoAutoMode();
            }
            else if (info.mobileMode.Model != mode.Model && string.IsNullOrEmpty(mode.Model) == false)
            {
                info.mobileMode = mode;
                // Here the info tab is selected before DoAutoMode2 runs, while DoAutoMode selects
                // it afterwards.
                MobileTabs.SelectedItem = MobileInfoTab;
                DoAutoMode2();
            }
            else
            {
                FillCanvasInfo();
            }
        }

        //手机内存和SD卡信息
        void mobileMonitor_OnMobileUpdate(object sender, MobileMode mode)
        {
            Dispatcher.Invoke(new MobileModeEvent(mobileMonitor_OnMobileUpdate2), sender, mode);
        }

        //手机内存和SD卡信息: the monitor reads them after the mode, and they join the stored mode.
        void mobileMonitor_OnMobileUpdate2(object sender, MobileMode mode)
        {
            AndroidInfomation info = AndroidInfomation.Instance();
            if (info.mobileMode != null)
            {
                info.mobileMode.Memory = mode.Memory;
                info.mobileMode.SDCard = mode.SDCard;
                FillCanvasInfo();
            }
        }

        //手机情况发生变化
        void mobileMonitor_OnMonitor(object sender, EMonitorStatus status, string message)
        {
            Dispatcher.Invoke(new MonitorEvent(mobileMonitor_OnMonitor2), sender, status, message);
        }

        private void mobileMonitor_OnMonitor2(object sender, EMonitorStatus status, string message)
        {
            // In IsFirst mode, Error and NoPhone both reset the device status text and hide
            // MonitorErrorGrid, and IsPhone also switches to ConnectedTab. In the other mode
            // NoPhone leaves the status text alone. Stop is ignored.
            AndroidInfomation info = AndroidInfomation.Instance();
            if (info.IsFirst)
            {
                switch (status)
                {
                    case EMonitorStatus.Stop:
                        {
                            break;
                        }
                    case EMonitorStatus.Error:
                        {
                            MonitorStatusLabel.Content = "手机助手离线";
                            DeviceStatusText.Text = "欢迎使用安智盒子手机助手(设备丢失)";
                            MonitorStatusLabel.Foreground = new SolidColorBrush(Colors.Red);
                            MonitorErrorGrid.Visibility = Visibility.Hidden;
                            BackupTab.IsEnabled = false;
                            break;
                        }
                    case EMonitorStatus.NoPhone:
                        {
                            MonitorStatusLabel.Content = "手机助手离线";
                            DeviceStatusText.Text = "欢迎使用安智盒子手机助手(设备丢失)";
                            MonitorStatusLabel.Foreground = new SolidColorBrush(Colors.Red);
                            MonitorErrorGrid.Visibility = Visibility.Hidden;
                            BackupTab.IsEnabled = false;
                            break;
                        }
                    case EMonitorStatus.IsPhone:
                        {
                            MonitorStatusLabel.Content = "手机助手已经开启";
                            MonitorStatusLabel.Foreground = new SolidColorBrush(Colors.Green);
                            MobileTabs.SelectedItem = ConnectedTab;
                            BackupTab.IsEnabled = true;
                            break;
                        }
                }
            }
            else
            {
                switch (status)
                {
                    case EMonitorStatus.Error:
                        {
                            MonitorStatusLabel.Content = "手机助手离线";
                            DeviceStatusText.Text = "欢迎使用安智盒子手机助手(设备丢失)";
                            MonitorStatusLabel.Foreground = new SolidColorBrush(Colors.Red);
                            BackupTab.IsEnabled = false;
                            break;
                        }
                    case EMonitorStatus.NoPhone:
                        {
                            MonitorStatusLabel.Content = "手机助手离线";
                            MonitorStatusLabel.Foreground = new SolidColorBrush(Colors.Red);
                            BackupTab.IsEnabled = false;
                            break;
                        }
                    case EMonitorStatus.IsPhone:
                        {
                            MonitorStatusLabel.Content = "手机助手已经开启";
                            MonitorStatusLabel.Foreground = new SolidColorBrush(Colors.Green);
                            BackupTab.IsEnabled = true;
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Runs the full lookup, then shows the info tab.
        /// </summary>
        private void DoAutoMode()
        {
            DoAutoMode2();
            MobileTabs.SelectedItem = MobileInfoTab;
        }

        /// <summary>
        /// Copies the stored mode into the info fields without any server call; nothing happens
        /// when mobileMode is null.
        /// </summary>
        private void FillCanvasInfo()
        {
            AndroidInfomation info = AndroidInfomation.Instance();
            if (info.mobileMode != null)
            {
                ModelValueLabel.Content = info.mobileMode.Model;
                RomVersionText.Text = info.mobileMode.RomVersion;
                SerialNoText.Text = info.mobileMode.SerialNo;
                BaseHandText.Text = info.mobileMode.BaseHand;
                SystemVersionText.Text = info.mobileMode.SystemVersion;
                DeviceText.Text = info.mobileMode.Device;
                SplVersionText.Text = info.mobileMode.SPLVersion;
                CpuText.Text = info.mobileMode.CPU;
                MemoryText.Text = info.mobileMode.Memory;
                SdCardText.Text = info.mobileMode.SDCard;
            }
        }

        /// <summary>
        /// Rebuilds the ROM tabs and machine info for the current mode. It fills the fields, asks
        /// PackageClient.GetMachineInfo, saves the answer to local XML, and falls back to that XML
        /// when the block throws. The local-package tab is always added last, even when mobileMode
        /// is null.
        /// </summary>
        void DoAutoMode2()
        {
            // Previous ROM type tabs are removed first, so a model change leaves none of the old
            // machine's tabs.
            RomVersionTabs.Items.Clear();
            AndroidInfomation info = AndroidInfomation.Instance();
            if (info.mobileMode != null)
            {
                ModelValueLabel.Content = info.mobileMode.Model;
                RomVersionText.Text = info.mobileMode.RomVersion;
                SerialNoText.Text = info.mobileMode.SerialNo;
                BaseHandText.Text = info.mobileMode.BaseHand;
                SystemVersionText.Text = info.mobileMode.SystemVersion;
                DeviceText.Text = info.mobileMode.Device;
                SplVersionText.Text = info.mobileMode.SPLVersion;
                CpuText.Text = info.mobileMode.CPU;
                MemoryText.Text = info.mobileMode.Memory;
                SdCardText.Text = info.mobileMode.SDCard;
                //service 获取机器信息，避免版本错误问题。
                try
                {
                    PackageClient client = new PackageClient();
                    // Fields do not map one-to-one by name: Bootloader gets SPLVersion, Displayid
                    // gets SystemVersion and ModelVersion gets RomName.
                    GetMachineInfoRequest request = new GetMachineInfoRequest();
                    request.Basehand = info.mobileMode.BaseHand;
                    request.Board = info.mobileMode.Board;
                    request.Bootloader = info.mobileMode.SPLVersion;
                    request.Carrier = info.mobileMode.Carrier;
                    request.Device = info.mobileMode.Device;
                    request.Displayid = info.mobileMode.SystemVersion;
                    request.Model = info.mobileMode.Model;
                    request.ModelVersion = info.mobileMode.RomName;
                    request.Product = info.mobileMode.Product;
                    request.RomVersion = info.mobileMode.RomVersion;
                    //获取机器信息
                    GetMachineInfoResponse response = client.GetMachineInfo(request);
                    if (response.IsSuccess)
                    {
                        RomTab.IsEnabled = true;
                        BackupTab.IsEnabled = true;

                        info.MachineInfo = response;

                        // ReflashType selects the notice: 0 and 1 hide it, 2 warns that the device
                        // data will be wiped, and 3 says a backup is required and the system
                        // restarts. Any other value leaves the notice as it was.
                        switch (info.MachineInfo.ReflashType)
                        {
                            case 0:
                            case 1:
                                {
                                    ReflashNoticeText.Visibility = Visibility.Hidden;
                                    break;
                                }
                            case 2:
                                ReflashNoticeText.Visibility = Visibility.Visible;
                                ReflashNoticeText.Text = "手机数据将被清除";
                                break;
                            case 3:
                                ReflashNoticeText.Visibility = Visibility.Visible;
                                ReflashNoticeText.Text = "您必须备份手机数据，刷机系统将自动重启";
                                break;
                        }

                        
                        ROMXML rom = new ROMXML();
                        rom.MachineID = info.MachineInfo.MachineID;
                        rom.MachineName = response.ShortName;
                        // The machine id and short name go to the ROM XML and the full response to
                        // the machine XML; the catch below reads both back when the service can't
                        // be used.
                        AndroidXml.UpdateRomXML(rom);
                        AndroidXml.UpdateMachineXML(response);
                        //更新对应的logo
                        try
                        {
                            // A bad ImageUrl only skips the brand image.
                            MobileBrandImage.Source = new BitmapImage(new Uri(info.MachineInfo.ImageUrl));
                        }
                        catch { }
                        //当前机器的最新ROM版本
                        if (info.MachineInfo.UpgradePackage != null)
                        {
                            // SerialNoText is overwritten with the newest package's ShortVersion,
                            // replacing the serial number set above.
                            SerialNoText.Text = info.MachineInfo.UpgradePackage.ShortVersion;
                        }

                        //填充ROM已有列表
                        if (info.MachineInfo.TypeList.Length > 0)
                        {
                            // Adds one tab per package type; their package lists load later, in
                            // RomVersionTabs_SelectionChanged.
                            FillPackageTypeTab();
                        }
                    }
                    else
                    {
                        // On a failed response MachineInfo is cleared, the server's message is
                        // shown, and the ROM and backup tabs are disabled.
                        info.MachineInfo = null;
                        //没有对应的机型
                        MessageBox.Show(response.ErrorMessage);

                        RomTab.IsEnabled = false;
                        BackupTab.IsEnabled = false;
                    }
                }
                catch
                {
                    //获得本地机型数据
                    long machineID = AndroidXml.GetRomXMLMachineID(info.mobileMode);
                    GetMachineInfoResponse machine = AndroidXml.getMachineXML(machineID);
                    info.MachineInfo = machine;
                    RomTab.IsEnabled = true;
                    BackupTab.IsEnabled = true;
                }
            }
            // Runs on every path, so the local-package tab (Tag 0) is always the last tab.
            FillLocalPackageTab();
        }

        //刷新引擎
        private void Restory(object sender, MouseButtonEventArgs e)
        {
            // The progress tab is selected even when the checks below stop the flash.
            RomTabs.SelectedItem = ProgressTab;
            AndroidInfomation info = AndroidInfomation.Instance();
            if (info.IsConnect == false)
            {
                MessageBox.Show("当前手机助手离线");
                return;
            }
            if (info.IsRuning)
            {
                MessageBox.Show("请等待机顶盒刷机完成");
                return;
            }
            //当前设备存在ROM版本
            if (info.MachineInfo != null && info.MachineInfo.UpgradePackage != null)
            {
                //弹出提示框
                MessageBoxResult result = MessageBox.Show("继续刷机会清空机顶盒数据，递归会自动重启请耐心等待，确定继续？", string.Empty, MessageBoxButton.YesNo);
                if (MessageBoxResult.Yes == result)
                {
                    AndroidRefresher refresher = AndroidRefresher.Instance();
                    // Start receives the machine's UpgradePackage, which becomes the CurrentPackage
                    // that the footer and the refresh log show; without a machine or an
                    // UpgradePackage the click does nothing after the checks.
                    info.CurrentPackage = info.MachineInfo.UpgradePackage;
                    refresher.Start(info.MachineInfo.UpgradePackage);
                }
            }
        }

        //当前下载信息
        private void CurrentDownload()
        {
            //当前下载安装包
            AndroidInfomation info = AndroidInfomation.Instance();
            if (info.CurrentPackage != null)
            {
                // The name is shortened with Utils.GetUnicodeSubString to a limit of 35, with
                // "..." as the suffix.
                CurrentPackageNameLabel.Content = Utils.GetUnicodeSubString(info.CurrentPackage.PackageName, 35, "...");
                CurrentPackageVersionLabel.Content = info.CurrentPackage.ShortVersion;
                CurrentPackageDescriptionText.Text = info.CurrentPackage.ShortDesc;
            }
        }

        //设置设备图片
        private void SetDeviceImage(Image image, AndroidDevice device)
        {
            try
            {
                // The URL is parsed as relative, so an absolute ImageUrl throws and the image is
                // left unchanged.
                Uri uri = new Uri(device.ImageUrl, UriKind.Relative);
                image.Source = new BitmapImage(uri);
            }
            catch
            {
            }
        }

        //botton close
        private void close(object sender, MouseButtonEventArgs e)
        {
            // Close raises Closed, so Window_Closed does the shutdown, including logging an
            // interrupted flash.
            Close();
        }

        //botton min
        private void shrink_win(object sender, MouseButtonEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }

        //botton max
        private void max_win(object sender, MouseButtonEventArgs e)
        {
        }

        //安装设备
        private void InstallDevice_MouseDown(object sender, MouseButtonEventArgs e)
        {
            AndroidDeviceManager manager = AndroidDeviceManager.Instance();
            if (manager.WaitDevice != null)
            {
                // The progress panel and info grid are shown before installing, so the install
                // events that follow have visible targets.
                InstallProgressPanel.Visibility = Visibility.Visible;
                InstallInfoGrid.Visibility = Visibility.Visible;
                manager.InstallAndroidDevice();
            }
        }

        //填充本地包
        private void FillLocalPackageTab()
        {
            TabItem item = new TabItem();
            item.Header = "本地包";
            item.Height = 26;
            // Tag (Int64)0 marks the local tab: RomVersionTabs_SelectionChanged loads disk
            // packages for id 0, and DeletePackage_Click finds the tab by this tag. It must be a
            // boxed Int64, because the selection handler unboxes Tag as Int64.
            item.Tag = (Int64)0;
            // FindResource throws when "aadh" is not found in the resources in scope.
            item.Style = (Style)this.FindResource("aadh");
            RomViewItem romView = new RomViewItem();
            item.Content = romView;
            RomVersionTabs.Items.Add(item);
        }
        
        //填充机型的ROM情况
        private void FillPackageTypeTab()
        {
            AndroidInfomation info = AndroidInfomation.Instance();
            if (info.MachineInfo != null)
            {
                foreach (PackageType type in info.MachineInfo.TypeList)
                {
                    TabItem item = new TabItem();
                    item.Header = type.TypeName;
                    item.Height = 26;
                    // The server's PackageTypeID becomes the Tag; the selection handler unboxes it
                    // as Int64 and fetches that type's list when it is above 0.
                    item.Tag = type.PackageTypeID;
                    item.Style = (Style)this.FindResource("aadh");

                    RomViewItem romView = new RomViewItem();
                    item.Content = romView;
                    RomVersionTabs.Items.Add(item);
                }
            }
        }

        private void RomVersionTabs_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
            {
                PackageDetailTabs.SelectedItem = PackageDetailTab;
                // A TabItem means a ROM type tab was picked; a PackageData means the event bubbled
                // up from a package list inside a tab.
                if (e.AddedItems[0].GetType() == typeof(TabItem))
                {
                    TabItem selectedTab = (TabItem)e.AddedItems[0];
                    RomViewItem view = (RomViewItem)selectedTab.Content;
                    Int64 id = (Int64)selectedTab.Tag;
                    // A view that already holds packages is reused: its first package is selected
                    // and shown without a new request.
                    if (view.HasPackageData())
                    {
                        view.SelectFirstItem();
                        PackageData data = view.GetSelectedPackage();
                        if (data != null)
                        {
                            ShowPackage(data);
                        }
                        return;
                    }
                    
                    // Positive ids load the type's list from the server synchronously on the UI
                    // thread, 0 loads packages from disk, and negative ids load nothing.
                    // LoadPackages runs only while the view's DataContext is null.
                    if (id > 0)
                    {
                        PackageClient client = new PackageClient();
                        // An unreachable service shows no list, as a failed response does.
                        GetPackageListResponse response = new GetPackageListResponse();
                        try
                        {
                            response = client.GetPackageList(id);
                        }
                        catch
                        {
                        }
                        if (response.IsSuccess)
                        {
                            List<PackageData> list = response.PackageList.ToList();
                            if(view.DataContext == null)
                                view.LoadPackages(list);
                        }
                    }
                    else if (id == 0)
                    {
                        List<PackageData> list = PackageManager.getLocalPackageList();
                        if(view.DataContext == null)
                            view.LoadPackages(list);
                    }
                }
                else if (e.AddedItems[0].GetType() == typeof(PackageData))
                {
                    PackageData data = (PackageData)e.AddedItems[0];
                    ShowPackage(data);
                }
            }
        }

        //选择某个具体包
        private void ShowPackage(PackageData data)
        {
            AndroidInfomation info = AndroidInfomation.Instance();
            // The CurrentPackage set here is what CurrentDownload shows, DeletePackage_Click
            // deletes and SaveRefreshLog reports as PackageID.
            info.CurrentPackage = data;
            PackageNameLabel.Visibility = Visibility.Visible;
            PackageVersionLabel.Visibility = Visibility.Visible;
            PackageDateLabel.Visibility = Visibility.Visible;
            PackageAuthorLabel.Visibility = Visibility.Visible;
            PackageSizeLabel.Visibility = Visibility.Visible;
            PackageDescriptionText.Visibility = Visibility.Visible;
            PackageDetailTabs.Visibility = Visibility.Visible;
            PackageNameText.Text = data.PackageName;
            PackageVersionLabel.Content = data.ShortVersion;
            PackageAuthorLabel.Content = data.Author;
            itm_desc = Utils.StrFormat(data.Description);
            isItm_desc = false;
            PackageDescriptionText.Text = itm_desc;

            // Each URL is read as relative or absolute; the first one that throws stops the loop,
            // keeping the images added before it. A null ImageList hides the screenshots tab.
            if (data.ImageList != null)
            {
                ImagesTab.Visibility = Visibility.Visible;
                try
                {
                    Image screenshot = null;
                    ImagesPanel.Children.Clear();
                    foreach (string url in data.ImageList)
                    {
                        screenshot = new Image();
                        screenshot.Source = new BitmapImage(new Uri(url, UriKind.RelativeOrAbsolute));
                        screenshot.Margin = new Thickness(2, 2, 2, 2);
                        screenshot.Width = 195;
                        ImagesPanel.Children.Add(screenshot);
                    }
                }
                catch
                {
                }
            }
            else
            {
                ImagesTab.Visibility = Visibility.Hidden;
            }
        }

        //查看ROM详情
        private void ShowRomDetails_Click(object sender, RoutedEventArgs e)
        {
            // Returns from the progress page to the ROM page and enables the backup tab.
            RomTabs.SelectedItem = RomDetailTab;
            BackupTab.IsEnabled = true;
        }

        //创建备份目录
        private void CreateBackup(object sender, MouseButtonEventArgs e)
        {
            AndroidInfomation info = AndroidInfomation.Instance();
            // A backup needs the assistant online and no flash running.
            if (info.IsConnect == false)
            {
                MessageBox.Show("当前手机助手离线");
                return;
            }
            if (info.IsRuning)
            {
                MessageBox.Show("请等待机顶盒刷机完成");
                return;
            }
            BackupDialog dialog = new BackupDialog();
            dialog.Owner = this;
            dialog.ShowInTaskbar = false;
            if (dialog.ShowDialog() == true)
            {
                // Root probe: the output of CMDBuffer.CMD_SHELL is searched for
                // CMDBuffer.FLAG_STRING; finding it reports missing root and stops the backup.
                string message = AdbManager.Run(CMDBuffer.CMD_SHELL);
                if (message.IndexOf(CMDBuffer.FLAG_STRING) >= 0)
                {
                    MessageBox.Show("当前手机助手没有root权限");
                }
                else
                {
                    AndroidBackup backup = new AndroidBackup();
                    backup.BackupID = SystemBackupManager.GenerateUniqueID();
                    // The name is the model plus local time as "yyyyMMddhhmmss", with spaces then
                    // removed. hh is the 12-hour hour, so model "Box A" at 3:04:05 pm gives
                    // "BoxA", the date digits, then "030405".
                    backup.BackupName = info.mobileMode.Model + DateTime.Now.ToString("yyyyMMddhhmmss");
                    backup.BackupName = backup.BackupName.Replace(" ", string.Empty);
                    backup.CreateDate = DateTime.Now;
                    
                    backup.Model = info.mobileMode.Model;
                    BackupForm form = new BackupForm(backup);
                    form.Owner = this;
                    form.ShowInTaskbar = false;
                    if (form.ShowDialog() == true)
                    {
                        if (info.mobileMode != null)
                        {
                            try
                            {
                                // After the form succeeds, the list is reloaded for
                                // MachineInfo.MachineID; a null MachineInfo throws inside the try
                                // and the list stays as it was.
                                AndroidBackupRoot root = NormalBackupManager.GetBackFile(info.MachineInfo.MachineID);
                                if (root != null)
                                {
                                    for (int i = 0; i < root.BackupList.Count; i++)
                                    {
                                        // Rebuilding each CreateDate from its parts drops
                                        // fractions of a second.
                                        root.BackupList[i].CreateDate = new DateTime(root.BackupList[i].CreateDate.Year, root.BackupList[i].CreateDate.Month, root.BackupList[i].CreateDate.Day,
                                        root.BackupList[i].CreateDate.Hour, root.BackupList[i].CreateDate.Minute, root.BackupList[i].CreateDate.Second);
                                    }
                                    BackupListView.DataContext = root.BackupList;
                                    BackupListView.Items.Refresh();
                                }
                            }
                            catch
                            {
                            }
                        }
                        else
                        {
                            BackupListView.Items.Clear();
                            BackupListView.Items.Refresh();
                        }
                    }
                }
            }
        }

        //点击还原选项
        private void RestoreClick(object sender, MouseButtonEventArgs e)
        {
            // Restore reads the selected backup first, then applies the same online, idle and root
            // checks as a backup.
            if (BackupListView.SelectedIndex > -1)
            {
                AndroidBackup backup = (AndroidBackup)BackupListView.SelectedItem;
                AndroidInfomation info = AndroidInfomation.Instance();
                if (info.IsConnect == false)
                {
                    MessageBox.Show("当前手机助手离线");
                    return;
                }
                if (info.IsRuning)
                {
                    MessageBox.Show("请等待机顶盒刷机完成");
                    return;
                }
                BackupDialog dialog = new BackupDialog();
                dialog.Owner = this;
                dialog.ShowInTaskbar = false;
                if (dialog.ShowDialog() == true)
                {
                    string message = AdbManager.Run(CMDBuffer.CMD_SHELL);
                    if (message.IndexOf(CMDBuffer.FLAG_STRING) >= 0)
                    {
                        MessageBox.Show("当前手机助手没有root权限");
                    }
                    else
                    {
                        RestoreForm form = new RestoreForm(backup);
                        form.Owner = this;
                        form.ShowInTaskbar = false;
                        form.ShowDialog();
                    }
                }
            }
            else
            {
                MessageBox.Show("请选择还原备份");
            }
        }

        private void i_scroll_view(object sender, MouseEventArgs e)
        {
            double mouseX = e.GetPosition((IInputElement)sender).X;
            ScrollViewer viewer = (ScrollViewer)sender;
            // Maps the mouse x to a horizontal offset, reserving 15 px at each side plus 10 px
            // when the scrollbar isn't disabled. With Width 400, no padding and a non-disabled
            // bar, x = 195 gives (195 - 15) / (400 - 30 - 10) = 0.5 of ScrollableWidth.
            double offset = (mouseX - viewer.Padding.Left - 15) /
                (viewer.Width - viewer.Padding.Left - viewer.Padding.Right - 30 - (viewer.HorizontalScrollBarVisibility == ScrollBarVisibility.Disabled ? 0 : 10)) * viewer.ScrollableWidth;
            viewer.ScrollToHorizontalOffset(offset);
        }

        //拖动
        public void OnTitleBarMouseMove(object sender, MouseEventArgs e)
        {
            // DragMove needs the left button down. It is only called in the top 30 px of TitleBar,
            // the root canvas, so pressing elsewhere doesn't move the window.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                Point point = e.GetPosition(this.TitleBar);
                if (point.Y < 30)
                    DragMove();
            }
        }

        private void BackupTab_MouseUp(object sender, MouseButtonEventArgs e)
        {
        }

        //切换到备份页时加载备份列表
        private void MainTabs_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
            {
                try
                {
                    // SelectionChanged also bubbles up from the nested tab controls, so only an
                    // added item that is BackupTab itself reloads the list. Errors such as a null
                    // MachineInfo are swallowed.
                    if (e.AddedItems[0] == BackupTab)
                    {
                        AndroidInfomation info = AndroidInfomation.Instance();
                        AndroidBackupRoot root = NormalBackupManager.GetBackFile(info.MachineInfo.MachineID);
                        if (root != null)
                        {
                            for (int i = 0; i < root.BackupList.Count; i++)
                            {
                                root.BackupList[i].CreateDate = new DateTime(root.BackupList[i].CreateDate.Year, root.BackupList[i].CreateDate.Month, root.BackupList[i].CreateDate.Day,
                                root.BackupList[i].CreateDate.Hour, root.BackupList[i].CreateDate.Minute, root.BackupList[i].CreateDate.Second);
                            }
                            BackupListView.DataContext = root.BackupList;
                            BackupListView.Items.Refresh();
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Status codes passed to SaveRefreshLog: 1 after SUCCESS, 2 after FAIL, and 0 from
        /// Window_Closed while a flash runs.
        /// </summary>
        private void SaveFinishedRefreshLog()
        {
            SaveRefreshLog(1);
        }

        private void SaveFailedRefreshLog()
        {
            SaveRefreshLog(2);
        }

        //提交刷新日志给服务器
        private void SaveRefreshLog(int status)
        {
            // Runs on a worker thread after FAIL or SUCCESS, and on the UI thread from Window_Closed;
            // it reads only shared state and fields, never controls.
            try
            {
                AndroidInfomation info = AndroidInfomation.Instance();
                //客户端
                MobileMode mode = info.mobileMode;
                // The whole MobileMode is serialized to XML and placed first in
                // MachineInformation.
                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(MobileMode));
                System.IO.StringWriter writer = new System.IO.StringWriter();
                serializer.Serialize(writer, mode);
                string xmlResult = writer.ToString();
                writer.Close();
                //服务器
                PackageClient client = new PackageClient();
                RefreshLog log = new RefreshLog();
                log.Model = info.mobileMode.Model;
                log.Errorcode = notifyErrorCode;
                // Parts are joined with "||||" in this order: mode XML, last step, stage text,
                // final message, HMI- request. For example "<xml>||||x||||y||||msg||||" when no
                // HMI- message came.
                log.MachineInformation = xmlResult + "||||" + notifyLastStep + "||||" + notifyAllStatus + "||||" + notifyAllProcess + "||||" + notifySuperRequest;
                log.Status = status;
                try
                {
                    // With no CurrentPackage the access throws and PackageID falls back to 0, the
                    // same id a custom package carries.
                    log.PackageID = info.CurrentPackage.PackageID;
                }
                catch
                {
                    log.PackageID = 0;
                }
                // Any failure, including the service call, is swallowed, so a lost log is never
                // shown to the user.
                client.SaveRefreshLog(log);
            }
            catch
            {

            }
        }

        //删除本地安装包
        private void DeletePackage_Click(object sender, RoutedEventArgs e)
        {
            AndroidInfomation info = AndroidInfomation.Instance();
            if (info.CurrentPackage != null)
            {
                // Only packages whose status is Downloaded can be deleted; any other status is
                // refused with a message.
                if (info.CurrentPackage.PackageStatus != EPackageStatus.Downloaded)
                {
                    MessageBox.Show("只能删除本地安装包");
                }
                else
                {
                    MessageBoxResult result = MessageBox.Show("确定删除该安装包？", string.Empty, MessageBoxButton.YesNo);
                    if (MessageBoxResult.Yes == result)
                    {
                        if (PackageManager.DeleteLocalPackage(info.CurrentPackage))
                        {
                            // After deletion, the tab whose tag converts to 0 is found and its
                            // view reloaded if DataContext is null. Because of the return, the
                            // message below shows only when no such tab exists.
                            foreach (TabItem item in RomVersionTabs.Items)
                            {
                                try
                                {
                                    if (Convert.ToInt32(item.Tag) == 0)
                                    {
                                        RomViewItem view = (RomViewItem)item.Content;
                                        List<PackageData> list = PackageManager.getLocalPackageList();
                                        if (view.DataContext == null)
                                            view.LoadPackages(list);
                                        return;
                                    }
                                }
                                catch
                                {
                                }
                            }
                            MessageBox.Show("安装包已删除");
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show("请选择安装包");
            }
        }

        //删除备份
        private void btn_delete_Click(object sender, RoutedEventArgs e)
        {
            if (BackupListView.SelectedIndex > -1)
            {
                AndroidBackup backup = (AndroidBackup)BackupListView.SelectedItem;
                AndroidInfomation info = AndroidInfomation.Instance();
                // Deleting a backup needs no connection, only that no flash is running.
                if (info.IsRuning)
                {
                    MessageBox.Show("请等待机顶盒刷机完成");
                }
                else
                {
                    MessageBoxResult result = MessageBox.Show("确定删除该备份？", string.Empty, MessageBoxButton.YesNo);
                    if (MessageBoxResult.Yes == result)
                    {
                        NormalBackupManager.DeleteBackup(backup);
                        try
                        {
                            AndroidBackupRoot root = NormalBackupManager.GetBackFile(info.MachineInfo.MachineID);
                            if (root != null)
                            {
                                for (int i = 0; i < root.BackupList.Count; i++)
                                {
                                    // This reload keeps only the date part of each CreateDate; the
                                    // list shows dates only, through BackupDateLabel_Loaded.
                                    root.BackupList[i].CreateDate = new DateTime(root.BackupList[i].CreateDate.Year, root.BackupList[i].CreateDate.Month, root.BackupList[i].CreateDate.Day);
                                }
                                BackupListView.DataContext = root.BackupList;
                                BackupListView.Items.Refresh();
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show("请选择删除备份");
            }
        }

        //自定义刷机
        private void InstallCustom_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                AndroidInfomation info = AndroidInfomation.Instance();
                // Checks run in this order: package path entered, firmware path (default or
                // entered), package file exists, online, idle, then user confirmation. The first
                // failure shows its message and stops.
                if (string.IsNullOrEmpty(PackageFilePathTextBox.Text))
                {
                    MessageBox.Show("请选择刷机包文件");
                    return;
                }
                string firmwarePath = string.Empty;
                string packagePath = PackageFilePathTextBox.Text;
                if (UseDefaultPathCheckBox.IsChecked.Value)
                {
                    string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
                    // The default folder is the application base directory plus "Firmware\" and
                    // the machine's ProcessID; with ProcessID 7 it ends in "Firmware\7\". Only the
                    // package file's existence is checked, not this folder's.
                    firmwarePath = baseDirectory + "Firmware\\" + info.MachineInfo.Process.ProcessID + "\\";
                }
                else
                {
                    if (string.IsNullOrEmpty(FirmwarePathTextBox.Text))
                    {
                        MessageBox.Show("请选择固件路径");
                        return;
                    }
                    firmwarePath = FirmwarePathTextBox.Text;
                }
                if (!System.IO.File.Exists(packagePath))
                {
                    MessageBox.Show("刷机包文件不存在");
                    return;
                }
                if (info.IsConnect == false)
                {
                    MessageBox.Show("当前手机助手离线");
                    return;
                }
                if (info.IsRuning)
                {
                    MessageBox.Show("请等待机顶盒刷机完成");
                    return;
                }
                MessageBoxResult result = MessageBox.Show("继续刷机会清空机顶盒数据，递归会自动重启请耐心等待，确定继续？", string.Empty, MessageBoxButton.YesNo);
                if (MessageBoxResult.Yes == result)
                {
                    // MoveCustomPackage works from the machine id and both paths; when it returns
                    // false the flash is not started.
                    if (!AndroidRefresher.MoveCustomPackage(info.MachineInfo.MachineID, firmwarePath, packagePath))
                    {
                        MessageBox.Show("复制刷机包失败");
                        return;
                    }
                    // The custom run is described by a new PackageData with id 0 and status
                    // Custom, written straight into the footer and made the CurrentPackage.
                    PackageData data = new PackageData();
                    data.PackageID = 0;
                    data.ShortVersion = "自定义";
                    data.ShortDesc = firmwarePath + " + " + packagePath;
                    data.PackageName = "自定义刷机包";
                    data.PackageStatus = EPackageStatus.Custom;
                    CurrentPackageNameLabel.Content = data.PackageName;
                    CurrentPackageVersionLabel.Content = data.ShortVersion;
                    CurrentPackageDescriptionText.Text = data.ShortDesc;
                    info.CurrentPackage = data;
                    AndroidRefresher refresher = AndroidRefresher.Instance();
                    refresher.Start(data);
                }
            }
            catch
            {
                // Any exception, for example from a null MachineInfo, ends with this generic
                // failure message.
                MessageBox.Show("自定义刷机失败");
            }
        }

        //选择固件路径
        private void BrowseFirmware_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
            // ShowDialog returns false on cancel, leaving the text box unchanged.
            if (dialog.ShowDialog().Value)
            {
                FirmwarePathTextBox.Text = dialog.FileName;
            }
        }

        //选择刷机包
        private void BrowsePackage_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
            if (dialog.ShowDialog().Value)
            {
                PackageFilePathTextBox.Text = dialog.FileName;
            }
        }

        //使用默认固件路径
        private void UseDefaultPath_Click(object sender, RoutedEventArgs e)
        {
            // Checking the box disables browsing and clears the typed path, since
            // InstallCustom_Click then builds the firmware path itself.
            if (UseDefaultPathCheckBox.IsChecked.Value)
            {
                BrowseFirmwareButton.IsEnabled = false;
                FirmwarePathTextBox.Text = string.Empty;
            }
            else
            {
                BrowseFirmwareButton.IsEnabled = true;
            }
        }

        //帮助页
        private void HelpTab_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Navigates on every mouse-up on the tab, so the help page reloads each time.
            HelpWebBrowser.Navigate("http://help.example/");
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            AndroidInfomation info = AndroidInfomation.Instance();
            // An interrupted flash is logged synchronously with status 0 before shutdown, with a
            // closed-by-user suffix added to its stage text.
            if (info.IsRuning)
            {
                notifyLastStep = ProgressDetailLabel.Content.ToString();
                notifyAllStatus = ProgressStageLabel.Content.ToString();
                notifyAllProcess = RomNameLabel.Content.ToString();
                notifyAllStatus += "...被关闭";
                SaveRefreshLog(0);
            }
            // Stops the device manager and the monitor, runs CMDBuffer.CMD_KILL through
            // AdbManager, then marks the shared info as closed.
            deviceManager.Stop();
            mobileMonitor.Stop();
            AdbManager.Run(CMDBuffer.CMD_KILL);
            info.IsClose = true;
            // Environment.Exit ends the process outright, including any log-upload thread still
            // running.
            Environment.Exit(0);
        }

        private void btn_check_Click(object sender, RoutedEventArgs e)
        {
            // Process.Start with a bare file name goes through the shell in .NET Framework,
            // resolving the name against the working directory and search path.
            Process.Start("CheckPhone.exe");
        }

        private void btn_update_Click(object sender, MouseButtonEventArgs e)
        {
            Process.Start("AndroidToolUpdate.exe");
        }

        /// <summary>
        /// Two overloads share this name, so one handler name serves both a MouseDown label and a
        /// button's Click.
        /// </summary>
        private void btn_update_Click(object sender, RoutedEventArgs e)
        {
            Process.Start("AndroidToolUpdate.exe");
        }

        private void SdCardLink_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Passing a web address to Process.Start opens it in the default browser.
            Process.Start("http://sd.example/MachineSD/index.aspx?markno=");
        }

        private void ForumLink_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Process.Start("http://bbs.example/forum-103-2.html");
        }

        private void UpdateLink_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Process.Start("AndroidToolUpdate.exe");
        }

        private void InfoTab_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Refreshes the info fields from the stored mode on every mouse-up on the tab.
            FillCanvasInfo();
        }

        private void BackupDateLabel_Loaded(object sender, RoutedEventArgs e)
        {
            Label dateLabel = (Label)sender;
            // Runs once per backup row and reformats the bound CreateDate as "yyyy-MM-dd"; null
            // content converts to DateTime.MinValue and shows "0001-01-01".
            dateLabel.Content = Convert.ToDateTime(dateLabel.Content).ToString("yyyy-MM-dd");
        }

        private void load_help3(object sender, RoutedEventArgs e)
        {
            // Opens the text file with its associated program through the shell.
            Process.Start("☆-Android-手机-千万别刷机.txt");
        }
    }
}
