namespace AndroidTool.Common.Store
{
    /// <summary>
    /// 屏幕管理: the monitor starts it before it watches the phone.
    /// </summary>
    public class ScreenManager
    {
        private static ScreenManager instance;

        public static ScreenManager Instance()
        {
            if (instance == null)
                instance = new ScreenManager();
            return instance;
        }

        public bool IsInit;

        public void Init()
        {
            IsInit = true;
        }
    }
}
