/*
 * Stand-in for LibUsbDotNet's device notifier (LibUsbDotNet.DeviceNotify): instead of Windows'
 * WM_DEVICECHANGE it watches the emulated bus (Usb.Bus) and raises OnDeviceNotify for each device
 * plugged (DeviceArrival) or pulled (DeviceRemoveComplete) since it was opened.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Usb;

namespace LibUsbDotNet.DeviceNotify
{
    public enum DeviceType
    {
        Volume = 2,
        Port = 3,
        DeviceInterface = 5
    }

    public enum EventType
    {
        DeviceArrival = 0x8000,
        DeviceRemoveComplete = 0x8004
    }

    public interface IDeviceNotifier
    {
        event EventHandler<DeviceNotifyEventArgs> OnDeviceNotify;
    }

    public class UsbDeviceNotifyInfo
    {
        public int IdVendor;
        public int IdProduct;
        public string Name;
    }

    public class DeviceNotifyEventArgs : EventArgs
    {
        public DeviceType DeviceType;
        public EventType EventType;
        public UsbDeviceNotifyInfo Device;
    }

    public static class DeviceNotifier
    {
        public static IDeviceNotifier OpenDeviceNotifier()
        {
            return new BusNotifier();
        }

        private class BusNotifier : IDeviceNotifier
        {
            public event EventHandler<DeviceNotifyEventArgs> OnDeviceNotify;
            private Dictionary<string, BusDevice> present = Devices();

            public BusNotifier()
            {
                Thread thread = new Thread(Watch);
                thread.IsBackground = true;
                thread.Start();
            }

            private static Dictionary<string, BusDevice> Devices()
            {
                Dictionary<string, BusDevice> devices = new Dictionary<string, BusDevice>();
                foreach (BusDevice device in Bus.Read())
                {
                    devices[device.Key] = device;
                }
                return devices;
            }

            private void Watch()
            {
                while (true)
                {
                    Thread.Sleep(200);
                    Dictionary<string, BusDevice> now = Devices();
                    foreach (BusDevice device in present.Values)
                    {
                        if (!now.ContainsKey(device.Key))
                        {
                            Raise(EventType.DeviceRemoveComplete, device);
                        }
                    }
                    foreach (BusDevice device in now.Values)
                    {
                        if (!present.ContainsKey(device.Key))
                        {
                            Raise(EventType.DeviceArrival, device);
                        }
                    }
                    present = now;
                }
            }

            private void Raise(EventType type, BusDevice device)
            {
                DeviceNotifyEventArgs e = new DeviceNotifyEventArgs();
                e.DeviceType = DeviceType.DeviceInterface;
                e.EventType = type;
                e.Device = new UsbDeviceNotifyInfo();
                e.Device.IdVendor = Convert.ToInt32(device.VID, 16);
                e.Device.IdProduct = Convert.ToInt32(device.PID, 16);
                e.Device.Name = device.Description;
                try
                {
                    if (OnDeviceNotify != null)
                    {
                        OnDeviceNotify(this, e);
                    }
                }
                catch (Exception err)
                {
                    // Windows would deliver the notice on the window's thread; here a handler's fault
                    // is written out and the watch goes on.
                    Console.Error.WriteLine(err);
                }
            }
        }
    }
}
