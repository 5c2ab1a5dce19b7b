namespace AndroidTool.ClientBusiness
{
    /// <summary>
    /// 待下载项: AndroidInfomation keeps one ready; nothing reads it in this version.
    /// </summary>
    public class DownloaderItem
    {
    }
}
