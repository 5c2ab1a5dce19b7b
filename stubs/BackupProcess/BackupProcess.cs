/*
 * Stand-in for the backup process that the service hands in (MachineInfo.Process: backup.exe in the
 * zip that NormalBackupManager downloads, checks and loads in its own AppDomain). It works on the
 * phone over adb.exe (the phone stand-in on PATH):
 * - BACKUP_PROCESS_TYPE backs up the phone's /data: pulls it into the backup path given to Start
 *   and keeps a copy on the phone under DataLocalPath/DCIM/<folder>/<backup name>, where
 *   NormalBackupManager.GetBackFile lists the backups and DeleteBackup removes them (the same
 *   phone paths, sent through adb shell as those do);
 * - AndroidTool.RefreshProcess.Program restores the backup named by the last part of its path: copies
 *   that phone copy back over /data.
 * Steps go out through OnMobileRefresh (Information, then Success or Fail), progress through OnMobileManager.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using AndroidTool.AndroidInterface;
using AndroidTool.ClientBusiness;

/// <summary>备份: the type name that NormalBackupManager.RunBackupProcess creates.</summary>
public class BACKUP_PROCESS_TYPE : AndroidTool.RefreshProcess.BackupProcess
{
    public override string GetProcess()
    {
        return "pull /data;copy /data";
    }

    protected override void Run(string path)
    {
        string local = path.Replace('\\', Path.DirectorySeparatorChar);
        if (Directory.Exists(local))
        {
            Directory.Delete(local, true);
        }
        Directory.CreateDirectory(Path.GetDirectoryName(local));
        Inform(20, "备份手机数据 " + PhoneData);
        Adb("pull " + Quote(PhoneData) + " " + Quote(local));
        Inform(60, "保存备份到手机");
        string target = PhoneBackup(Path.GetFileName(local));
        Shell("mkdir -p " + target.Substring(0, target.LastIndexOf('/')));
        Shell("cp -r " + PhoneData + " " + target);
        Inform(95, "备份完成");
    }
}

namespace AndroidTool.RefreshProcess
{
    /// <summary>恢复: the type name that NormalBackupManager.RunRestoreProcess creates.</summary>
    public class Program : BackupProcess
    {
        public override string GetProcess()
        {
            return "copy backup";
        }

        protected override void Run(string path)
        {
            string name = path.Substring(path.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
            Inform(20, "恢复备份 " + name);
            Shell("cp -r " + PhoneBackup(name) + "/. " + PhoneData);
            Inform(95, "恢复完成");
        }
    }

    public abstract class BackupProcess : MarshalByRefObject, IRefreshProcess
    {
        protected const string PhoneData = "/data";

        public event MobileManagerEvent OnMobileManager;
        public event MobileRefreshEvent OnMobileRefresh;

        public abstract string GetProcess();

        protected abstract void Run(string path);

        /// <summary>The process takes no attributes.</summary>
        public void SetAttribute(string name, string value)
        {
        }

        public void Start(string path)
        {
            try
            {
                Run(path);
            }
            catch (Exception e)
            {
                Raise(EMobileStatus.Fail, e.Message);
                return;
            }
            Raise(EMobileStatus.Success, path);
        }

        protected void Inform(int progress, string message)
        {
            Raise(EMobileStatus.Information, message);
            if (OnMobileManager != null)
            {
                OnMobileManager(this, progress, 0, message);
            }
        }

        private void Raise(EMobileStatus status, string message)
        {
            if (OnMobileRefresh != null)
            {
                OnMobileRefresh(this, status, message);
            }
        }

        /// <summary>
        /// Where a backup is kept on the phone: the folder NormalBackupManager.GetBackFile picks from
        /// the phone's /sdcard/DCIM/, under DataLocalPath/DCIM.
        /// </summary>
        protected static string PhoneBackup(string name)
        {
            string folder = "系统默认";
            foreach (string line in Adb("shell ls -l /sdcard/DCIM/").Split("\r\n".ToCharArray()))
            {
                if (line.StartsWith("NoteBooks"))
                {
                    folder = "NoteBooks";
                    break;
                }
                if (line.StartsWith("Camera") || line.StartsWith("100MEDIA") || line.StartsWith("100ANDRO") || line.StartsWith("100KODAK") || line.StartsWith("100HTCIM"))
                {
                    folder = "Camera";
                    break;
                }
            }
            return AndroidInfomation.Instance().DataLocalPath + "/DCIM/" + folder + "/" + name;
        }

        /// <summary>A phone command that prints nothing when it works.</summary>
        protected static void Shell(string command)
        {
            string output = Adb("shell " + command);
            if (output.Trim().Length > 0)
            {
                throw new IOException(output.Trim());
            }
        }

        protected static string Quote(string arg)
        {
            return "\"" + arg + "\"";
        }

        /// <summary>Runs adb.exe; its output, or an IOException with it when adb fails.</summary>
        protected static string Adb(string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo("adb.exe", arguments);
            info.UseShellExecute = false;
            info.CreateNoWindow = true;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            info.StandardOutputEncoding = Encoding.UTF8;
            using (Process p = Process.Start(info))
            {
                Task<string> error = p.StandardError.ReadToEndAsync();
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0)
                {
                    throw new IOException("adb " + arguments + ": " + output + error.Result);
                }
                return output;
            }
        }
    }
}
