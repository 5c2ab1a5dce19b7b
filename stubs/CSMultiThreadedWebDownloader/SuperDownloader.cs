/*
 * Stand-in for the CSMultiThreadedWebDownloader library, which no registry serves: SuperDownloader
 * downloads a URL (http/https/file) to a file on its own thread, retrying up to MaxRetryTime times,
 * and reports progress and completion, as AndroidRefresher's handlers expect. The two event-args types
 * are named by handlers that nothing wires; they carry only the members those handlers read.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace CSMultiThreadedWebDownloader
{
    public delegate void DownloadCompleteEvent(object sender, bool completed, string message);
    public delegate void DownloadProgressEvent(object sender, int progress, long received, long total);

    public class SuperDownloader
    {
        public event DownloadCompleteEvent OnDownloadComplete;
        public event DownloadProgressEvent OnDownloadProgress;
        /// <summary>Further attempts after a failed one.</summary>
        public int MaxRetryTime = 3;

        /// <summary>Starts the download of uri into file and returns at once.</summary>
        public void Download(Uri uri, string file)
        {
            new Thread(delegate () { Run(uri, file); }) { IsBackground = true }.Start();
        }

        private void Run(Uri uri, string file)
        {
            string message = string.Empty;
            for (int attempt = 0; attempt <= MaxRetryTime; attempt++)
            {
                try
                {
                    Fetch(uri, file);
                    message = null;
                    break;
                }
                catch (Exception e)
                {
                    message = e.Message;
                }
            }
            if (OnDownloadComplete != null)
                OnDownloadComplete(this, message == null, message ?? string.Empty);
        }

        private void Fetch(Uri uri, string file)
        {
            string dir = Path.GetDirectoryName(Path.GetFullPath(file));
            if (!Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            WebRequest request = WebRequest.Create(uri);
            using (WebResponse response = request.GetResponse())
            using (Stream input = response.GetResponseStream())
            using (FileStream output = new FileStream(file, FileMode.Create, FileAccess.Write))
            {
                long total = response.ContentLength, received = 0;
                byte[] buffer = new byte[65536];
                int read, last = -1;
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    output.Write(buffer, 0, read);
                    received += read;
                    int progress = total > 0 ? (int)(received * 100 / total) : 0;
                    if (progress != last && OnDownloadProgress != null)
                        OnDownloadProgress(this, progress, received, total);
                    last = progress;
                }
                if (total > 0 && received != total)
                    throw new IOException("download ended at " + received + " of " + total + " bytes");
            }
        }
    }

    public class DownloadProgressChangedEventArgs : EventArgs
    {
        public int DownloadSpeed;
        public long ReceivedSize;
        public long TotalSize;
    }

    public class DownloadCompletedEventArgs : EventArgs
    {
        public Exception Error;
    }
}
