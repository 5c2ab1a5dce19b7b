using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using AndroidTool.ClientBusiness;
using Xunit;

namespace Tests
{
    /// <summary>
    /// As MainWindow() starts the device manager (Instance, OnDeviceInstall/OnDeviceDownload, Start with the window
    /// handle) and Window_Closed stops it; the phones are on the emulated USB bus in USB_BUS.
    /// </summary>
    public class UsbBench : IDisposable
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "usbtests-" + Guid.NewGuid().ToString("N"));
        public readonly List<KeyValuePair<EDeviceInstallStatus, string>> Statuses = new List<KeyValuePair<EDeviceInstallStatus, string>>();
        public int Downloads;
        public AndroidDeviceManager Manager;

        public UsbBench()
        {
            Directory.CreateDirectory(Dir);
            Environment.SetEnvironmentVariable("USB_BUS", Path.Combine(Dir, "bus.txt"));
            File.WriteAllText(Path.Combine(Dir, "bus.txt"), "");
            UsbTests.Settings(Dir);
            // Under Mono, the first ASMX client made in xunit's AppDomain swaps the configuration system for
            // System.Web's, which reads neither Tests.dll.config's settings nor its endpoints: make one now and
            // put the client configuration system back.
            new AndroidTool.ClientBusiness.Package.PackageService().Dispose();
            typeof(ConfigurationManager).GetMethod("ChangeConfigurationSystem", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null,
                new object[] { Activator.CreateInstance(typeof(ConfigurationManager).Assembly.GetType("System.Configuration.ClientConfigurationSystem"), true) });
            Manager = AndroidDeviceManager.Instance();
            Manager.OnDeviceInstall += (s, status, message) => { lock (Statuses) Statuses.Add(new KeyValuePair<EDeviceInstallStatus, string>(status, message)); };
            Manager.OnDeviceDownload += (s, all, download, speed) => Downloads++;
            Manager.Start(IntPtr.Zero);
        }

        public void Dispose()
        {
            Manager.Stop();
            Directory.Delete(Dir, true);
        }
    }

    /// <summary>
    /// J3, J4, J13 on the emulated USB bus and the stand-in server's GetDevice, joined as MainWindow joins them.
    /// </summary>
    public class UsbTests : IClassFixture<UsbBench>
    {
        readonly UsbBench bench;
        readonly string BusFile;
        readonly List<KeyValuePair<EDeviceInstallStatus, string>> Statuses;
        readonly AndroidDeviceManager manager;

        public UsbTests(UsbBench bench)
        {
            this.bench = bench;
            BusFile = Path.Combine(bench.Dir, "bus.txt");
            Statuses = bench.Statuses;
            manager = bench.Manager;
            Settings(bench.Dir);
            lock (Statuses) Statuses.Clear();
        }

        // what Init sets (other tests' Init runs may have put the user's folder in)
        public static void Settings(string dir)
        {
            AndroidInfomation info = AndroidInfomation.Instance();
            info.CurrentDir = dir;
            info.ServiceUrl = ConfigurationManager.AppSettings["ServiceUrl"];
            // beside the program (xunit's BaseDirectory has no trailing separator)
            info.DeviceConnString = "data source=" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AndroidTool.db");
        }

        void Bus(string devices)
        {
            File.WriteAllText(BusFile, devices);
        }


        // FOUND shows the waiting device; its click (InstallDevice_MouseDown) installs it. Returns the
        // install's statuses once it ends.
        List<KeyValuePair<EDeviceInstallStatus, string>> Install(string md5)
        {
            bool clicked = false;
            DeviceInstallEvent click = (s, status, message) =>
            {
                if (status == EDeviceInstallStatus.FOUND && manager.WaitDevice != null && !clicked)
                {
                    clicked = true;
                    if (md5 != null)
                    {
                        manager.IsPause = true;
                        manager.WaitDevice.MD5 = md5;
                    }
                    manager.InstallAndroidDevice();
                }
            };
            manager.OnDeviceInstall += click;
            try
            {
                EDeviceInstallStatus[] install = { EDeviceInstallStatus.NORMAL, EDeviceInstallStatus.ERROR, EDeviceInstallStatus.END };
                Func<List<KeyValuePair<EDeviceInstallStatus, string>>> seen = () => { lock (Statuses) return Statuses.Where(p => install.Contains(p.Key)).ToList(); };
                Assert.True(Wait.For(() => seen().Any(p => p.Key != EDeviceInstallStatus.NORMAL), 90), "install did not end");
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
            // a Qualcomm phone (vendor 05C6 in the device manager's vendor table)
            Bus("8087 0024 installed Generic USB Hub\n05C6 9025 none Qualcomm HS-USB Android\n");
            List<KeyValuePair<EDeviceInstallStatus, string>> statuses = Install(null);
            Assert.Equal(new[] { "开始安装驱动", "发现驱动版本，并开始下载", "请确保您的网络通畅...", "下载驱动完成...", "下载完成，开始安装...", "开始安装...", "---安装完成---" },
                statuses.Select(p => p.Value).ToArray());
            Assert.Equal(EDeviceInstallStatus.END, statuses.Last().Key);
            Assert.True(bench.Downloads > 0);
            Assert.Contains("05C6 9025 installed", File.ReadAllText(BusFile));
            Assert.Null(manager.WaitDevice);
        }

        [Fact]
        public void WrongMd5GivesTheErrorStatus()
        {
            Bus("8087 0024 installed Generic USB Hub\n18D1 4EE2 none Nexus 4\n");
            List<KeyValuePair<EDeviceInstallStatus, string>> statuses = Install("00000000000000000000000000000000");
            Assert.Equal(EDeviceInstallStatus.ERROR, statuses.Last().Key);
            Assert.Equal("MD5校验失败，请重来试试", statuses.Last().Value);
            Assert.Contains("18D1 4EE2 none", File.ReadAllText(BusFile));
        }

        [Fact]
        public void KnownPhoneWithoutAdbInterfaceIsOfferedADriver()
        {
            // a driver is there, but the device database knows the phone and no ADB interface shows
            Bus("18D1 4EE2 installed Android ADB Composite Device\n");
            AndroidDevice device = manager.SearchDevice();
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
            Assert.True(Wait.For(() => notices.Count >= 1, 10));
            Bus("");
            Assert.True(Wait.For(() => notices.Count >= 2, 10));
            Assert.Equal(new[] { "Come Nexus 4", "Remove" }, notices);
        }

        string DeviceInstaller(string args)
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
            string source = Path.Combine(bench.Dir, "inf");
            Directory.CreateDirectory(source);
            File.WriteAllText(Path.Combine(source, "android.inf"), "[Google.NTx86]\n%Adb% = USB_Install, USB\\VID_18D1&PID_4EE2\n");
            Assert.Equal("success", DeviceInstaller("android.inf \"" + source + "\""));
            Assert.Contains("18D1 4EE2 installed", File.ReadAllText(BusFile));
            Assert.Equal("fail", DeviceInstaller("android.inf"));
        }
    }
}
