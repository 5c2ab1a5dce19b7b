using System.Diagnostics;
using System.IO;
using AndroidTool.ClientBusiness;

namespace AndroidTool.Common.Store
{
    /// <summary>
    /// 工具管理: the helper processes and the busybox kept on the phone.
    /// </summary>
    public class ToolManager
    {
        /// <summary>
        /// Ends every process of that name ("adb.exe" and "adb" alike).
        /// </summary>
        public static void closeProc(string name)
        {
            foreach (Process p in Process.GetProcessesByName(Path.GetFileNameWithoutExtension(name)))
            {
                try { p.Kill(); } catch { }
            }
        }

        /// <summary>
        /// Makes the phone's local data folder.
        /// </summary>
        public static void CheckDataLocal()
        {
            AdbManager.Run("adb shell mkdir -p /data/local/tmp");
        }

        public static void PushBusybox()
        {
            string busybox = System.AppDomain.CurrentDomain.BaseDirectory + "busybox";
            if (File.Exists(busybox))
                AdbManager.Run("adb push \"" + busybox + "\" /data/local/tmp/busybox");
        }

        public static void DeleteBusybox()
        {
            AdbManager.Run("adb shell rm /data/local/tmp/busybox");
        }
    }
}
