using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using AndroidTool.ClientBusiness;
using AndroidTool.ClientBusiness.Package;

namespace AndroidTool.Common
{
    /// <summary>
    /// 本地刷机包: the current machine's packages that AndroidRefresher downloaded, each unzipped to
    /// packageFile (CurrentDir + #997573064 + MachineID + #997577727 + PackageID) with its PackageData
    /// beside it (packageFile + #997564697, written by SavePackageInfo).
    /// </summary>
    public class PackageManager
    {
        private static string PackagePrefix()
        {
            AndroidInfomation info = AndroidInfomation.Instance();
            return info.CurrentDir + Utils.GetMessage(997573064) + info.MachineInfo.MachineID + Utils.GetMessage(997577727);
        }

        //本地包列表, each Downloaded so that it can be deleted
        public static List<PackageData> getLocalPackageList()
        {
            List<PackageData> list = new List<PackageData>();
            try
            {
                string pattern = PackagePrefix() + "*" + Utils.GetMessage(997564697);
                XmlSerializer serializer = new XmlSerializer(typeof(PackageData));
                foreach (string file in Directory.GetFiles(Path.GetDirectoryName(pattern), Path.GetFileName(pattern)))
                {
                    using (StreamReader reader = new StreamReader(file))
                    {
                        PackageData data = (PackageData)serializer.Deserialize(reader);
                        data.PackageStatus = EPackageStatus.Downloaded;
                        list.Add(data);
                    }
                }
            }
            catch { }
            return list;
        }

        //删除本地包
        public static bool DeleteLocalPackage(PackageData data)
        {
            try
            {
                string packageFile = PackagePrefix() + data.PackageID;
                if (Directory.Exists(packageFile))
                    Directory.Delete(packageFile, true);
                File.Delete(packageFile + Utils.GetMessage(997564697));
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
