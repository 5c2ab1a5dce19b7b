namespace WpfClient.Controls
{
    /// <summary>
    /// RefreshListBoxItem的状态. View names NoStatus, WaitDownload, IsOk, HasError; MainWindow marks
    /// a running step Loading and a failed one Error or ErrorB, which share those values.
    /// </summary>
    public enum ItemState
    {
        NoStatus,
        WaitDownload, Loading = WaitDownload,
        IsOk,
        HasError, Error = HasError, ErrorB = HasError
    }
}
