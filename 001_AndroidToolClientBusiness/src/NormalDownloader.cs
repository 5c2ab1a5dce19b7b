/*
 * Downloads one URI to a file on a background thread, writing first to a .tempdownload file and
 * copying it over the target when the read loop ends. Progress is reported about every 51 reads. A
 * WebException is retried after one second until MaxRetryTime retries have been used; any other
 * error fails at once. Results reach subscribers through OnDownloadComplete, always with a null
 * sender.
 */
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
        /// <summary>
        /// Cleared at the start of every DownloadFile attempt and checked on each read; when set,
        /// completion reports failure with an empty message.
        /// </summary>
        private bool isCanceled;
        private long startPosition;
        /// <summary>
        /// Not reset by Download, so retries accumulate over all downloads made with one instance.
        /// </summary>
        private int retryCount;
        private string filePath;
        private bool isContinue;
        public int MaxRetryTime = 5;

        /// <summary>
        /// Same lock-free compare-and-swap subscription as the progress event below.
        /// </summary>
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
            // Raises the process-wide limit on concurrent HTTP connections before the first
            // attempt.
            ServicePointManager.DefaultConnectionLimit = int.MaxValue;
            this.DownloadFile();
        }

        /// <summary>
        /// Every attempt, including each retry, starts from byte zero: the target and temp files
        /// are deleted first. An earlier file at filePath is therefore gone even if this download
        /// fails.
        /// </summary>
        private void DownloadFile()
        {
            ServicePointManager.DefaultConnectionLimit = int.MaxValue;
            this.isCanceled = false;
            AndroidInfomation info = AndroidInfomation.Instance();
            string currentDir = AndroidInfomation.Instance().CurrentDir;
            long received = 0L;
            string tempPath = this.filePath + ".tempdownload";
            try
            {
                File.Delete(this.filePath);
            }
            catch
            {
            }
            try
            {
                File.Delete(tempPath);
            }
            catch
            {
            }
            FileStream stream = null;
            try
            {
                stream = new FileStream(tempPath, FileMode.Create);
                HttpWebRequest request = (HttpWebRequest) WebRequest.Create(this.downloadUri);
                request.Timeout = 60000;
                request.Proxy = null;
                // 60-second request timeout, no proxy, and 30 seconds allowed per read.
                Stream responseStream = request.GetResponse().GetResponseStream();
                responseStream.ReadTimeout = 30000;
                long contentLength = request.GetResponse().ContentLength;
                byte[] buffer = new byte[2048];
                long read = 0L;
                // The total is the response's ContentLength, because received is still zero here.
                long total = received + contentLength;
                read = responseStream.Read(buffer, 0, 2048);
                received += read;
                int readsSinceReport = 0;
                while (read > 0L)
                {
                    // When the application is closing, the loop stops without raising completion.
                    if (info.IsClose)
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
                    stream.Write(buffer, 0, (int) read);
                    read = responseStream.Read(buffer, 0, 2048);
                    received += read;
                    // Example: 512,000 of 1,024,000 bytes gives 50.
                    decimal percent = received * 100L;
                    percent /= total;
                    int progress = (int) percent;
                    // The counter must pass 50, so a report is sent every 51 reads, about 100 KB
                    // with the 2048-byte buffer.
                    if (readsSinceReport > 50)
                    {
                        readsSinceReport = 0;
                        this.downloadProgressHandler(null, progress, received - this.startPosition, total);
                    }
                    readsSinceReport++;
                }
                stream.Close();
                responseStream.Close();
                // The target is written only after the whole stream has been read, so a partial
                // download never appears at filePath.
                File.Copy(tempPath, this.filePath, true);
                try
                {
                    File.Delete(tempPath);
                }
                catch
                {
                }
                this.downloadCompleteHandler(null, true, string.Empty);
            }
            catch (Exception exception)
            {
                // Only a WebException leads to a retry. Any other exception reports failure with
                // its message.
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
                    Thread.Sleep(1000);
                    if (stream != null)
                    {
                        stream.Close();
                        stream.Dispose();
                    }
                    // The retry is a recursive call on the same thread, so each retry adds a stack
                    // frame.
                    this.DownloadFile();
                }
            }
        }

        public bool Download(Uri uri, string filePath)
        {
            return this.Download(uri, filePath, false);
        }

        /// <summary>
        /// Stores the request, then starts the worker. If the previous thread is still alive, Start
        /// is called on a running thread, which throws ThreadStateException. Otherwise the method
        /// returns true.
        /// </summary>
        public bool Download(Uri uri, string filePath, bool isContinue)
        {
            this.isContinue = isContinue;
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
