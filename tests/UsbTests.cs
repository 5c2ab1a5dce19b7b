using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using AndroidTool.ClientBusiness;
using Xunit;

namespace Tests
{
    /// <summary>
    /// J3, J4, J13 on the emulated USB bus (USB_BUS) and the stand-in server's GetDevice, joined as MainWindow joins them.
    /// </summary>
    public class UsbTests
    {
        static readonly string Dir = Path.Combine(Path.GetTempPath(), "usbtests-" + Guid.NewGuid().ToString("N"));
        static readonly string BusFile = Path.Combine(Dir, "bus.txt");
        static readonly List<KeyValuePair<EDeviceInstallStatus, string>> Statuses = new List<KeyValuePair<EDeviceInstallStatus, string>>();
        static int downloads;
        static AndroidDeviceManager manager;

        static UsbTests()
        {
            Directory.CreateDirectory(Dir);
            Environment.SetEnvironmentVariable("USB_BUS", BusFile);
            AndroidInfomation info = AndroidInfomation.Instance();
            info.CurrentDir = Dir;
            info.ServiceUrl = ConfigurationManager.AppSettings["ServiceUrl"];
            // as Init: beside the program (xunit's BaseDirectory has no trailing separator)
            info.DeviceConnString = "data source=" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AndroidTool.db");
        }

        static void Bus(string devices)
        {
            File.WriteAllText(BusFile, devices);
        }

        static bool WaitFor(Func<bool> condition, int seconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.Elapsed.TotalSeconds > seconds)
                    return false;
                Thread.Sleep(100);
            }
            return true;
        }

        // MainWindow(): Instance, OnDeviceInstall/OnDeviceDownload, then Start with the window handle
        static AndroidDeviceManager Manager()
        {
            lock (Statuses)
            {
                if (manager == null)
                {
                    manager = AndroidDeviceManager.Instance();
                    manager.OnDeviceInstall += (s, status, message) => { lock (Statuses) Statuses.Add(new KeyValuePair<EDeviceInstallStatus, string>(status, message)); };
                    manager.OnDeviceDownload += (s, all, download, speed) => downloads++;
                    manager.Start(IntPtr.Zero);
                }
                Statuses.Clear();
                return manager;
            }
        }

        // StartInstall shows the waiting device; its click (InstallDevice_MouseDown) installs it. Returns the
        // install's statuses once it ends.
        static List<KeyValuePair<EDeviceInstallStatus, string>> Install(string md5)
        {
            AndroidDeviceManager manager = Manager();
            bool clicked = false;
            DeviceInstallEvent click = (s, status, message) =>
            {
                if (status == EDeviceInstallStatus.StartInstall && manager.WaitDevice != null && !clicked)
                {
                    clicked = true;
                    if (md5 != null)
                    {
                        manager.IsPause = true;
                        manager.WaitDevice.MD5 = md5;
                    }
                    manager.InstallAnroidDevice();
                }
            };
            manager.OnDeviceInstall += click;
            try
            {
                EDeviceInstallStatus[] install = { EDeviceInstallStatus.InstallApkText, EDeviceInstallStatus.InstallApkError, EDeviceInstallStatus.InstallApkEnd };
                Func<List<KeyValuePair<EDeviceInstallStatus, string>>> seen = () => { lock (Statuses) return Statuses.Where(p => install.Contains(p.Key)).ToList(); };
                Assert.True(WaitFor(() => seen().Any(p => p.Key != EDeviceInstallStatus.InstallApkText), 90), "install did not end");
                return seen();
            }
            finally
            {
                manager.OnDeviceInstall -= click;
                manager.IsPause = false;
            }
        }

        [Fact]
        public void DriverlessPhoneGetsItsDriverDownloadedAndInstalled()
        {
            Bus("8087 0024 installed Generic USB Hub\n18D1 4EE2 none Nexus 4\n");
            List<KeyValuePair<EDeviceInstallStatus, string>> statuses = Install(null);
            Assert.Equal(new[] { "开始安装驱动", "发现驱动版本，并开始下载", "请确保您的网络通畅...", "下载驱动完成...", "下载完成，开始安装...", "开始安装...", "---安装完成---" },
                statuses.Select(p => p.Value).ToArray());
            Assert.Equal(EDeviceInstallStatus.InstallApkEnd, statuses.Last().Key);
            Assert.True(downloads > 0);
            Assert.Contains("18D1 4EE2 installed", File.ReadAllText(BusFile));
            Assert.Null(manager.WaitDevice);
        }

        [Fact]
        public void WrongMd5GivesTheErrorStatus()
        {
            Bus("8087 0024 installed Generic USB Hub\n18D1 4EE2 none Nexus 4\n");
            List<KeyValuePair<EDeviceInstallStatus, string>> statuses = Install("00000000000000000000000000000000");
            Assert.Equal(EDeviceInstallStatus.InstallApkError, statuses.Last().Key);
            Assert.Equal("MD5校验失败，请重来试试", statuses.Last().Value);
            Assert.Contains("18D1 4EE2 none", File.ReadAllText(BusFile));
        }

        [Fact]
        public void KnownPhoneWithoutAdbInterfaceIsOfferedADriver()
        {
            // a driver is there, but the device database knows the phone and no ADB interface shows
            Bus("18D1 4EE2 installed Android ADB Composite Device\n");
            AndroidDevice device = Manager().SearchDevice();
            Assert.NotNull(device);
            Assert.Equal("Nexus 4", device.MachineName);
        }

        [Fact]
        public void PlugAndPullGiveComeAndRemove()
        {
            List<string> notices = new List<string>();
            Bus("");
            DeviceNotifyManager notify = DeviceNotifyManager.Instance();
            notify.OnDeviceNotify += (s, type, name) => { lock (notices) notices.Add(type == EDeviceComeType.Come ? "Come " + name : type == EDeviceComeType.Remove ? "Remove" : type.ToString()); };
            notify.Start();
            Bus("18D1 4EE2 none Nexus 4\n");
            Assert.True(WaitFor(() => notices.Count >= 1, 10));
            Bus("");
            Assert.True(WaitFor(() => notices.Count >= 2, 10));
            Assert.Equal(new[] { "Come Nexus 4", "Remove" }, notices);
        }

        static string DeviceInstaller(string args)
        {
            ProcessStartInfo start = new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DeviceInstaller.exe"), args);
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            using (Process p = Process.Start(start))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }

        [Fact]
        public void DeviceInstallerPrintsSuccessOrFail()
        {
            Bus("18D1 4EE2 none Nexus 4\n");
            string source = Path.Combine(Dir, "inf");
            Directory.CreateDirectory(source);
            File.WriteAllText(Path.Combine(source, "android.inf"), "[Google.NTx86]\n%Adb% = USB_Install, USB\\VID_18D1&PID_4EE2\n");
            Assert.Equal("success", DeviceInstaller("android.inf \"" + source + "\""));
            Assert.Contains("18D1 4EE2 installed", File.ReadAllText(BusFile));
            Assert.Equal("fail", DeviceInstaller("android.inf"));
        }
    }
}
