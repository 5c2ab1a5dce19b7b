/*
 * Watches USB plug and unplug events through LibUsbDotNet and passes them on to OnDeviceNotify
 * subscribers. Start opens the platform notifier and hooks the handler, and only device-interface
 * events get through. On arrival, the VID and PID are sent as hex strings to PackageService to
 * look up a machine name. Subscribers are then told Come with that name, or with an empty name if
 * the lookup fails. On removal, subscribers are told DeviceRemoveComplete with an empty name. A
 * shared instance and a settable current AndroidDevice are held alongside.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using LibUsbDotNet;
using LibUsbDotNet.DeviceNotify;
using AndroidTool.ClientBusiness.Package;

namespace AndroidTool.ClientBusiness
{
    public class DeviceNotifyManager
    {
        private IDeviceNotifier notifier;
        private AndroidDevice device;
        private DeviceNotifyEvent eventNotify;
        private DeviceFoundEvent eventFound;
        /// <summary>
        /// Created on the first call to Instance() and returned on each later call.
        /// </summary>
        private static DeviceNotifyManager instance;

        public DeviceNotifyManager()
        {
        }

        public event DeviceNotifyEvent OnDeviceNotify
        {
            add
            {
                // The subscription is added without a lock. It reads the current delegate list,
                // builds the combined list, and CompareExchange stores it only if the field still
                // holds what was read; otherwise it retries with the newer value, so concurrent
                // add or remove calls lose no handler.
                DeviceNotifyEvent current = eventNotify;
                DeviceNotifyEvent expected;
                do
                {
                    expected = current;
                    DeviceNotifyEvent updated = (DeviceNotifyEvent)Delegate.Combine(expected, value);
                    current = Interlocked.CompareExchange(ref eventNotify, updated, expected);
                }
                while (current != expected);
            }
            remove
            {
                DeviceNotifyEvent current = eventNotify;
                DeviceNotifyEvent expected;
                do
                {
                    expected = current;
                    // Removing a handler that is not subscribed leaves the list as it is, so the
                    // swap still succeeds.
                    DeviceNotifyEvent updated = (DeviceNotifyEvent)Delegate.Remove(expected, value);
                    current = Interlocked.CompareExchange(ref eventNotify, updated, expected);
                }
                while (current != expected);
            }
        }

        public event DeviceFoundEvent OnDeviceFound
        {
            add
            {
                // This uses the same retry-until-unchanged pattern as OnDeviceNotify, on
                // eventFound.
                DeviceFoundEvent current = eventFound;
                DeviceFoundEvent expected;
                do
                {
                    expected = current;
                    DeviceFoundEvent updated = (DeviceFoundEvent)Delegate.Combine(expected, value);
                    current = Interlocked.CompareExchange(ref eventFound, updated, expected);
                }
                while (current != expected);
            }
            remove
            {
                DeviceFoundEvent current = eventFound;
                DeviceFoundEvent expected;
                do
                {
                    expected = current;
                    DeviceFoundEvent updated = (DeviceFoundEvent)Delegate.Remove(expected, value);
                    current = Interlocked.CompareExchange(ref eventFound, updated, expected);
                }
                while (current != expected);
            }
        }

        public static DeviceNotifyManager Instance()
        {
            if (instance == null)
            {
                instance = new DeviceNotifyManager();
            }

            return instance;
        }

        public void setDevice(AndroidDevice device)
        {
            this.device = device;
        }

        public AndroidDevice getDevice()
        {
            return device;
        }

        /// <summary>
        /// 开启设备插拔检测
        /// </summary>
        public void Start()
        {
            // No events are delivered until Start has run.
            notifier = DeviceNotifier.OpenDeviceNotifier();

            notifier.OnDeviceNotify += new EventHandler<DeviceNotifyEventArgs>(notifier_OnDeviceNotify);
        }

        void notifier_OnDeviceNotify(object sender, DeviceNotifyEventArgs e)
        {
            // Events for any other device type are ignored, and so are event types other than
            // arrival and remove-complete.
            if (e.DeviceType != DeviceType.DeviceInterface)
            {
                return;
            }

            if (e.EventType == EventType.DeviceArrival)
            {
                DoInsert(e.Device.IdProduct, e.Device.IdVendor);
            }
            else if (e.EventType == EventType.DeviceRemoveComplete)
            {
                DoRemove(e.Device.IdProduct, e.Device.IdVendor);
            }
        }

        /// <summary>
        /// 设备插入: Come, with the machine name that the service gives for its VID/PID
        /// </summary>
        private void DoInsert(int idProduct, int idVendor)
        {
            string machineName = string.Empty;
            try
            {
                DeviceRequest request = new DeviceRequest();
                // "X4" pads to four uppercase hex digits, so vendor id 6353 becomes "18D1".
                request.VID = idVendor.ToString("X4");
                request.PID = idProduct.ToString("X4");
                DeviceResponse response = new PackageService().GetDevice(request);
                if (response.IsSuccess)
                {
                    // If the response is not successful, machineName stays empty.
                    machineName = response.MachineName;
                }
            }
            catch
            {
            }
            // Subscribers still hear of the arrival when the lookup threw, because the catch above
            // swallows the error.
            if (eventNotify != null)
            {
                eventNotify(this, EDeviceComeType.Come, machineName);
            }
        }

        /// <summary>
        /// 设备移除
        /// </summary>
        private void DoRemove(int idProduct, int idVendor)
        {
            if (eventNotify != null)
            {
                // Removal makes no service call, and subscribers always get an empty machine name.
                eventNotify(this, EDeviceComeType.DeviceRemoveComplete, string.Empty);
            }
        }
    }
}
