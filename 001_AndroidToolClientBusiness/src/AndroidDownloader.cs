/*
 * Provides a shared downloader with status and progress events and start and stop control over one
 * background thread. The events are stored in two private delegate fields, and custom accessors
 * combine handlers into them and remove handlers from them. The thread is controlled through a
 * stop flag.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;
using AndroidTool.Common;
using AndroidTool.ClientBusiness.Package;

namespace AndroidTool.ClientBusiness
{
    public class AndroidDownloader
    {
        DownloadStatusEvent downloadStatusEvent = null;
        DownloadProgressEvent downloadProgressEvent = null;
        /// <summary>
        /// Subscribing combines the handler into downloadStatusEvent; removing a handler that was
        /// never added leaves the field unchanged.
        /// </summary>
        public event DownloadStatusEvent OnDownloadStatus
        {
            add
            {
                downloadStatusEvent = (DownloadStatusEvent)Delegate.Combine(downloadStatusEvent, value);
            }
            remove
            {
                downloadStatusEvent = (DownloadStatusEvent)Delegate.Remove(downloadStatusEvent, value);
            }
        }

        public event DownloadProgressEvent OnDownloadProgress
        {
            add
            {
                downloadProgressEvent = (DownloadProgressEvent)Delegate.Combine(downloadProgressEvent, value);
            }
            remove
            {
                downloadProgressEvent = (DownloadProgressEvent)Delegate.Remove(downloadProgressEvent, value);
            }
        }

        /// <summary>
        /// Creates the shared instance on first call and returns that same instance afterwards.
        /// </summary>
        public static AndroidDownloader Instance()
        {
            if (instance == null)
            {
                instance = new AndroidDownloader();
            }
            return instance;
        }
        PackageData CurrentFileData = null;
        List<PackageData> downloadList = new List<PackageData>();
        private static AndroidDownloader instance = null;
        public AndroidDownloader()
        {

        }

        Thread downloadThread = null;
        bool stop = false;
        bool isDownloading = false;
        private static object exlock = new object();
        /// <summary>
        /// A new thread is created only when none exists or the last one has ended, and stop is
        /// cleared before starting.
        /// </summary>
        public bool Start()
        {
            if (downloadThread == null || !downloadThread.IsAlive)
            {
                downloadThread = new Thread(Do);
            }
            stop = false;
            downloadThread.Start();
            return true;
        }
        private void Do()
        {
        }

        /// <summary>
        /// Only sets the flag; nothing here waits for the thread.
        /// </summary>
        public bool Stop()
        {
            stop = true;
            return true;
        }
    }
}
