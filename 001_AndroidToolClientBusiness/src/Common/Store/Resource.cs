namespace AndroidTool.Common.Store
{
    /// <summary>
    /// adb commands and the patterns that MobileMonitor looks for in their output.
    /// </summary>
    public class Resource
    {
        public const string DEVICES = "adb devices";
        public const string KILL_SERVER = "adb kill-server";
        public const string START_SERVER = "adb start-server";
        public const string DEVICE_PROC = "adb";
        /// <summary>a phone whose adb connection is up</summary>
        public const string DEVICE_ONLINE = "\tdevice";
        /// <summary>a phone in recovery</summary>
        public const string DEVICE_RECOVERY = "\trecovery";
        public const string DEVICES_HEADER = "List of devices attached";
        /// <summary>a phone that adb sees but may not use (unauthorized or offline)</summary>
        public const string DEVICE_UNAUTHORIZED = "\tunauthorized";
        public const string GET_BUILD_PROP = "adb shell cat /system/build.prop";
        public const string GET_MODEL = "adb shell getprop";
        public const string SPECIALLY_GET_CPU = "adb shell cat /proc/cpuinfo";
        public const string CPU_BOGOMIPS = "BogoMIPS";
        public const string CPU = "ARM";
        /// <summary>df in 1M blocks; a line ends with its mount point (its last 6 chars: DATA_MOUNT or SDCARD)</summary>
        public const string GET_MEMORY = "adb shell df -m ";
        public const string DF_MOUNTS = " /data /sdcard";
        public const string DATA_MOUNT = " /data";
        public const string SDCARD = "sdcard";
        /// <summary>blanks and the Use% column, so that a df line splits into device, size, used, available, mount</summary>
        public const string REPLACE_PATTERN = "\\s+\\d+%\\s+|\\s+";
        public const string SPLIT_STR = " ";
        public const string UNKNOW_INFO = "";
    }
}
