/*
 * Signals the start and end of an advert display on a worker thread. Start spawns a new thread on
 * each call. Display reads AdvertiseInfo from the AndroidInfomation singleton. When it is present,
 * Display raises OnAdvertseStatus with BEGINDislay, sleeps TimeIntervel milliseconds and then
 * raises EndDislay. When it is absent, or on an exception, only EndDislay is raised. Handlers
 * therefore run on that worker thread, not on the caller's thread.
 */
using System.Threading;

namespace AndroidTool.ClientBusiness
{
    public class AndroidAdvertising
    {
        #region 定义属性
        private static AndroidAdvertising _instance;
        private Thread advertiseThread;
        #endregion
        #region 定义事件
        /// <summary>
        /// 广告展示状态事件
        /// </summary>
        public event AdvertiseEvent OnAdvertseStatus;
        #endregion
        #region 构造函数
        public AndroidAdvertising() { }
        #endregion
        #region 静态方法
        /// <summary>
        /// Created lazily on the first call and shared afterwards.
        /// </summary>
        public static AndroidAdvertising Instance()
        {
            if (_instance == null) { _instance = new AndroidAdvertising(); }
            return _instance;
        }
        #endregion
        #region 开始展示
        public void Start()
        {
            advertiseThread = new Thread(Display);
            advertiseThread.Start();
        }
        private void Display()
        {
            var androidInfomation = AndroidInfomation.Instance();
            try
            {
                if (androidInfomation.AdvertiseInfo != null)
                {
                    this.OnAdvertseStatus(this, AdvertiseStatus.BEGINDislay, "");
                    Thread.Sleep(androidInfomation.AdvertiseInfo.TimeIntervel);
                    this.OnAdvertseStatus(this, AdvertiseStatus.EndDislay, "");
                }
                else
                {
                    this.OnAdvertseStatus(this, AdvertiseStatus.EndDislay, "");
                }
            }
            catch
            {
                this.OnAdvertseStatus(this, AdvertiseStatus.EndDislay, "");
            }

        }
        #endregion
    }
}
