/*
 * Records button states and error logs without blocking the caller. Each call wraps its arguments
 * in a worker object and runs that worker's ThreadProc on a new thread of its own.
 */
using System;
using System.Threading;

namespace AndroidTool.ClientBusiness
{
    /// <summary>
    /// 日志帮助类
    /// </summary>
    public class LogManager
    {
       
        /// <summary>
        /// 保存按钮状态
        /// </summary>
        public static void SaveButtonStatus(EButtonLogType logtype, EButtonLogStatus status)
        {
            // Forwards with an empty message, so both overloads take the same path.
            SaveButtonStatus(logtype, status, "");
        }

        /// <summary>
        /// 保存按钮状态
        /// </summary>
        public static void SaveButtonStatus(EButtonLogType logtype, EButtonLogStatus status ,String message )
        {
            try
            {
                // Only failures to create or start the thread are swallowed; what the worker does
                // once running is outside this try.
                ButtonLogThreadWithState worker = new ButtonLogThreadWithState(logtype, status, message);
                Thread thread = new Thread(new ThreadStart(worker.ThreadProc));
                thread.Start();
            }
            catch
            {
            }
        }

        /// <summary>
        /// 保存错误日志
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="error"></param>
        /// <param name="type">1 服务日志  2 程序日志 3.自定义</param>
        public static void SaveLogReport(String guid, String error,Int32 type)
        {

            try
            {
                // Each record gets a new thread, with no queue or limit, so records may be handled
                // in any order.
                SaveLogReportThreadWithState worker = new  SaveLogReportThreadWithState( guid,  error,  type  );
                Thread thread = new Thread(new ThreadStart(worker.ThreadProc));
                thread.Start();
            }
            catch
            {
            }
        }

        
    }
}
