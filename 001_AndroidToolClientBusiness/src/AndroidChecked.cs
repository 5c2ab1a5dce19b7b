/*
 * Runs a fixed, timed sequence of device checks on a background thread and reports each stage
 * through the OnCheckStatus event. Start creates the worker thread. CheckThreadProc then polls adb
 * until a device is listed, issues a reboot command and polls fastboot until its output contains
 * "rebooting". After that it emits the remaining stages on a timer with no further device
 * commands. Every report is raised on the worker thread, so handlers run there rather than on the
 * caller's thread.
 */
using System;
using System.Threading;
namespace AndroidTool.ClientBusiness
{
    public class AndroidChecked
    {
        /// <summary>
        /// Shared instance created on the first call to Instance; the constructor stays public, so
        /// separate instances can also be made and each has its own subscribers.
        /// </summary>
        private static AndroidChecked instance;
        /// <summary>
        /// Backing delegate for OnCheckStatus, invoked directly without a null check, so a handler
        /// must be attached before Start or the first report throws NullReferenceException on the
        /// worker thread.
        /// </summary>
        private CheckStatusEvent checkStatus;
        private Thread checkThread;

        public event CheckStatusEvent OnCheckStatus
        {
            add
            {
                checkStatus += value;
            }
            remove
            {
                checkStatus -= value;
            }
        }

        public AndroidChecked()
        {

        }

        public static AndroidChecked Instance()
        {
            if (instance == null)
                instance = new AndroidChecked();
            return instance;
        }

        /// <summary>
        /// Each call starts a new thread and overwrites checkThread, so an earlier run keeps going
        /// alongside the new one.
        /// </summary>
        public void Start()
        {
            checkThread = new Thread(new ThreadStart(CheckThreadProc));
            checkThread.Start();
        }

        private void CheckThreadProc()
        {
            checkStatus(this, ECheckStatus.AndroidBEIN, "开始读取手机...");
            Thread.Sleep(2000);
            string devices = AdbManager.Run("adb devices");
            // The adb output starts with a header line, so a match after position 0 means a listed
            // device in "device" state; entries in other states, such as "offline", do not match.
            if (devices.IndexOf("\tdevice") > 0)
            {
                checkStatus(this, ECheckStatus.AndroidSUCCESS, "正常");
            }
            else
            {
                checkStatus(this, ECheckStatus.AndroidFAIL, "异常");
            }
            Thread.Sleep(2000);

            bool deviceFound = false;
            // Unbounded wait polling every 2 s; the check above only reports, while this loop
            // blocks until a device appears and runs at least once even after an earlier success.
            while (!deviceFound)
            {
                devices = AdbManager.Run("adb devices");
                if (devices.IndexOf("\tdevice") > 0)
                {
                    checkStatus(this, ECheckStatus.AndroidSUCCESS, "正常");
                    Thread.Sleep(3000);
                    deviceFound = true;
                }
                Thread.Sleep(2000);
            }

            Thread.Sleep(2000);
            checkStatus(this, ECheckStatus.AndroidEND, "正常");

            Thread.Sleep(2000);
            checkStatus(this, ECheckStatus.CheckHbootDeviceBegin, "开始检测HBOOT设备...");
            Thread.Sleep(2000);
            AdbManager.Run("adb reboot oem-unlock");
            Thread.Sleep(5000);
            // Fastboot is queried twice with a pause between; only the second result decides the
            // report below.
            string readId = AdbManager.Run("fastboot oem readid");
            Thread.Sleep(3000);
            readId = AdbManager.Run("fastboot oem readid");
            if (readId.IndexOf("rebooting") > 0)
            {
                checkStatus(this, ECheckStatus.CheckHbootSuccess, "正常");
            }
            else
            {
                checkStatus(this, ECheckStatus.CheckHbotDevice, "异常");
            }
            bool rebootSeen = false;
            // Unbounded wait like the one above: loops every 2 s until a fastboot readid output
            // contains "rebooting".
            while (!rebootSeen)
            {
                string readIdRetry = AdbManager.Run("fastboot oem readid");
                if (readIdRetry.IndexOf("rebooting") > 0)
                {
                    checkStatus(this, ECheckStatus.CheckHbootSuccess, "正常");
                    Thread.Sleep(3000);
                    rebootSeen = true;
                }
                Thread.Sleep(2000);
            }
            Thread.Sleep(2000);
            // From here on, each stage is only a timed status report.
            checkStatus(this, ECheckStatus.ISSOFF, "正常");
            Thread.Sleep(6000);
            checkStatus(this, ECheckStatus.CheckProcessBegin, "开始检查...");
            Thread.Sleep(2000);
            checkStatus(this, ECheckStatus.CheckProcessing, "检查中...");
            Thread.Sleep(2000);
            checkStatus(this, ECheckStatus.CheckProcessEnd, "正常");

        }
    }
}
