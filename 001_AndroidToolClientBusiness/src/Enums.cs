namespace AndroidTool.ClientBusiness
{
    /// <summary>
    /// 刷机状态
    /// </summary>
    public enum ERefreshStatus
    {
        BEGIN,
        STARTDOWNLOAD,
        ENDDOWNLOAD,
        STARTPROCESS,
        ENDPROCESS,
        FAIL,
        HTML,
        INFOMATION,
        SUCCESS,
        FILLPROCESS,
        TRACE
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
    /// 驱动安装状态. AndroidDeviceManager raises BEGIN, BEGINDOWNLOAD and ENDDOWNLOAD as NORMAL.
    /// </summary>
    public enum EDeviceInstallStatus
    {
        FOUND,
        NORMAL, BEGIN = NORMAL, BEGINDOWNLOAD = NORMAL, ENDDOWNLOAD = NORMAL,
        ERROR,
        END,
        SUCCESS,
        WAITING,
        WAITINGEND,
        SERVICEFOUND,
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
