using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using AndroidTool.ClientBusiness;
using AndroidTool.ClientBusiness.Package;
using AndroidTool.Common;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace Tests
{
    /// <summary>
    /// J6, J7: AndroidRefresher.Start flashes a package onto the phone stand-in, the way MainWindow starts it
    /// and reads its statuses (AndroidRefresher_OnRefreshStatus2).
    /// </summary>
    public class FlashTests : IDisposable
    {
        private readonly List<KeyValuePair<ERefreshStatus, string>> statuses = new List<KeyValuePair<ERefreshStatus, string>>();
        private readonly AndroidRefresher refresher;
        private readonly AndroidInfomation info = AndroidInfomation.Instance();

        public FlashTests()
        {
            Phone.Reset("device");
            info.Init();
            info.CurrentDir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName + Path.DirectorySeparatorChar;
            info.IsRuning = false;
            info.mobileMode = new MobileMode();
            info.mobileMode.Model = "Box A";
            // DoAutoMode2
            GetMachineInfoRequest request = new GetMachineInfoRequest();
            request.Model = "Box A";
            info.MachineInfo = new PackageClient().GetMachineInfo(request);
            refresher = AndroidRefresher.Instance();
            refresher.OnRefreshStatus += Refresher_OnRefreshStatus;
            refresher.OnDownload += Refresher_OnDownload;
        }

        public void Dispose()
        {
            refresher.OnRefreshStatus -= Refresher_OnRefreshStatus;
            refresher.OnDownload -= Refresher_OnDownload;
        }

        private void Refresher_OnRefreshStatus(object sender, ERefreshStatus status, string message)
        {
            lock (statuses)
                statuses.Add(new KeyValuePair<ERefreshStatus, string>(status, message));
        }

        private void Refresher_OnDownload(object sender, int size, int downloadSize, string speed)
        {
        }

        /// <summary>The statuses up to the end of the run: SUCCESS or FAIL.</summary>
        private List<ERefreshStatus> WaitForEnd()
        {
            if (!Wait.For(delegate { lock (statuses) return statuses.Any(s => s.Key == ERefreshStatus.SUCCESS || s.Key == ERefreshStatus.FAIL); }, 120))
                throw new TimeoutException("the flash did not end");
            lock (statuses)
                return statuses.Select(s => s.Key).ToList();
        }

        /// <summary>BEGIN first, the step list, then each listed step in its order, and SUCCESS last.</summary>
        private void AssertFlashedInOrder(List<ERefreshStatus> order)
        {
            Assert.Equal(ERefreshStatus.BEGIN, order.First(s => s != ERefreshStatus.HTML));
            Assert.Equal(ERefreshStatus.SUCCESS, order.Last());
            Assert.DoesNotContain(ERefreshStatus.FAIL, order);
            int list = order.IndexOf(ERefreshStatus.FILLPROCESS);
            Assert.True(order.IndexOf(ERefreshStatus.INFOMATION) < list);
            string[] steps = statuses[list].Value.Split(';');
            List<string> marked = statuses.Skip(list).Where(s => s.Key == ERefreshStatus.STARTPROCESS).Select(s => s.Value).ToList();
            Assert.Equal(steps, marked);
        }

        private static byte[] Partition(string name)
        {
            return File.ReadAllBytes(Path.Combine(Phone.Dir, "partitions", name + ".img"));
        }

        [Fact]
        public void PackageFromTheServerIsFlashedAndTheLogSent()
        {
            // Restory
            PackageData package = info.MachineInfo.UpgradePackage;
            refresher.Start(package);
            AssertFlashedInOrder(WaitForEnd());

            byte[] rom;
            using (ZipFile zip = new ZipFile(Path.Combine(Environment.GetEnvironmentVariable("STUB_DATA"), "files", "rom-" + package.PackageID + ".zip")))
            using (MemoryStream image = new MemoryStream())
            {
                zip.GetInputStream(zip.GetEntry("system.img")).CopyTo(image);
                rom = image.ToArray();
            }
            Assert.Equal(rom, Partition("system"));
            Assert.Equal("device", File.ReadAllText(Path.Combine(Phone.Dir, "mode")).Trim());

            // MainWindow's SaveRefreshLog(1) on SUCCESS
            RefreshLog log = new RefreshLog();
            log.Model = info.mobileMode.Model;
            log.Status = 1;
            log.PackageID = package.PackageID;
            log.MachineInformation = statuses.Last(s => s.Key == ERefreshStatus.INFOMATION).Value;
            new PackageClient().SaveRefreshLog(log);
            string received = Path.Combine(Environment.GetEnvironmentVariable("STUB_DATA"), "received");
            string stored = Directory.GetFiles(received, "RefreshLog-*.xml").OrderBy(f => f).Last();
            using (StreamReader reader = new StreamReader(stored))
                log = (RefreshLog)new XmlSerializer(typeof(RefreshLog)).Deserialize(reader);
            Assert.Equal(package.PackageID, log.PackageID);
            Assert.Equal(1, log.Status);
            Assert.Equal(info.mobileMode.Model, log.Model);
        }

        [Fact]
        public void PackageWithAWrongMd5EndsInFailureAndFlashesNothing()
        {
            PackageData package = info.MachineInfo.UpgradePackage;
            package.MD5 = new string('0', 32);
            refresher.Start(package);
            List<ERefreshStatus> order = WaitForEnd();
            Assert.Equal(ERefreshStatus.FAIL, order.Last());
            Assert.DoesNotContain(ERefreshStatus.FILLPROCESS, order);
            Assert.Empty(Directory.GetFiles(Path.Combine(Phone.Dir, "partitions"), "*.img"));
        }

        [Fact]
        public void NoPhoneFailsTheFirstStep()
        {
            Phone.Reset("none");
            refresher.Start(info.MachineInfo.UpgradePackage);
            List<ERefreshStatus> order = WaitForEnd();
            Assert.Equal(ERefreshStatus.FAIL, order.Last());
            string first = statuses[order.IndexOf(ERefreshStatus.FILLPROCESS)].Value.Split(';')[0];
            Assert.Equal(first, statuses[order.LastIndexOf(ERefreshStatus.ENDPROCESS)].Value);
            Assert.Empty(Directory.GetFiles(Path.Combine(Phone.Dir, "partitions"), "*.img"));
        }

        /// <summary>InstallCustom_Click: the package (one entry) and the firmware moved in, then flashed.</summary>
        private byte[] FlashCustom(string firmwarePath, string entry)
        {
            string packagePath = info.CurrentDir + "custom.zip";
            using (ZipOutputStream zip = new ZipOutputStream(File.Create(packagePath)))
            {
                zip.PutNextEntry(new ZipEntry(entry));
                zip.Write(new byte[] { 1, 2, 3 }, 0, 3);
            }
            Assert.True(AndroidRefresher.MoveCustomPackage(info.MachineInfo.MachineID, firmwarePath, packagePath));
            PackageData data = new PackageData();
            data.PackageID = 0;
            data.ShortDesc = firmwarePath + " + " + packagePath;
            data.PackageStatus = EPackageStatus.Custom;
            refresher.Start(data);
            AssertFlashedInOrder(WaitForEnd());
            return File.ReadAllBytes(packagePath);
        }

        private static bool Flashed(byte[] content)
        {
            return Directory.GetFiles(Path.Combine(Phone.Dir, "partitions")).Any(f => File.ReadAllBytes(f).SequenceEqual(content));
        }

        [Fact]
        public void CustomFirmwareIsMovedInAndFlashed()
        {
            string firmwarePath = info.CurrentDir + "radio.img";
            File.WriteAllBytes(firmwarePath, new byte[] { 7, 8, 9 });
            // without the entry the move looks for (a hidden name), the package is moved in whole and
            // flashed as the package's file; the firmware file with it
            byte[] first = FlashCustom(firmwarePath, "boot.img");
            Assert.True(Flashed(first));
            Assert.Equal(new byte[] { 7, 8, 9 }, Partition("radio"));

            // a second custom flash, of an unzipped package and a firmware folder, leaves the first one's ROM out
            lock (statuses)
                statuses.Clear();
            Phone.Reset("device");
            string folder = Directory.CreateDirectory(info.CurrentDir + "Firmware" + Path.DirectorySeparatorChar + "1").FullName;
            File.WriteAllBytes(Path.Combine(folder, "modem.img"), new byte[] { 4, 5, 6 });
            FlashCustom(folder, Utils.GetMessage(997578219));
            Assert.False(Flashed(first));
            Assert.Equal(new byte[] { 4, 5, 6 }, Partition("modem"));
        }
    }
}
