namespace AndroidTool.AndroidInterface
{
    /// <summary>
    /// 刷机过程状态. The refresh handlers raise the upper-case names; the backup process raises
    /// Success, Fail and Information.
    /// </summary>
    public enum EMobileStatus
    {
        FAIL, Fail = FAIL,
        SUCCESS, Success = SUCCESS,
        WARNING, Information = WARNING,
        TRACE,
        HTML,
        STARTPROCESS,
        ENDPROCESS,
        REFRESHFINISH
    }

    public delegate void MobileManagerEvent(object sender, int progress, int speed, string message);
    public delegate void MobileRefreshEvent(object sender, EMobileStatus status, string message);

    /// <summary>
    /// 刷机过程: a flash handler, or a backup process loaded from the service's download.
    /// </summary>
    public interface IRefreshProcess
    {
        event MobileManagerEvent OnMobileManager;
        event MobileRefreshEvent OnMobileRefresh;
        void SetAttribute(string name, string value);
        string GetProcess();
        void Start(string path);
    }
}

// AndroidDeviceManager's "using AndroidInterface;" names this namespace; it calls nothing in it.
namespace AndroidInterface
{
}
