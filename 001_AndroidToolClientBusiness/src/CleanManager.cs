namespace AndroidTool.ClientBusiness
{
    /// <summary>
    /// 清理管理: CanRun allows the clean-up that a flash starts with.
    /// </summary>
    public class CleanManager
    {
        private static CleanManager instance;
        public bool CanRun;

        public static CleanManager Instance()
        {
            if (instance == null)
                instance = new CleanManager();
            return instance;
        }
    }
}
