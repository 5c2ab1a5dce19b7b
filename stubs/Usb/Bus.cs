/*
 * Stand-in for the machine's USB bus, shared by the LibUsbDotNet, InfWizard and WinApiNet stand-ins.
 * The devices plugged in live in a text file named by USB_BUS (default usb-bus.txt beside the exe),
 * one a line: VID PID DRIVER DESCRIPTION, e.g. "18D1 4EE2 none Nexus 4" (DRIVER is installed or none).
 * Adding or removing a line plugs or pulls that device; installing a driver rewrites its DRIVER.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Usb
{
    public class BusDevice
    {
        public string VID;
        public string PID;
        public bool Installed;
        public string Description;

        public string Key
        {
            get { return VID + "&" + PID; }
        }
    }

    public static class Bus
    {
        public static string FileName
        {
            get { return Environment.GetEnvironmentVariable("USB_BUS") ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "usb-bus.txt"); }
        }

        public static List<BusDevice> Read()
        {
            List<BusDevice> devices = new List<BusDevice>();
            string[] lines;
            try
            {
                lines = File.ReadAllLines(FileName);
            }
            catch (IOException)
            {
                return devices;
            }
            foreach (string line in lines)
            {
                string[] parts = line.Trim().Split(new char[] { ' ', '\t' }, 4, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length < 3 || parts[0].StartsWith("#"))
                {
                    continue;
                }
                BusDevice device = new BusDevice();
                device.VID = parts[0].ToUpper();
                device.PID = parts[1].ToUpper();
                device.Installed = parts[2] == "installed";
                device.Description = parts.Length > 3 ? parts[3] : string.Empty;
                devices.Add(device);
            }
            return devices;
        }

        /// <summary>Marks the devices with these VID&amp;PID keys as having their driver; returns how many.</summary>
        public static int Install(ICollection<string> keys)
        {
            List<BusDevice> devices = Read();
            List<string> lines = new List<string>();
            int count = 0;
            foreach (BusDevice device in devices)
            {
                if (keys.Contains(device.Key))
                {
                    device.Installed = true;
                    count++;
                }
                lines.Add(device.VID + " " + device.PID + " " + (device.Installed ? "installed" : "none") + " " + device.Description);
            }
            if (count > 0)
            {
                // written beside and swapped in, so a notifier never reads a half-written bus
                File.WriteAllLines(FileName + ".new", lines.ToArray());
                File.Replace(FileName + ".new", FileName, null);
            }
            return count;
        }
    }
}
