using System;
using AndroidTool.ClientBusiness.Package;

namespace AndroidTool.ClientBusiness
{
    /// <summary>
    /// 保存错误日志线程: sends one LogReport through PackageService.SaveLogReport.
    /// </summary>
    public class SaveLogReportThreadWithState
    {
        private string guid;
        private string error;
        private int type;

        public SaveLogReportThreadWithState(string guid, string error, int type)
        {
            this.guid = guid;
            this.error = error;
            this.type = type;
        }

        public void ThreadProc()
        {
            try
            {
                LogReport report = new LogReport();
                report.MachineGUID = guid;
                report.Message = error;
                report.LogType = type;
                report.CreateTime = DateTime.Now;
                new PackageService().SaveLogReport(report);
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// 保存按钮日志线程: sends one ButtonLog through PackageService.SaveButtonLog.
    /// </summary>
    public class ButtonLogThreadWithState
    {
        private EButtonLogType logtype;
        private EButtonLogStatus status;
        private string message;

        public ButtonLogThreadWithState(EButtonLogType logtype, EButtonLogStatus status, string message)
        {
            this.logtype = logtype;
            this.status = status;
            this.message = message;
        }

        public void ThreadProc()
        {
            try
            {
                AndroidInfomation info = AndroidInfomation.Instance();
                ButtonLog log = new ButtonLog();
                log.IMEI = info.IMEI;
                log.MachineGUID = info.MachineGuiD;
                log.MachineMac = RefreshLogManager.GetMacAddressByNetworkInformation();
                log.CreateTime = DateTime.Now;
                log.LogType = (int)logtype;
                log.LogStatus = (int)status;
                log.ErrorMessage = message;
                new PackageService().SaveButtonLog(log);
            }
            catch
            {
            }
        }
    }
}
