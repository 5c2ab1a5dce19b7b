/*
 * Stand-in for the package web service (IPackage over WCF, "Package.svc"): finds the phone's machine by
 * its model, lists the packages of a type or of a machine, and keeps the refresh logs it gets
 * (received/RefreshLog-*.xml). Its data is data/machines.xml (layout described at its top).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.ServiceModel;
using System.Xml.Serialization;
using AndroidTool.ClientBusiness.Package;

namespace StubServer
{
    [XmlRoot(Namespace = "http://tempuri.org/"), XmlType(Namespace = "http://tempuri.org/")]
    public class PackageStore
    {
        [XmlElement("Machine")]
        public List<StoredMachine> Machines = new List<StoredMachine>();
        [XmlElement("Package")]
        public List<PackageData> Packages = new List<PackageData>();
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class StoredMachine
    {
        public string Model;
        public GetMachineInfoResponse Info;
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class PackageService : IPackage
    {
        private static PackageStore Load()
        {
            using (StreamReader reader = new StreamReader(Path.Combine(Program.DataDir, "machines.xml")))
                return (PackageStore)new XmlSerializer(typeof(PackageStore)).Deserialize(reader);
        }

        /// <summary>Zips each files/process-ID/ folder into files/process-ID.zip (see machines.xml).</summary>
        public static void BuildProcessZips()
        {
            foreach (string dir in Directory.GetDirectories(Path.Combine(Program.DataDir, "files"), "process-*"))
            {
                File.Delete(dir + ".zip");
                ZipFile.CreateFromDirectory(dir, dir + ".zip");
            }
        }

        /// <summary>The URL on the real file port, and the MD5 of the served file when the data leaves it empty.</summary>
        private static string Served(string url, ref string md5)
        {
            if (string.IsNullOrEmpty(url))
                return url;
            url = url.Replace("127.0.0.1:2742/", Program.Host + ":" + (Program.Port + 1) + "/");
            string file = Path.Combine(Program.DataDir, "files", url.Substring(url.IndexOf("/files/") + 7));
            if (string.IsNullOrEmpty(md5) && File.Exists(file))
                md5 = AndroidTool.Common.MD5.MD5Hash(file);
            return url;
        }

        private static PackageData Served(PackageData package)
        {
            if (package != null)
            {
                string md5 = package.MD5;
                package.Url = Served(package.Url, ref md5);
                package.MD5 = md5;
            }
            return package;
        }

        private static GetPackageListResponse List(IEnumerable<PackageData> packages)
        {
            return new GetPackageListResponse { IsSuccess = true, PackageList = packages.Select(Served).ToArray() };
        }

        public GetMachineInfoResponse GetMachineInfo(GetMachineInfoRequest request)
        {
            StoredMachine machine = Load().Machines.FirstOrDefault(m => m.Model == request.Model);
            if (machine == null)
                return new GetMachineInfoResponse { IsSuccess = false, ErrorMessage = "No machine known for model " + request.Model };
            GetMachineInfoResponse info = machine.Info;
            Served(info.UpgradePackage);
            if (info.Process != null)
            {
                string md5 = info.Process.MD5;
                info.Process.DownloadUrl = Served(info.Process.DownloadUrl, ref md5);
                info.Process.MD5 = md5;
            }
            return info;
        }

        public GetPackageListResponse GetPackageList(long packageTypeID)
        {
            return List(Load().Packages.Where(p => p.PackageTypeID == packageTypeID));
        }

        public GetPackageListResponse GetPackageListByMachineID(long machineID)
        {
            PackageStore store = Load();
            StoredMachine machine = store.Machines.FirstOrDefault(m => m.Info.MachineID == machineID);
            if (machine == null)
                return new GetPackageListResponse { IsSuccess = false, ErrorMessage = "No machine " + machineID };
            return List(store.Packages.Where(p => machine.Info.TypeList.Any(t => t.PackageTypeID == p.PackageTypeID)));
        }

        public void SaveRefreshLog(RefreshLog request)
        {
            Program.Keep("RefreshLog", request);
        }

        public DeviceResponse GetDevice(DeviceRequest request)
        {
            throw new NotSupportedException("GetDevice is served by the ASMX PackageService");
        }

        public GetContentListRespones GetContentList(long machineID)
        {
            return new GetContentListRespones();
        }

        // The asynchronous pattern belongs to the client side of the contract; WCF dispatches to the methods above.
        public IAsyncResult BeginGetPackageList(long packageTypeID, AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
        public GetPackageListResponse EndGetPackageList(IAsyncResult result) { throw new NotSupportedException(); }
        public IAsyncResult BeginGetPackageListByMachineID(long machineID, AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
        public GetPackageListResponse EndGetPackageListByMachineID(IAsyncResult result) { throw new NotSupportedException(); }
        public IAsyncResult BeginGetMachineInfo(GetMachineInfoRequest request, AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
        public GetMachineInfoResponse EndGetMachineInfo(IAsyncResult result) { throw new NotSupportedException(); }
        public IAsyncResult BeginSaveRefreshLog(RefreshLog request, AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
        public void EndSaveRefreshLog(IAsyncResult result) { throw new NotSupportedException(); }
        public IAsyncResult BeginGetDevice(DeviceRequest request, AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
        public DeviceResponse EndGetDevice(IAsyncResult result) { throw new NotSupportedException(); }
        public IAsyncResult BeginGetContentList(long machineID, AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
        public GetContentListRespones EndGetContentList(IAsyncResult result) { throw new NotSupportedException(); }
    }
}
