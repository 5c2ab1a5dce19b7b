/*
 * Builds package lists for the connected device from two sources. GetAppDataList reads an XML
 * document passed to the constructor and keeps only the entries it marks as non-system.
 * GetAppDataList1 asks the device directly by running "pm list packages -3" through
 * AdbManager.Shell, without root and without a timeout, and keeps only package names.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace AndroidTool.ClientBusiness
{
    /// <summary>
    /// XML解析APK管理器
    /// </summary>
    public class AndroidApkManager
    {
        /// <summary>
        /// xml数据
        /// </summary>
        private string _xml = string.Empty;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="xml"></param>
        public AndroidApkManager(string xml)
        {
            this._xml = xml;
        }
        /// <summary>
        /// 获取APK数据列表
        /// </summary>
        /// <returns></returns>
        public List<AppData> GetAppDataList()
        {
            var dataList = new List<AppData>();
            if (!string.IsNullOrEmpty(this._xml))
            {
                var xmlDocument = new XmlDocument();
                xmlDocument.LoadXml(this._xml);
                // Each P element needs d, n, v, vc, pn, s and si children. A missing child makes
                // this method throw a NullReferenceException, and a non-numeric d or s makes
                // int.Parse throw.
                var appDataNodeList = xmlDocument.SelectNodes("AndroidTool/Package/Data/P");
                foreach (XmlNode item in appDataNodeList)
                {
                    var isSystem = int.Parse(item.SelectSingleNode("d").InnerText);
                    // Only entries whose d value is below 1 are kept, so d = 0 is listed and d = 1
                    // is skipped.
                    if (isSystem < 1)
                    {
                        var appData = new AppData();
                        appData.Name = item.SelectSingleNode("n").InnerText;
                        appData.Version = item.SelectSingleNode("v").InnerText;
                        appData.VersionCode = item.SelectSingleNode("vc").InnerText;
                        appData.PackageName = item.SelectSingleNode("pn").InnerText;
                        appData.IsSystem = int.Parse(item.SelectSingleNode("d").InnerText);
                        appData.IsSDCARD = int.Parse(item.SelectSingleNode("s").InnerText);
                        appData.TotalSize = item.SelectSingleNode("si").InnerText;
                        dataList.Add(appData);
                    }
                }
            }
            return dataList;
        }
        /// <summary>
        /// 获取APK数据列表
        /// </summary>
        /// <returns></returns>
        public List<AppData1> GetAppDataList1()
        {
            var dataList = new List<AppData1>();
            var result = AdbManager.Shell("pm list packages -3", false);
            var lines = result.Split('\n');
            foreach (var item in lines)
            {
                if (!string.IsNullOrEmpty(item))
                {
                    if (item.IndexOf("package:") > -1 || item.IndexOf("package") > -1)
                    {
                        var appData = new AppData1();
                        // "package:com.example.app" gives "com.example.app". The trailing '\r'
                        // left by splitting the collected output on '\n' is kept.
                        appData.PackageName = item.Split(':')[1];
                        dataList.Add(appData);
                    }
                }
            }
            return dataList;
        }
    }
}
