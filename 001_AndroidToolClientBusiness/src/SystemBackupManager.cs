namespace AndroidTool.ClientBusiness
{
    /// <summary>
    /// 系统备份: the phone's identity and the ids of new backups.
    /// </summary>
    public class SystemBackupManager
    {
        public static long GenerateUniqueID()
        {
            return NormalBackupManager.GenerateUniqueID();
        }

        /// <summary>
        /// The phone's IMEI, as "adb shell dumpsys iphonesubinfo" reports it.
        /// </summary>
        public static string GetIMEI()
        {
            string data = AdbManager.Run("adb shell dumpsys iphonesubinfo");
            foreach (string line in data.Split('\n'))
            {
                int i = line.IndexOf("Device ID");
                if (i >= 0 && line.IndexOf('=') > i)
                    return line.Substring(line.IndexOf('=') + 1).Trim();
            }
            return string.Empty;
        }
    }
}
