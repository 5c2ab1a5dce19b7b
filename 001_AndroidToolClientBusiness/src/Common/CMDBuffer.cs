namespace AndroidTool.Common
{
    /// <summary>
    /// 常用命令
    /// </summary>
    public class CMDBuffer
    {
        /// <summary>root probe: its output holds FLAG_STRING when su is refused</summary>
        public const string CMD_SHELL = "adb shell su -c id";
        public const string FLAG_STRING = "not found";
        public const string CMD_KILL = "adb kill-server";
    }
}
