namespace AndroidTool.ClientBusiness
{
    /// <summary>
    /// 刷机状态. AndroidRefresher raises the upper-case names, MainWindow handles the others;
    /// each pair shares one value.
    /// </summary>
    public enum ERefreshStatus
    {
        BEGIN, Begin = BEGIN,
        STARTDOWNLOAD, FileInfo = STARTDOWNLOAD,
        ENDDOWNLOAD, FileMd5 = ENDDOWNLOAD,
        STARTPROCESS, Step = STARTPROCESS,
        ENDPROCESS, StepFail = ENDPROCESS,
        FAIL, All = FAIL,
        HTML, Web = HTML,
        INFOMATION, LineNo = INFOMATION,
        SUCCESS, IpNo = SUCCESS,
        FILLPROCESS, DownloadList = FILLPROCESS,
        TRACE, ErrorCode = TRACE
    }

    public enum ERefreshType
    {
        REFRESH,
        BACKUP,
        RESTORE,
        RECOVERY
    }

    /// <summary>
    /// 备份状态. NormalBackupManager raises the short names, the backup windows handle the
    /// BACKUP* names.
    /// </summary>
    public enum EBackupStatus
    {
        BEGIN, BACKUPSTARTED = BEGIN,
        INFOMATION, BACKUPPREFINISH = INFOMATION, STARTDOWNLOAD = INFOMATION, ENDDOWNLOAD = INFOMATION,
        SUCCESS, BACKUPFINISH = SUCCESS,
        FAIL, BACKUPFAIL = FAIL,
        BACKUPDIRFAIL
    }

    /// <summary>
    /// 监听状态. MobileMonitor raises the upper-case names, MainWindow handles the others.
    /// </summary>
    public enum EMonitorStatus
    {
        RUNNING, IsPhone = RUNNING,
        WAITING, NoPhone = WAITING,
        OFFLINE, Error = OFFLINE,
        Recovery,
        Stop
    }

    /// <summary>
    /// 驱动安装状态. AndroidDeviceManager raises the upper-case names, MainWindow handles the
    /// others.
    /// </summary>
    public enum EDeviceInstallStatus
    {
        FOUND, StartInstall = FOUND,
        NORMAL, InstallApkText = NORMAL, BEGIN = NORMAL, BEGINDOWNLOAD = NORMAL, ENDDOWNLOAD = NORMAL,
        ERROR, InstallApkError = ERROR,
        END, InstallApkEnd = END,
        SUCCESS, OpenAnroid = SUCCESS,
        WAITING, Tishi = WAITING,
        WAITINGEND,
        SERVICEFOUND, Web = SERVICEFOUND,
        SERVICENOT
    }

    /// <summary>
    /// USB设备到达或移除
    /// </summary>
    public enum EDeviceComeType
    {
        Come,
        DeviceRemoveComplete, Remove = DeviceRemoveComplete
    }

    /// <summary>按钮日志类型 (sent as its number)</summary>
    public enum EButtonLogType
    {
    }

    /// <summary>按钮日志状态 (sent as its number)</summary>
    public enum EButtonLogStatus
    {
    }
}
