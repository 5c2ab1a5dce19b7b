/*
 * Counts button clicks in memory and reports them once a minute. AddButtonSaver increments a
 * per-button counter under a lock. The background thread started by Start calls SendValue, which
 * takes a snapshot and clears the counters. It then uploads them as one string through
 * PackageService, together with device and machine identifiers. The shared singleton keeps the
 * counts between reports.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace AndroidTool.ClientBusiness
{
    public class AndroidButtonSaver
    {
        #region 定义属性
        private static AndroidButtonSaver _instance;
        private Thread thread;
        private bool stopped = false;
        #endregion

        #region 全局变量
        /// <summary>
        /// 按钮点击次数列表
        /// </summary>
        public Dictionary<int, int> buttonList = new Dictionary<int, int>();
        #endregion

        #region 构造方法
        public AndroidButtonSaver()
        {
        }
        #endregion

        #region 静态方法
        /// <summary>
        /// 单例模式
        /// </summary>
        /// <returns></returns>
        public static AndroidButtonSaver Instance()
        {
            if (_instance == null)
            {
                _instance = new AndroidButtonSaver();
            }
            return _instance;
        }
        /// <summary>
        /// A static lock that guards buttonList, shared by AddButtonSaver and SendValue.
        /// </summary>
        private static Object buttonListLock = new Object();
        #endregion

        /// <summary>
        /// 增加按钮点击记录
        /// </summary>
        /// <param name="saverType"></param>
        public void AddButtonSaver(EButtonSaverType saverType)
        {
            int key = (int)saverType;
            lock (buttonListLock)
            {
                // The first click of a button adds it with a count of 1; later clicks read the
                // count and store count + 1.
                if (buttonList.ContainsKey(key))
                {
                    int count = 0;
                    if (buttonList.TryGetValue(key, out count))
                    {
                        count += 1;
                        buttonList[key] = count;
                    }

                }
                else
                {
                    buttonList.Add(key, 1);
                }
            }
        }
        public bool Start()
        {
            if (thread == null)
            {
                thread = new Thread(ButtonEventMonitor);
                // Marked as background, so the thread does not keep the process alive on exit.
                thread.IsBackground = true;
            }
            this.stopped = false;
            thread.Start();
            return true;
        }
        /// <summary>
        /// 发送数值
        /// </summary>
        public void SendValue()
        {
            if (buttonList.Count > 0)
            {
                var snapshot = new Dictionary<int, int>();
                // Copying and clearing under one lock means each click lands in exactly one
                // report, either this one or the next.
                lock (buttonListLock)
                {
                    foreach (var item in buttonList)
                    {
                        snapshot.Add(item.Key, item.Value);
                    }
                    buttonList.Clear();
                }
                var allStatus = string.Empty;
                foreach (var item in snapshot)
                {
                    // Each entry is written as key_count followed by '|', so counts {3: 2, 7: 1}
                    // give a string such as "3_2|7_1|".
                    allStatus = allStatus + item.Key + "_" + item.Value;
                    allStatus = allStatus + "|";
                }
                if (!string.IsNullOrEmpty(allStatus))
                {
                    try
                    {
                        var info = AndroidInfomation.Instance();
                        var service = new AndroidTool.ClientBusiness.Package.PackageService();
                        var entity = new AndroidTool.ClientBusiness.Package.ButtonStatus();
                        entity.AllStatus = allStatus;
                        entity.CreateTime = DateTime.Now;
                        entity.IMEI = info.IMEI;
                        entity.MachineGUID = info.MachineGuiD;
                        entity.MachineMac = RefreshLogManager.GetMacAddressByNetworkInformation();
                        // The counts were cleared before this upload, so a failed save loses them.
                        service.SaveButtonStatus(entity);
                    }
                    catch
                    {
                    }
                }

            }
        }
        /// <summary>
        /// 定时上报线程
        /// </summary>
        private void ButtonEventMonitor()
        {
            while (!this.stopped)
            {
                // Sending happens before the sleep, so the first report runs as soon as the thread
                // starts.
                this.SendValue();
                Thread.Sleep(60000);
            }
        }
    }
}
