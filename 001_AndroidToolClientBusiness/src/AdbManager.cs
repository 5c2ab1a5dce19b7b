/*
 * Runs console commands and adb as child processes and returns what they print. Run sends commands
 * containing "adb shell" straight to adb.exe and everything else through cmd.exe /C. It gathers
 * stdout and stderr lines into one string while polling once a second for exit or timeout. Shell
 * builds an adb shell command line for Run, or for root drives an interactive adb shell through
 * stdin using su. ExecuteWithoutResult starts a cmd.exe command and only waits a fixed time, while
 * Execute returns the full stdout of a cmd.exe command. Every method swallows exceptions, giving
 * empty or partial output.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Text;
namespace AndroidTool.ClientBusiness
{
    //ADB终端命令操作类
    public class AdbManager
    {
        #region 构造函数
        public AdbManager() { }
        #endregion
        #region 执行Run函数,返回指令执行信息
        /// <summary>
        /// 执行CMD命令
        /// </summary>
        /// <param name="command">指令格式:cd\r\n; 或 cd\\\n</param>
        /// <param name="timeout">超时设置(秒),0表示不超时</param>
        /// <returns>返回信息</returns>
        public static string Run(string command)
        {
            // Passing 0 makes Run wait for the process to exit with no time limit.
            return Run(command, 0);
        }
        public static string Run(string command, int timeout)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                Process p = new Process();
                string arguments = string.Empty;
                // Any occurrence of "adb shell" is rewritten to "shell" and adb.exe is run
                // directly. For example, "adb shell ls" becomes adb.exe with arguments "shell ls"
                // and bypasses cmd.exe.
                if (command.IndexOf("adb shell") >= 0)
                {
                    arguments = command.Replace("adb shell","shell");
                    p.StartInfo.Arguments = arguments;
                    p.StartInfo.FileName = "adb.exe";
                }
                else
                {
                    arguments = command;
                    p.StartInfo.Arguments = "/C " + arguments;
                    p.StartInfo.FileName = "cmd.exe";
                }
                p.StartInfo.StandardOutputEncoding = Encoding.UTF8;
                p.StartInfo.RedirectStandardOutput = true;
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                p.StartInfo.CreateNoWindow = true;
                // Relative paths used by the started process resolve against the application
                // folder.
                p.StartInfo.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
                p.StartInfo.RedirectStandardInput = true;
                p.StartInfo.RedirectStandardError = true;
                // Both handlers append to the same builder, so stdout and stderr lines are
                // interleaved in arrival order and empty lines are dropped.
                p.ErrorDataReceived += delegate(object sender, DataReceivedEventArgs e)
                {
                    if (!string.IsNullOrEmpty(e.Data))
                        sb.AppendLine(e.Data);
                };
                p.OutputDataReceived += delegate(object sender, DataReceivedEventArgs e)
                {
                    if (!string.IsNullOrEmpty(e.Data))
                        sb.AppendLine(e.Data);
                };
                p.Start();
                p.BeginErrorReadLine();
                p.BeginOutputReadLine();
                int count = 0;
                // timeout counts one-second sleeps, and the kill happens once count exceeds it.
                // With timeout 3 the checks see 0, 1, 2, 3 and then 4, so the process gets about
                // four seconds.
                if (timeout > 0)
                {
                    while (!p.HasExited)
                    {
                        if (count > timeout)
                        {
                            try
                            {
                                p.Kill();
                                p.Close();
                                p.Dispose();
                            }
                            catch
                            {
                            }
                            // On timeout, the output gathered so far is discarded and the literal
                            // "TIMEOUT" is returned instead.
                            return "TIMEOUT";
                        }
                        count++;
                        Thread.Sleep(1000);
                    }
                }
                else
                {
                    while (!p.HasExited)
                    {
                        Thread.Sleep(1000);
                    }
                }
                // After HasExited, this parameterless wait also lets the asynchronous readers
                // finish, so the last lines reach sb before it is read.
                p.WaitForExit();
                p.Close();
                p.Dispose();
            }
            catch
            {
            }
            return sb.ToString();
        }
        #endregion

        #region ADB Shell，是否过root身份
        public static string Shell(string command, bool asRoot)
        {
            return Shell(command, asRoot, 0);
        }
        public static string Shell(string command, bool asRoot, int timeout)
        {
            string runString = command;
            // Without root, the command is quoted for adb. echo "hi" becomes adb shell "echo
            // \"hi\"", which Run turns into the adb.exe arguments shell "echo \"hi\"".
            if (!asRoot)
            {
                runString = runString.Replace("\"", "\\\"");
                return AdbManager.Run("adb shell \"" + runString + "\"", timeout);
            }

            StringBuilder sb = new StringBuilder();

            try
            {
                Process p = new Process();
                // The root path starts an interactive adb shell with no command, so that su and
                // the command can be fed through stdin.
                p.StartInfo.Arguments = "shell";
                p.StartInfo.FileName = "adb.exe";
                p.StartInfo.RedirectStandardInput = true;
                p.StartInfo.RedirectStandardOutput = true;
                p.StartInfo.RedirectStandardError = true;
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                p.StartInfo.CreateNoWindow = true;
                p.StartInfo.RedirectStandardInput = true;
                p.StartInfo.RedirectStandardError = true;
                p.StartInfo.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
                p.StartInfo.StandardOutputEncoding = System.Text.Encoding.UTF8;
                p.ErrorDataReceived += delegate(object sender, DataReceivedEventArgs e)
                {
                    if (!string.IsNullOrEmpty(e.Data))
                        sb.AppendLine(e.Data);
                };
                p.OutputDataReceived += delegate(object sender, DataReceivedEventArgs e)
                {
                    if (!string.IsNullOrEmpty(e.Data))
                        sb.AppendLine(e.Data);
                };
                p.Start();
                // The command runs inside the su shell. The first exit leaves su and the second
                // ends the adb shell, which lets the process exit and the polling loop below
                // finish.
                p.StandardInput.WriteLine("su");
                p.StandardInput.WriteLine(command);
                p.StandardInput.WriteLine("exit");
                p.StandardInput.WriteLine("exit");
                // Reading starts after the input is written. Output that arrives in the meantime
                // stays in the pipes and is still delivered.
                p.BeginErrorReadLine();
                p.BeginOutputReadLine();
                int count = 0;
                // Uses the same one-second polling and "TIMEOUT" result as Run.
                if (timeout > 0)
                {
                    while (!p.HasExited)
                    {
                        if (count > timeout)
                        {
                            try
                            {
                                p.Kill();
                                p.Close();
                                p.Dispose();
                            }
                            catch
                            {
                            }
                            return "TIMEOUT";
                        }
                        count++;
                        Thread.Sleep(1000);
                    }
                }
                else
                {
                    while (!p.HasExited)
                    {
                        Thread.Sleep(1000);
                    }
                }
                p.WaitForExit();
                p.Close();
                p.Dispose();
            }
            catch
            {
            }

            return sb.ToString();
        }
        #endregion

        #region 执行CMD命令,不返回指令执行信息
        /// <summary>
        /// 执行CMD命令,不返回指令执行信息
        /// </summary>
        /// <param name="dosCommand">指令格式:cd\r\n; 或 cd\\\n</param>
        /// <param name="timeout">等待时间(毫秒)</param>
        public static void ExecuteWithoutResult(string dosCommand, int timeout)
        {
            // A null or empty command starts nothing.
            if (dosCommand != null && dosCommand != string.Empty)
            {
                Process process = new Process();//创建进程对象
                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.FileName = "cmd.exe";//设定需要执行的命令
                startInfo.Arguments = "/C " + dosCommand;//“/C”表示执行完命令后马上退出
                startInfo.UseShellExecute = false;//不使用系统外壳程序启动
                startInfo.RedirectStandardInput = false;//不重定向输入
                startInfo.RedirectStandardOutput = true; //重定向输出
                startInfo.CreateNoWindow = true;//不创建窗口
                startInfo.RedirectStandardError = true;
                process.StartInfo = startInfo;
                try
                {
                    process.Start();//开始进程
                    if (timeout > 0)
                    {
                        // Here timeout is in milliseconds. The method just sleeps that long and
                        // then releases its Process handle, which does not stop the command.
                        System.Threading.Thread.Sleep(timeout);
                    }
                }
                catch (System.Exception e)
                {
                }
                finally
                {
                    if (process != null)
                        process.Close();
                }
            }
        }
        public static string Execute(string dosCommand)
        {
            return Execute(dosCommand, 0);
        }
        public static string Execute(string dosCommand, int timeoutMs)
        {
            // Only stdout is returned. A null or empty command gives an empty string.
            string output = string.Empty; //输出字符串
            if (dosCommand != null && dosCommand != string.Empty)
            {
                Process process = new Process();//创建进程对象
                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.FileName = "cmd.exe";//设定需要执行的命令
                startInfo.Arguments = "/C " + dosCommand;//“/C”表示执行完命令后马上退出
                startInfo.UseShellExecute = false;//不使用系统外壳程序启动
                startInfo.RedirectStandardInput = true;//重定向输入
                startInfo.RedirectStandardOutput = true; //重定向输出
                startInfo.CreateNoWindow = true;//不创建窗口
                startInfo.RedirectStandardError = true;
                process.StartInfo = startInfo;
                try
                {
                    if (process.Start())//开始进程
                    {
                        // stdin is redirected and receives a single "exit" line, so a command that
                        // reads input sees that line.
                        process.StandardInput.WriteLine("exit");
                        // Both streams are drained asynchronously, so neither pipe can fill up and
                        // stall the child while it is awaited.
                        System.Threading.Tasks.Task<string> read = process.StandardOutput.ReadToEndAsync();
                        System.Threading.Tasks.Task<string> errors = process.StandardError.ReadToEndAsync();
                        if (timeoutMs == 0)
                        {
                            process.WaitForExit();//这里无限等待进程结束
                        }
                        else
                        {
                            // This bounded wait does not limit the whole call, because read.Result
                            // below still blocks until stdout closes.
                            process.WaitForExit(timeoutMs);
                        }
                        output = read.Result;
                        // Stderr is drained, but its text is discarded.
                        errors.Wait();
                    }
                }
                catch (System.Exception e)
                {
                }
                finally
                {
                    if (process != null)
                        process.Close();
                }
            }
            return output;
        }
        #endregion



    }
}
