/*
 * Stand-in for the driver installer that the service's driver zip carries (driver\huohucom.exe and
 * driver\huohucom_x86.exe, run by AndroidDeviceManager): "/K /CI /F INFPATH" installs that INF on the
 * emulated bus through the InfWizard stand-in; "/Q" only ends. Exit code 0 on success, 1 on failure.
 */
using System;
using System.IO;

namespace Usb
{
    public static class DriverSetup
    {
        public static int Main(string[] args)
        {
            int f = Array.IndexOf(args, "/F");
            if (f < 0)
            {
                return Array.IndexOf(args, "/Q") >= 0 ? 0 : 1;
            }
            if (f + 1 >= args.Length)
            {
                return 1;
            }
            string inf = args[f + 1];
            return InfWizard.Wdi.InstallSetupPackage(Path.GetFileName(inf), Path.GetDirectoryName(inf)) ? 0 : 1;
        }
    }
}
