using System.Collections.Concurrent;
using System.IO;
using System.Reflection;
using System.Threading;
using AndroidTool.ClientBusiness;
using AndroidTool.Common.Store;
using Xunit;

namespace Tests
{
    /// <summary>
    /// J2: MobileMonitor against the phone stand-in, joined as MainWindow joins it (OnMonitor, OnMobileMode).
    /// </summary>
    public class MonitorTests
    {
        BlockingCollection<EMonitorStatus> statuses = new BlockingCollection<EMonitorStatus>();
        BlockingCollection<MobileMode> modes = new BlockingCollection<MobileMode>();
        BlockingCollection<MobileMode> updates = new BlockingCollection<MobileMode>();

        MobileMonitor Start(string phoneMode)
        {
            Phone.Reset(phoneMode);
            MobileMonitor monitor = new MobileMonitor();
            monitor.OnMonitor += (sender, status, message) => statuses.Add(status);
            monitor.OnMobileMode += (sender, mode) => modes.Add(mode);
            monitor.OnMobileUpdate += (sender, mode) => updates.Add(mode);
            monitor.Start();
            return monitor;
        }

        // Stop ends the monitor's thread; the singleton gets back what the monitor changed
        static void Stop(MobileMonitor monitor)
        {
            monitor.Stop();
            Thread thread = (Thread)typeof(MobileMonitor).GetField("_MonitorThread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(monitor);
            bool ended = thread.Join(30000);
            AndroidInfomation info = AndroidInfomation.Instance();
            info.IsFirst = true;
            info.IsConnect = false;
            info.IsRecovery = false;
            Assert.True(ended);
        }

        static T Next<T>(BlockingCollection<T> items)
        {
            T item;
            Assert.True(items.TryTake(out item, 60000));
            return item;
        }

        [Fact]
        public void ConnectedPhoneIsReportedWithItsInformation()
        {
            MobileMonitor monitor = Start("device");
            try
            {
                Assert.Equal(EMonitorStatus.IsPhone, Next(statuses));
                MobileMode mode = Next(modes);
                Assert.Equal(Phone.Prop("ro.product.model"), mode.Model);
                Assert.Equal(Phone.Prop("ro.build.version.incremental"), mode.RomVersion);
                Assert.Equal(Phone.Prop("ro.build.version.release"), mode.SystemVersion);
                Assert.Equal(Phone.Prop("ro.serialno"), mode.SerialNo);
                Assert.Equal(Phone.Prop("gsm.version.baseband"), mode.BaseHand);
                Assert.Equal(Resource.CPU, mode.CPU);
                Assert.True(AndroidInfomation.Instance().IsConnect);
                // df -m: size and available MB of /data and /sdcard
                MobileMode update = Next(updates);
                string[] data = Phone.Mount("/data"), sdcard = Phone.Mount("/sdcard");
                Assert.Equal(data[1] + " M/" + (int.Parse(data[1]) - int.Parse(data[2])), update.Memory);
                Assert.Equal(sdcard[1] + " M/" + (int.Parse(sdcard[1]) - int.Parse(sdcard[2])), update.SDCard);
            }
            finally
            {
                Stop(monitor);
            }
        }

        [Theory]
        [InlineData("none", EMonitorStatus.NoPhone)]
        [InlineData("unauthorized", EMonitorStatus.Error)]
        [InlineData("recovery", EMonitorStatus.Recovery)]
        public void EachPhoneStateGivesItsStatus(string phoneMode, EMonitorStatus expected)
        {
            MobileMonitor monitor = Start(phoneMode);
            try
            {
                Assert.Equal(expected, Next(statuses));
                // in recovery the model comes from /system/build.prop
                if (expected == EMonitorStatus.Recovery)
                    Assert.Equal(Phone.Prop("ro.product.model"), Next(modes).Model);
            }
            finally
            {
                Stop(monitor);
            }
            Assert.Empty(updates);
        }

        // the monitor's adb calls end after their timeout: the command is stopped, not left running
        [Fact]
        public void TimedOutCommandIsStopped()
        {
            string done = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Assert.Equal("TIMEOUT", AdbManager.Run("sleep 4 && echo done > " + done, 1));
            Thread.Sleep(6000);
            Assert.False(File.Exists(done));
        }
    }
}
