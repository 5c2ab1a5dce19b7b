using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace AndroidTool.ClientBusiness
{
    /// <summary>
    /// 应用管理: adds apks into a ROM package.
    /// </summary>
    public class ApkManager
    {
        /// <summary>
        /// Adds the apk files under system/app of the zip at romFile; false when it can't.
        /// </summary>
        public static bool AddApks(List<string> apks, string romFile)
        {
            try
            {
                using (ZipFile zip = new ZipFile(romFile))
                {
                    zip.BeginUpdate();
                    foreach (string apk in apks)
                        zip.Add(apk, "system/app/" + Path.GetFileName(apk));
                    zip.CommitUpdate();
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
