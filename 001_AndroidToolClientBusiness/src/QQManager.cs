/*
 * Downloads, checks, installs and launches the QQ client in the background, reporting through two
 * events. Start raises BEGIN and runs DownloadQQ on a new thread, which asks the package service
 * for a download list, takes the URL and MD5 of its last entry, clears any old qq.exe and starts
 * an asynchronous WebClient download. Progress callbacks raise OnQQDownload with a percentage and
 * a KB/s speed. The completion callback checks for errors and compares hashes, runs the installer
 * silently, then reads the install location from the registry and launches it.
 */
using System;
using System.Net;
using System.Threading;
using Microsoft.Win32;
using System.Diagnostics;
using System.ComponentModel;
using System.IO;

using AndroidTool.Common;
using AndroidTool.ClientBusiness.Package;

namespace AndroidTool.ClientBusiness
{
	public class QQManager
	{
		/// <summary>
		/// Runs DownloadQQ; stays null until Start is called, and Cancel aborts it.
		/// </summary>
		private Thread downloadThread = null;

		private QQStatusEvent qqStatusEvent;

		private QQDownloadEvent qqDownloadEvent;
		private string currentDir = string.Empty;

		private string qqDirectory = string.Empty;

		private string setupFilePath = string.Empty;

		/// <summary>
		/// Expected hash taken from the download list and compared in OnDownloadFileCompleted.
		/// </summary>
		private string fileMd5 = string.Empty;

		/// <summary>
		/// One WebClient serves every download; Cancel disposes it.
		/// </summary>
		private WebClient webClient = new WebClient();

		/// <summary>
		/// Set just before the download starts so the progress handler can compute an average
		/// speed.
		/// </summary>
		private DateTime downloadStartTime;

		private static QQManager instance;
		/// <summary>
		/// Add and remove swap the delegate with a compare-exchange loop that retries whenever
		/// another thread changed the field in between, so concurrent subscribers are not lost.
		/// </summary>
		public event QQStatusEvent OnQQStatus
		{
			add
			{
				QQStatusEvent current = qqStatusEvent;
				QQStatusEvent previous;
				do
				{
					previous = current;
					QQStatusEvent combined = (QQStatusEvent)Delegate.Combine(previous, value);
					current = Interlocked.CompareExchange<QQStatusEvent>(ref qqStatusEvent, combined, previous);
				}
				while (current != previous);
			}
			remove
			{
				QQStatusEvent current = qqStatusEvent;
				QQStatusEvent previous;
				do
				{
					previous = current;
					QQStatusEvent remaining = (QQStatusEvent)Delegate.Remove(previous, value);
					current = Interlocked.CompareExchange<QQStatusEvent>(ref qqStatusEvent, remaining, previous);
				}
				while (current != previous);
			}
		}
		public event QQDownloadEvent OnQQDownload
		{
			add
			{
				QQDownloadEvent current = qqDownloadEvent;
				QQDownloadEvent previous;
				do
				{
					previous = current;
					QQDownloadEvent combined = (QQDownloadEvent)Delegate.Combine(previous, value);
					current = Interlocked.CompareExchange<QQDownloadEvent>(ref qqDownloadEvent, combined, previous);
				}
				while (current != previous);
			}
			remove
			{
				QQDownloadEvent current = qqDownloadEvent;
				QQDownloadEvent previous;
				do
				{
					previous = current;
					QQDownloadEvent remaining = (QQDownloadEvent)Delegate.Remove(previous, value);
					current = Interlocked.CompareExchange<QQDownloadEvent>(ref qqDownloadEvent, remaining, previous);
				}
				while (current != previous);
			}
		}
		/// <summary>
		/// No separator is added after CurrentDir, so with "C:\App\" the installer path becomes
		/// "C:\App\qq\qq.exe"; CurrentDir must end with a separator for the folder to land inside
		/// it.
		/// </summary>
		public QQManager()
		{
			currentDir = AndroidInfomation.Instance().CurrentDir;
			qqDirectory = currentDir + "qq";
			setupFilePath = qqDirectory + "\\qq.exe";
		}

		/// <summary>
		/// Creates the shared instance on the first call and returns that same object afterwards.
		/// </summary>
		public static QQManager Instance()
		{
			if (instance == null)
			{
				instance = new QQManager();
			}
			return instance;
		}

		/// <summary>
		/// Aborts the worker thread, then cancels and disposes the WebClient; any exception is
		/// swallowed.
		/// </summary>
		public void Cancel()
		{
			try
			{
				downloadThread.Abort();
				webClient.CancelAsync();
				webClient.Dispose();
			}
			catch
			{
			}
		}

		public void Start()
		{
			// BEGIN is raised on the caller's thread before the worker exists; FAIL follows only
			// if the thread cannot be created or started.
			qqStatusEvent?.Invoke(this, EQQStatus.BEGIN, string.Empty);
			try
			{
				downloadThread = new Thread(DownloadQQ);
				downloadThread.Start();
			}
			catch
			{
				qqStatusEvent?.Invoke(this, EQQStatus.FAIL, string.Empty);
			}
		}

		private void DownloadQQ()
		{
			try
			{
				// Removes the per-host connection cap for every HTTP request in the process.
				ServicePointManager.DefaultConnectionLimit = int.MaxValue;
				qqStatusEvent?.Invoke(this, EQQStatus.INFOMATION, "搜索共享QQ下载地址......");
				PackageService packageService = new PackageService();
				GetDownloadInformationistRespones response = packageService.GetDownloadInformationList(1);
				string downloadUrl = string.Empty;
				// Each entry overwrites the URL and hash, so the last entry wins; with an empty
				// list the URL stays empty, new Uri throws and the catch raises FAIL.
				if (response.DownloadList.Length > 0)
				{
					foreach (DownloadInforData download in response.DownloadList)
					{
						downloadUrl = download.DownloadUrl;
						fileMd5 = download.Md5;
					}
				}
				if (!Directory.Exists(qqDirectory))
				{
					Directory.CreateDirectory(qqDirectory);
				}
				// Deletes any earlier installer so the download writes a fresh file.
				if (File.Exists(setupFilePath))
				{
					File.Delete(setupFilePath);
				}
				Uri address = new Uri(downloadUrl);
				qqStatusEvent?.Invoke(this, EQQStatus.STARTDOWNLOAD, string.Empty);
				downloadStartTime = DateTime.Now;
				// Removing the handlers before adding them keeps them from being attached twice
				// when DownloadQQ runs again on the same WebClient.
				webClient.DownloadProgressChanged -= OnDownloadProgressChanged;
				webClient.DownloadFileCompleted -= OnDownloadFileCompleted;
				webClient.DownloadProgressChanged += OnDownloadProgressChanged;
				webClient.DownloadFileCompleted += OnDownloadFileCompleted;
				// Returns at once; the worker thread ends here and the outcome arrives through the
				// two callbacks.
				webClient.DownloadFileAsync(address, setupFilePath);
			}
			catch
			{
				qqStatusEvent?.Invoke(this, EQQStatus.FAIL, "连接服务器异常！");
			}
		}

		private void OnDownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
		{
			DateTime now = DateTime.Now;
			// Elapsed time is truncated to whole milliseconds. Example: 512000 bytes after 2000 ms
			// gives 512000 / 1024 = 500 KB, then 500 / 2000 * 1000 = 250 KB/s.
			double elapsedMs = (int)now.Subtract(downloadStartTime).TotalMilliseconds;
			int speed = 0;
			if (elapsedMs > 0.0)
			{
				speed = (int)(e.BytesReceived / 1024L / elapsedMs * 1000.0);
			}
			qqDownloadEvent?.Invoke(this, e.ProgressPercentage, speed, "正在下载......");
		}

		private void OnDownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
		{
			// ENDDOWNLOAD is raised before the outcome is checked, so it is also sent when the
			// download failed.
			qqStatusEvent?.Invoke(this, EQQStatus.ENDDOWNLOAD, string.Empty);
			if (e.Error != null)
			{
				qqStatusEvent?.Invoke(this, EQQStatus.FAIL, "与服务器连接关闭，下载失败!");
				return;
			}
			string setupMd5 = AndroidTool.Common.MD5.MD5Hash(setupFilePath);
			// Only the computed hash is lowercased, so the hash from the service must already be
			// lowercase to match.
			if (setupMd5.ToLower() != fileMd5)
			{
				qqStatusEvent?.Invoke(this, EQQStatus.FAIL, "校验文件错误，下载失败!");
				return;
			}
			qqStatusEvent?.Invoke(this, EQQStatus.INFOMATION, "正在安装QQ......");
			Process process = new Process();
			process.StartInfo.FileName = setupFilePath;
			// Runs the installer with silent, no-restart switches; on Windows 7 the "runas" verb
			// requests elevation.
			process.StartInfo.Arguments = "/VERYSILENT /NORESTART";
			process.StartInfo.CreateNoWindow = true;
			if (AndroidInfomation.Instance().IsWin7)
			{
				process.StartInfo.Verb = "runas";
			}
			string currentDir = AndroidInfomation.Instance().CurrentDir;
			process.StartInfo.WorkingDirectory = currentDir;
			process.Start();
			// Waits at most 120000 ms (two minutes) and then continues whether or not the
			// installer has finished.
			process.WaitForExit(120000);
			process.Close();
			Thread.Sleep(2000);
			// Installation counts as successful only when the registry yields a non-empty install
			// location, which is then passed to StartQQ.
			string installPath = GetQQInstallPath();
			if (!string.IsNullOrEmpty(installPath))
			{
				qqStatusEvent?.Invoke(this, EQQStatus.SUCCESS, string.Empty);
				StartQQ(installPath);
			}
			else
			{
				qqStatusEvent?.Invoke(this, EQQStatus.FAIL, "安装QQ失败！");
			}
		}

		/// <summary>
		/// Reads InstallLocation from the QQ2012 uninstall key under HKLM and tries the Wow6432Node
		/// view only when the first key is missing. A missing value makes ToString throw on null,
		/// and the catch turns that into an empty string.
		/// </summary>
		public static string GetQQInstallPath()
		{
			string installPath = string.Empty;
			RegistryKey registryKey = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\QQ2012", writable: false);
			if (registryKey != null)
			{
				try
				{
					installPath = registryKey.GetValue("InstallLocation").ToString();
				}
				catch
				{
					installPath = string.Empty;
				}
				registryKey.Close();
			}
			else
			{
				registryKey = Registry.LocalMachine.OpenSubKey("Software\\Wow6432Node\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\QQ2012", writable: false);
				if (registryKey != null)
				{
					try
					{
						installPath = registryKey.GetValue("InstallLocation").ToString();
					}
					catch
					{
						installPath = string.Empty;
					}
					registryKey.Close();
				}
			}
			return installPath;
		}

		/// <summary>
		/// Starts the given path through the shell and releases the Process object without waiting
		/// for it.
		/// </summary>
		public static void StartQQ(string filename)
		{
			Process process = new Process();
			process.StartInfo.FileName = filename;
			process.StartInfo.Arguments = string.Empty;
			process.StartInfo.UseShellExecute = true;
			process.StartInfo.CreateNoWindow = false;
			process.Start();
			process.Close();
		}
	}
}
