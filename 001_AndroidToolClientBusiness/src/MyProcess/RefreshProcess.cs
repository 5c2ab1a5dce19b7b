using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using AndroidTool.AndroidInterface;
using AndroidTool.Common;

namespace AndroidTool.ClientBusiness.MyProcess
{
    /// <summary>
    /// 刷机处理: the steps every handler runs. Fastboot handlers reboot the phone to its bootloader, wipe
    /// data when asked, flash each file to the partition of its name and reboot; the others push the files
    /// to the SD card and reboot into recovery, which installs them. adb.exe/fastboot.exe come from the
    /// tool folder (SetDllPath) when it holds them, else from PATH. Each step raises STARTPROCESS, a failed
    /// one ENDPROCESS and FAIL, the end REFRESHFINISH.
    /// </summary>
    public class RefreshProcess : MarshalByRefObject, IRefreshProcess
    {
        public const string CHECK = "检查手机连接", BOOTLOADER = "进入刷机模式", PUSH = "上传刷机文件",
            WIPE = "清除数据", FLASH = "刷入刷机文件", REBOOT = "重启手机", RECOVERY = "重启到恢复模式";

        public event MobileManagerEvent OnMobileManager;
        public event MobileRefreshEvent OnMobileRefresh;
        protected string dllPath = string.Empty;
        protected Dictionary<string, string> attributes = new Dictionary<string, string>();
        private readonly bool fastboot;

        protected RefreshProcess(bool fastboot)
        {
            this.fastboot = fastboot;
        }

        public void SetDllPath(string path)
        {
            dllPath = path;
        }

        public void SetAttribute(string name, string value)
        {
            attributes[name] = value;
        }

        /// <summary>
        /// 刷机步骤, ';' separated; wipe only when the refresher asks for it.
        /// </summary>
        public string GetProcess()
        {
            List<string> steps = new List<string>();
            steps.Add(CHECK);
            if (!fastboot)
            {
                steps.Add(PUSH);
                steps.Add(RECOVERY);
                return string.Join(";", steps.ToArray());
            }
            steps.Add(BOOTLOADER);
            string wipe;
            if (attributes.TryGetValue(Utils.GetMessage(997575424), out wipe) && wipe == Utils.GetMessage(997575891))
                steps.Add(WIPE);
            steps.Add(FLASH);
            steps.Add(REBOOT);
            return string.Join(";", steps.ToArray());
        }

        /// <summary>
        /// Flashes, on its own thread, the package at path (its folder followed by the refresher's separator).
        /// </summary>
        public void Start(string path)
        {
            new Thread(delegate () { Run(path); }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// 刷机文件: the file the refresher names directly, else the package folder's files and its update file.
        /// </summary>
        protected virtual List<string> GetFiles(string path)
        {
            List<string> files = new List<string>();
            string direct;
            if (attributes.TryGetValue(Utils.GetMessage(997575527), out direct) && File.Exists(direct))
            {
                files.Add(direct);
                return files;
            }
            string separator = Utils.GetMessage(997577727);
            string folder = path.EndsWith(separator) ? path.Substring(0, path.Length - separator.Length) : path;
            if (Directory.Exists(folder))
                files.AddRange(Directory.GetFiles(folder));
            if (File.Exists(folder + Utils.GetMessage(997577703)))
                files.Add(folder + Utils.GetMessage(997577703));
            return files;
        }

        private void Run(string path)
        {
            string[] steps = GetProcess().Split(';');
            string step = string.Empty;
            try
            {
                List<string> files = GetFiles(path);
                if (files.Count == 0)
                    throw new FileNotFoundException("no ROM file in " + path);
                for (int i = 0; i < steps.Length; i++)
                {
                    step = steps[i];
                    Raise(EMobileStatus.STARTPROCESS, step);
                    if (OnMobileManager != null)
                        OnMobileManager(this, i * 100 / steps.Length, 0, step);
                    RunStep(step, files);
                }
                Raise(EMobileStatus.REFRESHFINISH, string.Empty);
            }
            catch (Exception e)
            {
                Raise(EMobileStatus.ENDPROCESS, step);
                Raise(EMobileStatus.FAIL, e.Message);
            }
        }

        private void RunStep(string step, List<string> files)
        {
            switch (step)
            {
                case CHECK:
                    if (Tool("adb.exe", "get-state").Trim() != "device" && !(fastboot && Tool("fastboot.exe", "devices").Trim().Length > 0))
                        throw new Exception("no phone");
                    break;
                case BOOTLOADER:
                    if (Tool("adb.exe", "get-state").Trim() == "device")//已在刷机模式就不用重启
                        Tool("adb.exe", "reboot bootloader");
                    break;
                case PUSH:
                    foreach (string file in files)
                        Tool("adb.exe", "push \"" + file + "\" /sdcard/" + Path.GetFileName(file));
                    break;
                case WIPE:
                    Tool("fastboot.exe", "erase userdata");
                    break;
                case FLASH:
                    foreach (string file in files)
                        Tool("fastboot.exe", "flash " + Path.GetFileNameWithoutExtension(file) + " \"" + file + "\"");
                    break;
                case REBOOT:
                    Tool("fastboot.exe", "reboot");
                    break;
                case RECOVERY:
                    Tool("adb.exe", "reboot recovery");
                    break;
            }
        }

        /// <summary>
        /// Runs adb.exe or fastboot.exe; a non-zero exit fails the step with the tool's output.
        /// </summary>
        private string Tool(string name, string arguments)
        {
            string local = Path.Combine(dllPath, name);
            Process p = new Process();
            p.StartInfo.FileName = File.Exists(local) ? local : name;
            p.StartInfo.Arguments = arguments;
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.RedirectStandardOutput = true;
            p.StartInfo.RedirectStandardError = true;
            p.StartInfo.CreateNoWindow = true;
            p.Start();
            var error = p.StandardError.ReadToEndAsync();
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            if (p.ExitCode != 0)
                throw new Exception(name + " " + arguments + ": " + output + error.Result);
            return output;
        }

        private void Raise(EMobileStatus status, string message)
        {
            if (OnMobileRefresh != null)
                OnMobileRefresh(this, status, message);
        }
    }

    /// <summary>刷入镜像 from recovery.</summary>
    public class FlashImageProcess : RefreshProcess
    {
        public FlashImageProcess() : base(false) { }
    }

    /// <summary>Motorola Defy: locked bootloader, flashed from recovery.</summary>
    public class DefyProcess : RefreshProcess
    {
        public DefyProcess() : base(false) { }
    }

    public class FastbootProcess : RefreshProcess
    {
        public FastbootProcess() : base(true) { }
    }

    public class X8Process : RefreshProcess
    {
        public X8Process() : base(true) { }
    }

    /// <summary>MT15i: RomPath, when it names a file, is the ROM flashed.</summary>
    public class MT15iProcess : RefreshProcess
    {
        public static string RomPath;

        public MT15iProcess() : base(true) { }

        protected override List<string> GetFiles(string path)
        {
            return File.Exists(RomPath) ? new List<string>(new string[] { RomPath }) : base.GetFiles(path);
        }
    }

    public class HisenseU8 : RefreshProcess
    {
        public HisenseU8() : base(true) { }
    }

    /// <summary>Samsung S5830: no fastboot, flashed from recovery.</summary>
    public class S5830Process : RefreshProcess
    {
        public S5830Process() : base(false) { }
    }

    /// <summary>U9 with the Simcom M518 modem, flashed from recovery.</summary>
    public class U9M518 : RefreshProcess
    {
        public U9M518() : base(false) { }
    }

    public class FastbootWithoutRoot : RefreshProcess
    {
        public FastbootWithoutRoot() : base(true) { }
    }
}
