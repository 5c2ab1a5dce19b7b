using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Xml.Serialization;
using AndroidTool.ClientBusiness;
using AndroidTool.ClientBusiness.Package;
using AndroidTool.Common;
using Xunit;

namespace Tests
{
    public class PackageTests
    {
        private static MobileMode Phone(string model)
        {
            AndroidInfomation.Instance().CurrentDir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName + Path.DirectorySeparatorChar;
            MobileMode mode = new MobileMode();
            mode.Model = model;
            mode.Product = model;
            return mode;
        }

        // DoAutoMode2's request
        private static GetMachineInfoResponse GetMachineInfo(PackageClient client, MobileMode mode)
        {
            GetMachineInfoRequest request = new GetMachineInfoRequest();
            request.Model = mode.Model;
            request.Product = mode.Product;
            request.Bootloader = mode.SPLVersion;
            request.Displayid = mode.SystemVersion;
            return client.GetMachineInfo(request);
        }

        [Fact]
        public void KnownPhoneGetsItsMachineAndEachTypesPackages()
        {
            PackageClient client = new PackageClient();
            GetMachineInfoResponse machine = GetMachineInfo(client, Phone("Box A"));
            Assert.True(machine.IsSuccess);
            Assert.Equal(101, machine.MachineID);
            Assert.Equal(new long[] { 1001, 1002 }, machine.TypeList.Select(t => t.PackageTypeID));
            foreach (PackageType type in machine.TypeList)
            {
                GetPackageListResponse response = client.GetPackageList(type.PackageTypeID);
                Assert.True(response.IsSuccess);
                Assert.NotEmpty(response.PackageList);
                Assert.All(response.PackageList, p => Assert.Equal(type.PackageTypeID, p.PackageTypeID));
            }
        }

        [Fact]
        public void UnknownPhoneGetsTheServersMessage()
        {
            GetMachineInfoResponse machine = GetMachineInfo(new PackageClient(), Phone("No Such Box"));
            Assert.False(machine.IsSuccess);
            Assert.Contains("No Such Box", machine.ErrorMessage);
        }

        [Fact]
        public void CachedMachineIsUsedWhenTheServiceIsDown()
        {
            MobileMode mode = Phone("Box A");
            GetMachineInfoResponse response = GetMachineInfo(new PackageClient(), mode);
            ROMXML rom = new ROMXML();
            rom.MachineID = response.MachineID;
            rom.MachineName = response.ShortName;
            AndroidXml.UpdateRomXML(rom);
            AndroidXml.UpdateMachineXML(response);

            TcpListener free = new TcpListener(System.Net.IPAddress.Loopback, 0);
            free.Start();
            int port = ((System.Net.IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            PackageClient down = new PackageClient("BasicHttpBinding_IPackage", "http://127.0.0.1:" + port + "/Package.svc");
            Assert.ThrowsAny<Exception>(() => GetMachineInfo(down, mode));
            GetMachineInfoResponse machine = AndroidXml.getMachineXML(AndroidXml.GetRomXMLMachineID(mode));
            Assert.Equal(101, machine.MachineID);
            Assert.Equal(response.Process.DownloadUrl, machine.Process.DownloadUrl);
            Assert.Equal(2, machine.TypeList.Length);
        }

        [Fact]
        public void NoCachedMachineGivesNoneWhenTheServiceIsDown()
        {
            MobileMode mode = Phone("Box A");
            Assert.Null(AndroidXml.getMachineXML(AndroidXml.GetRomXMLMachineID(mode)));
        }

        [Fact]
        public void DownloadedPackageIsListedAndDeleted()
        {
            Phone("Box A");
            AndroidInfomation info = AndroidInfomation.Instance();
            info.MachineInfo = new GetMachineInfoResponse { MachineID = 101 };
            // where AndroidRefresher unzips a package and SavePackageInfo writes its description
            string packageFile = info.CurrentDir + Utils.GetMessage(997573064) + 101 + Utils.GetMessage(997577727) + 5001;
            Directory.CreateDirectory(packageFile);
            File.WriteAllText(Path.Combine(packageFile, "system.img"), "rom");
            using (StreamWriter writer = new StreamWriter(packageFile + Utils.GetMessage(997564697)))
                new XmlSerializer(typeof(PackageData)).Serialize(writer, new PackageData { PackageID = 5001, PackageName = "Box A official 1.0", PackageStatus = EPackageStatus.END });

            PackageData local = Assert.Single(PackageManager.getLocalPackageList());
            Assert.Equal(5001, local.PackageID);
            Assert.Equal(EPackageStatus.Downloaded, local.PackageStatus);
            Assert.True(PackageManager.DeleteLocalPackage(local));
            Assert.Empty(PackageManager.getLocalPackageList());
            Assert.False(Directory.Exists(packageFile));
        }
    }
}
