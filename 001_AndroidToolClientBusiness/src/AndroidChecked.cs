using System;
using System.Threading;
namespace AndroidTool.ClientBusiness
{
    public class AndroidChecked
    {
        private static AndroidChecked instance;
        private CheckStatusEvent checkStatus;
        private Thread checkTh;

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

        public void Start()
        {
            checkTh = new Thread(new ThreadStart(checkSub));
            checkTh.Start();
        }

        private void checkSub()
        {
            checkStatus(this, ECheckStatus.AndroidBEIN, "开始读取手机...");
            Thread.Sleep(2000);
            string rs = AdbManager.Run("adb devices");
            if (rs.IndexOf("\tdevice") > 0)
            {
                checkStatus(this, ECheckStatus.AndroidSUCCESS, "正常");
            }
            else
            {
                checkStatus(this, ECheckStatus.AndroidFAIL, "异常");
            }
            Thread.Sleep(2000);

            bool flag = false;
            while (!flag)
            {
                rs = AdbManager.Run("adb devices");
                if (rs.IndexOf("\tdevice") > 0)
                {
                    checkStatus(this, ECheckStatus.AndroidSUCCESS, "正常");
                    Thread.Sleep(3000);
                    flag = true;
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
            string rs2 = AdbManager.Run("fastboot oem readid");
            Thread.Sleep(3000);
            rs2 = AdbManager.Run("fastboot oem readid");
            if (rs2.IndexOf("rebooting") > 0)
            {
                checkStatus(this, ECheckStatus.CheckHbootSuccess, "正常");
            }
            else
            {
                checkStatus(this, ECheckStatus.CheckHbotDevice, "异常");
            }
            bool flag2 = false;
            while (!flag2)
            {
                string rs3 = AdbManager.Run("fastboot oem readid");
                if (rs3.IndexOf("rebooting") > 0)
                {
                    checkStatus(this, ECheckStatus.CheckHbootSuccess, "正常");
                    Thread.Sleep(3000);
                    flag2 = true;
                }
                Thread.Sleep(2000);
            }
            Thread.Sleep(2000);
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
