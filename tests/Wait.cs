using System;
using System.Diagnostics;
using System.Threading;

namespace Tests
{
    public static class Wait
    {
        /// <summary>Polls condition every 100 ms; false when it is still unmet after that many seconds.</summary>
        public static bool For(Func<bool> condition, int seconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.Elapsed.TotalSeconds > seconds)
                    return false;
                Thread.Sleep(100);
            }
            return true;
        }
    }
}
