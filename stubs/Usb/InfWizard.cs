/*
 * Stand-in for InfWizard (WizardClassHelpers, SetupApi, Wdi): the SetupAPI device list and driver
 * install of Windows, over the emulated bus (Usb.Bus). A driver package is an INF naming hardware IDs
 * (USB\VID_xxxx&PID_xxxx); installing it gives every present device it names a driver.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Usb;

namespace InfWizard
{
    public static class WizardClassHelpers
    {
        [Flags]
        public enum DEIFlags
        {
            DICFG_Default = 0,
            DICFG_Present = 2,
            DICFG_AllClasses = 4
        }

        public class DeviceItem
        {
            public string VendorID;
            public string ProductID;
            public string MI = string.Empty;
            public string DriverVersion = string.Empty;
            public string DeviceDescription;
            public bool IsDriverless;
            public bool ineedinstall;

            public string BuildInfHardwareID()
            {
                return @"USB\" + VendorID + "&" + ProductID + (MI.Length > 0 ? "&" + MI : string.Empty);
            }
        }

        public class DeviceEnumeratorInfo
        {
            public DEIFlags Flags;
            public IntPtr Owner;
            public List<DeviceItem> DeviceList = new List<DeviceItem>();

            public DeviceEnumeratorInfo(DEIFlags flags, IntPtr owner)
            {
                Flags = flags;
                Owner = owner;
            }
        }

        public static class DeviceSelectionHelper
        {
            /// <summary>Fills the list with the devices on the bus (all of them are present).</summary>
            public static void EnumerateDevices(DeviceEnumeratorInfo info)
            {
                info.DeviceList.Clear();
                foreach (BusDevice device in Bus.Read())
                {
                    DeviceItem item = new DeviceItem();
                    item.VendorID = "VID_" + device.VID;
                    item.ProductID = "PID_" + device.PID;
                    item.DeviceDescription = device.Description;
                    item.IsDriverless = !device.Installed;
                    if (device.Installed)
                    {
                        item.DriverVersion = "1.0.0.0";
                    }
                    info.DeviceList.Add(item);
                }
            }
        }
    }

    public static class SetupApi
    {
        public enum CR
        {
            SUCCESS = 0,
            FAILURE = 0x13
        }

        public enum CM
        {
            REENUMERATE_NORMAL = 0
        }

        /// <summary>0 (WAIT_OBJECT_0): the emulated bus installs at once, so no install is ever pending.</summary>
        public static int CMP_WaitNoPendingInstallEvents(int timeOut)
        {
            return 0;
        }

        /// <summary>Gives the root device node for a null ID.</summary>
        public static CR CM_Locate_DevNode(ref int devInst, string deviceId, int flags)
        {
            if (deviceId != null)
            {
                return CR.FAILURE;
            }
            devInst = 1;
            return CR.SUCCESS;
        }

        /// <summary>The bus file is read anew on every enumeration, so there is nothing to redo.</summary>
        public static CR CM_Reenumerate_DevNode(int devInst, CM flags)
        {
            return devInst == 1 ? CR.SUCCESS : CR.FAILURE;
        }
    }

    public static class Wdi
    {
        /// <summary>Installs the INF SOURCEDIR\INFNAME: every present device it names gets the driver.
        /// False when the INF is missing or names no USB hardware ID.</summary>
        public static bool InstallSetupPackage(string infName, string sourceDir)
        {
            string inf = Path.Combine(sourceDir, infName);
            if (!File.Exists(inf))
            {
                return false;
            }
            List<string> keys = new List<string>();
            foreach (Match m in Regex.Matches(File.ReadAllText(inf), @"VID_([0-9A-Fa-f]{4})&PID_([0-9A-Fa-f]{4})"))
            {
                keys.Add(m.Groups[1].Value.ToUpper() + "&" + m.Groups[2].Value.ToUpper());
            }
            Bus.Install(keys);
            return keys.Count > 0;
        }

        /// <summary>Asks the device with this hardware ID to take its installed driver; true when it has one.</summary>
        public static bool UpdateDriver(string hardwareId)
        {
            foreach (BusDevice device in Bus.Read())
            {
                if (hardwareId != null && hardwareId.ToUpper().StartsWith(@"USB\VID_" + device.VID + "&PID_" + device.PID))
                {
                    return device.Installed;
                }
            }
            return false;
        }
    }
}
