using System.Net.NetworkInformation;

namespace AndroidTool.ClientBusiness
{
    /// <summary>
    /// 刷机日志: the machine's identity sent with the logs.
    /// </summary>
    public class RefreshLogManager
    {
        /// <summary>
        /// MAC address of the first network interface that is up and has one.
        /// </summary>
        public static string GetMacAddressByNetworkInformation()
        {
            foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
            {
                string mac = ni.GetPhysicalAddress().ToString();
                if (ni.OperationalStatus == OperationalStatus.Up && !string.IsNullOrEmpty(mac))
                    return mac;
            }
            return string.Empty;
        }
    }
}
