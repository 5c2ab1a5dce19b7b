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
		private Thread downloadThread = null;

		private QQStatusEvent qqStatusEvent;

		private QQDownloadEvent qqDownloadEvent;
		private string currentDir = string.Empty;

		private string qqDirectory = string.Empty;

		private string setupFilePath = string.Empty;

		private string fileMd5 = string.Empty;

		private WebClient webClient = new WebClient();

		private DateTime downloadStartTime;

		private static QQManager instance;
		public event QQStatusEvent OnQQStatus
		{
			add
			{
				QQStatusEvent qQStatusEvent = qqStatusEvent;
				QQStatusEvent qQStatusEvent2;
				do
				{
					qQStatusEvent2 = qQStatusEvent;
					QQStatusEvent value2 = (QQStatusEvent)Delegate.Combine(qQStatusEvent2, value);
					qQStatusEvent = Interlocked.CompareExchange<QQStatusEvent>(ref qqStatusEvent, value2, qQStatusEvent2);
				}
				while (qQStatusEvent != qQStatusEvent2);
			}
			remove
			{
				QQStatusEvent qQStatusEvent = qqStatusEvent;
				QQStatusEvent qQStatusEvent2;
				do
				{
					qQStatusEvent2 = qQStatusEvent;
					QQStatusEvent value2 = (QQStatusEvent)Delegate.Remove(qQStatusEvent2, value);
					qQStatusEvent = Interlocked.CompareExchange<QQStatusEvent>(ref qqStatusEvent, value2, qQStatusEvent2);
				}
				while (qQStatusEvent != qQStatusEvent2);
			}
		}
		public event QQDownloadEvent OnQQDownload
		{
			add
			{
				QQDownloadEvent qQDownloadEvent = qqDownloadEvent;
				QQDownloadEvent qQDownloadEvent2;
				do
				{
					qQDownloadEvent2 = qQDownloadEvent;
					QQDownloadEvent value2 = (QQDownloadEvent)Delegate.Combine(qQDownloadEvent2, value);
					qQDownloadEvent = Interlocked.CompareExchange<QQDownloadEvent>(ref qqDownloadEvent, value2, qQDownloadEvent2);
				}
				while (qQDownloadEvent != qQDownloadEvent2);
			}
			remove
			{
				QQDownloadEvent qQDownloadEvent = qqDownloadEvent;
				QQDownloadEvent qQDownloadEvent2;
				do
				{
					qQDownloadEvent2 = qQDownloadEvent;
					QQDownloadEvent value2 = (QQDownloadEvent)Delegate.Remove(qQDownloadEvent2, value);
					qQDownloadEvent = Interlocked.CompareExchange<QQDownloadEvent>(ref qqDownloadEvent, value2, qQDownloadEvent2);
				}
				while (qQDownloadEvent != qQDownloadEvent2);
			}
		}
		public QQManager()
		{
			currentDir = AndroidInfomation.Instance().CurrentDir;
			qqDirectory = currentDir + "qq";
			setupFilePath = qqDirectory + "\\qq.exe";
		}

		public static QQManager Instance()
		{
			if (instance == null)
			{
				instance = new QQManager();
			}
			return instance;
		}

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
			QQStatusEvent obj = qqStatusEvent;
			if (obj != null)
			{
				obj(this, EQQStatus.BEGIN, string.Empty);
			}
			try
			{
				downloadThread = new Thread(DownloadQQ);
				downloadThread.Start();
			}
			catch
			{
				QQStatusEvent obj2 = qqStatusEvent;
				if (obj2 != null)
				{
					obj2(this, EQQStatus.FAIL, string.Empty);
				}
			}
		}

		private void DownloadQQ()
		{
			try
			{
				ServicePointManager.DefaultConnectionLimit = int.MaxValue;
				QQStatusEvent qQStatusEvent = qqStatusEvent;
				if (qQStatusEvent != null)
				{
					qQStatusEvent(this, EQQStatus.INFOMATION, "搜索共享QQ下载地址......");
				}
				PackageService packageService = new PackageService();
				GetDownloadInformationistRespones getDownloadInformationistRespones = packageService.GetDownloadInformationList(1);
				string text = string.Empty;
				if (getDownloadInformationistRespones.DownloadList.Length > 0)
				{
					DownloadInforData[] downloadList = getDownloadInformationistRespones.DownloadList;
					foreach (DownloadInforData downloadInforData in downloadList)
					{
						text = downloadInforData.DownloadUrl;
						fileMd5 = downloadInforData.Md5;
					}
				}
				if (!Directory.Exists(qqDirectory))
				{
					Directory.CreateDirectory(qqDirectory);
				}
				if (File.Exists(setupFilePath))
				{
					File.Delete(setupFilePath);
				}
				Uri address = new Uri(text);
				QQStatusEvent obj = qqStatusEvent;
				if (obj != null)
				{
					obj(this, EQQStatus.STARTDOWNLOAD, string.Empty);
				}
				downloadStartTime = DateTime.Now;
				webClient.DownloadProgressChanged -= OnDownloadProgressChanged;
				webClient.DownloadFileCompleted -= OnDownloadFileCompleted;
				webClient.DownloadProgressChanged += OnDownloadProgressChanged;
				webClient.DownloadFileCompleted += OnDownloadFileCompleted;
				webClient.DownloadFileAsync(address, setupFilePath);
			}
			catch
			{
				QQStatusEvent obj2 = qqStatusEvent;
				if (obj2 != null)
				{
					obj2(this, EQQStatus.FAIL, "连接服务器异常！");
				}
			}
		}

		private void OnDownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
		{
			DateTime now = DateTime.Now;
			double num = (int)now.Subtract(downloadStartTime).TotalMilliseconds;
			int num2 = 0;
			if (num > 0.0)
			{
				num2 = (int)(e.BytesReceived / 1024L / num * 1000.0);
			}
			QQDownloadEvent obj = qqDownloadEvent;
			if (obj != null)
			{
				obj(this, e.ProgressPercentage, num2, "正在下载......");
			}
		}

		private void OnDownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
		{
			QQStatusEvent obj = qqStatusEvent;
			if (obj != null)
			{
				obj(this, EQQStatus.ENDDOWNLOAD, string.Empty);
			}
			if (e.Error != null)
			{
				QQStatusEvent obj2 = qqStatusEvent;
				if (obj2 != null)
				{
					obj2(this, EQQStatus.FAIL, "与服务器连接关闭，下载失败!");
				}
				return;
			}
			string text = AndroidTool.Common.MD5.MD5Hash(setupFilePath);
			if (text.ToLower() != fileMd5)
			{
				QQStatusEvent obj3 = qqStatusEvent;
				if (obj3 != null)
				{
					obj3(this, EQQStatus.FAIL, "校验文件错误，下载失败!");
				}
				return;
			}
			QQStatusEvent obj4 = qqStatusEvent;
			if (obj4 != null)
			{
				obj4(this, EQQStatus.INFOMATION, "正在安装QQ......");
			}
			Process process = new Process();
			process.StartInfo.FileName = setupFilePath;
			process.StartInfo.Arguments = "/VERYSILENT /NORESTART";
			process.StartInfo.CreateNoWindow = true;
			if (AndroidInfomation.Instance().IsWin7)
			{
				process.StartInfo.Verb = "runas";
			}
			string currentDir = AndroidInfomation.Instance().CurrentDir;
			process.StartInfo.WorkingDirectory = currentDir;
			process.Start();
			process.WaitForExit(120000);
			process.Close();
			Thread.Sleep(2000);
			string text2 = GetQQInstallPath();
			if (!string.IsNullOrEmpty(text2))
			{
				QQStatusEvent obj5 = qqStatusEvent;
				if (obj5 != null)
				{
					obj5(this, EQQStatus.SUCCESS, string.Empty);
				}
				StartQQ(text2);
			}
			else
			{
				QQStatusEvent obj6 = qqStatusEvent;
				if (obj6 != null)
				{
					obj6(this, EQQStatus.FAIL, "安装QQ失败！");
				}
			}
		}

		public static string GetQQInstallPath()
		{
			string text = string.Empty;
			RegistryKey registryKey = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\QQ2012", writable: false);
			if (registryKey != null)
			{
				try
				{
					text = registryKey.GetValue("InstallLocation").ToString();
				}
				catch
				{
					text = string.Empty;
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
						text = registryKey.GetValue("InstallLocation").ToString();
					}
					catch
					{
						text = string.Empty;
					}
					registryKey.Close();
				}
			}
			return text;
		}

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
