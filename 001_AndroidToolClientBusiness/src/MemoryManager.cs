/*
 * Frees memory in the current process on a timer. ClearMemory forces a full garbage collection,
 * waits for finalizers, then on Windows NT asks the OS to trim the working set. The singleton's
 * Start launches a loop that repeats this every ten seconds until Stop sets a flag.
 */
using System;
using System.Threading;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace AndroidTool.ClientBusiness
{
    /// <summary>
    /// 说明：此类是进行内存清理的
    /// </summary>
    public class MemoryManager
    {
        private static MemoryManager instance;
        private Thread thread;
        private bool stopRequested = false;

        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        public static extern int SetProcessWorkingSetSize(IntPtr process, int minSize, int maxSize);

          


        /// <summary>
        /// Passing -1 for both sizes to SetProcessWorkingSetSize asks Windows to trim the process
        /// working set.
        /// </summary>
        public static void ClearMemory()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                SetProcessWorkingSetSize(Process.GetCurrentProcess().Handle, -1, -1);
        }

        

        public MemoryManager()
        {
        }

        public static MemoryManager Instance()
        {
            if (instance == null)
            {
                instance = new MemoryManager();
            }
            return instance;
        }

        /// <summary>
        /// A new thread is created only when none exists or the last one has ended. stopRequested
        /// is cleared before starting.
        /// </summary>
        public Boolean Start()
        {
            if (thread == null || !thread.IsAlive)
                thread = new Thread(MemoryThread);
            stopRequested = false;
            thread.Start();
            return true;
        }

        /// <summary>
        /// Only raises the flag. The loop notices it after its current sleep, up to 10 seconds
        /// later.
        /// </summary>
        public Boolean Stop()
        {
            stopRequested = true;
            return true;
        }

        private void MemoryThread()
        {
            // Waits 5 s before the first pass, then clears memory every 10 s.
            Thread.Sleep(5000);
            while (stopRequested == false)
            {
                MemoryManager.ClearMemory();
                Thread.Sleep(10000);
            }
        }

    }
}
