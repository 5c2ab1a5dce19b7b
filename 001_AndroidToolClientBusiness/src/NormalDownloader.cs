namespace AndroidTool.ClientBusiness
{
    using AndroidTool.ClientBusiness.Package;
    using System;
    using System.IO;
    using System.Net;
    using System.Runtime.CompilerServices;
    using System.Threading;

    public class NormalDownloader
    {
        private NewDownloadCompleteEvent downloadCompleteHandler;
        private NewDownloadProgressEvent downloadProgressHandler;
        private Thread downloadThread;
        private Uri downloadUri;
        private bool isCanceled;
        private long startPosition;
        private int retryCount;
        private string filePath;
        private bool isContinue;
        public int MaxRetryTime = 5;

        public event NewDownloadCompleteEvent OnDownloadComplete
        {
            add
            {
                NewDownloadCompleteEvent previous;
                NewDownloadCompleteEvent current = this.downloadCompleteHandler;
                do
                {
                    previous = current;
                    NewDownloadCompleteEvent handler = (NewDownloadCompleteEvent) Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange<NewDownloadCompleteEvent>(ref this.downloadCompleteHandler, handler, previous);
                }
                while (current != previous);
            }
            remove
            {
                NewDownloadCompleteEvent previous;
                NewDownloadCompleteEvent current = this.downloadCompleteHandler;
                do
                {
                    previous = current;
                    NewDownloadCompleteEvent handler = (NewDownloadCompleteEvent) Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange<NewDownloadCompleteEvent>(ref this.downloadCompleteHandler, handler, previous);
                }
                while (current != previous);
            }
        }

        public event NewDownloadProgressEvent OnDownloadProgress
        {
            add
            {
                NewDownloadProgressEvent previous;
                NewDownloadProgressEvent current = this.downloadProgressHandler;
                do
                {
                    previous = current;
                    NewDownloadProgressEvent handler = (NewDownloadProgressEvent) Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange<NewDownloadProgressEvent>(ref this.downloadProgressHandler, handler, previous);
                }
                while (current != previous);
            }
            remove
            {
                NewDownloadProgressEvent previous;
                NewDownloadProgressEvent current = this.downloadProgressHandler;
                do
                {
                    previous = current;
                    NewDownloadProgressEvent handler = (NewDownloadProgressEvent) Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange<NewDownloadProgressEvent>(ref this.downloadProgressHandler, handler, previous);
                }
                while (current != previous);
            }
        }

        private void DownloadThreadStart()
        {
            ServicePointManager.DefaultConnectionLimit = 0x7fffffff;
            this.DownloadFile();
        }

        private void DownloadFile()
        {
            ServicePointManager.DefaultConnectionLimit = 0x7fffffff;
            this.isCanceled = false;
            AndroidInfomation instance = AndroidInfomation.Instance();
            string currentDir = AndroidInfomation.Instance().CurrentDir;
            long num = 0L;
            string str = this.filePath + ".tempdownload";
            try
            {
                File.Delete(this.filePath);
            }
            catch
            {
            }
            try
            {
                File.Delete(str);
            }
            catch
            {
            }
            FileStream stream = null;
            try
            {
                stream = new FileStream(str, FileMode.Create);
                HttpWebRequest request = (HttpWebRequest) WebRequest.Create(this.downloadUri);
                request.Timeout = 0xea60;
                request.Proxy = null;
                Stream responseStream = request.GetResponse().GetResponseStream();
                responseStream.ReadTimeout = 0x7530;
                long contentLength = request.GetResponse().ContentLength;
                byte[] buffer = new byte[0x800];
                long num4 = 0L;
                long num5 = num + contentLength;
                num4 = responseStream.Read(buffer, 0, 0x800);
                num += num4;
                int num6 = 0;
                while (num4 > 0L)
                {
                    if (instance.IsClose)
                    {
                        responseStream.Close();
                        stream.Close();
                        stream.Dispose();
                        return;
                    }
                    if (this.isCanceled)
                    {
                        responseStream.Close();
                        stream.Close();
                        stream.Dispose();
                        this.downloadCompleteHandler(null, false, string.Empty);
                        return;
                    }
                    stream.Write(buffer, 0, (int) num4);
                    num4 = responseStream.Read(buffer, 0, 0x800);
                    num += num4;
                    decimal num8 = ((long) num) * 100L;
                    num8 /= num5;
                    int num2 = (int) num8;
                    if (num6 > 50)
                    {
                        num6 = 0;
                        this.downloadProgressHandler(null, num2, num - this.startPosition, num5);
                    }
                    num6++;
                }
                stream.Close();
                responseStream.Close();
                File.Copy(str, this.filePath, true);
                try
                {
                    File.Delete(str);
                }
                catch
                {
                }
                this.downloadCompleteHandler(null, true, string.Empty);
            }
            catch (Exception exception)
            {
                if (!(exception is WebException))
                {
                    if (stream != null)
                    {
                        stream.Close();
                    }
                    this.downloadCompleteHandler(null, false, exception.Message);
                }
                else if (this.retryCount >= this.MaxRetryTime)
                {
                    if (stream != null)
                    {
                        stream.Close();
                        stream.Dispose();
                    }
                    this.downloadCompleteHandler(null, false, exception.Message);
                }
                else
                {
                    this.retryCount++;
                    Thread.Sleep(0x3e8);
                    if (stream != null)
                    {
                        stream.Close();
                        stream.Dispose();
                    }
                    this.DownloadFile();
                }
            }
        }

        public bool Download(Uri uri, string filePath)
        {
            return this.Download(uri, filePath, false);
        }

        public bool Download(Uri uri, string filePath, bool iscontitue)
        {
            this.isContinue = iscontitue;
            this.filePath = filePath;
            this.downloadUri = uri;
            if (this.downloadThread == null || !this.downloadThread.IsAlive)
            {
                this.downloadThread = new Thread(new ThreadStart(this.DownloadThreadStart));
            }
            this.downloadThread.Start();
            return true;
        }
    }
}
