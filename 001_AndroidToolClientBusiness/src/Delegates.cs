namespace AndroidTool.ClientBusiness
{
    public delegate void RefreshStatusEvent(object sender, ERefreshStatus status, string message);
    public delegate void RefreshDownloadEvent(object sender, int size, int downloadSize, string speed);
    public delegate void BackupStatusEvent(object sender, EBackupStatus status, string message);
    public delegate void BackupDownloadEvent(object sender, int progress, int speed, string message);
    public delegate void MonitorEvent(object sender, EMonitorStatus status, string message);
    public delegate void MobileModeEvent(object sender, MobileMode mode);
    public delegate void DeviceInstallEvent(object sender, EDeviceInstallStatus status, string message);
    public delegate void DeviceDownloadEvent(object sender, int all, int download, string speed);
    public delegate void DeviceFoundEvent(object sender, bool found, string message);
    public delegate void DeviceNotifyEvent(object sender, EDeviceComeType type, string machineName);
}
