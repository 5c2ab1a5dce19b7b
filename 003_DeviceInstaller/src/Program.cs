/*
 * Passes the INF name and source folder from the command line to InfWizard.Wdi.InstallSetupPackage
 * and writes "success" or "fail" with no newline.
 */
using System;

namespace DeviceInstaller
{
    class Program
    {
        static void Main(string[] args)
        {
            try
            {
                string infName = args[0];
                string sourceDir = args[1];

                bool result = InfWizard.Wdi.InstallSetupPackage(infName, sourceDir);
                if (result)
                    Console.Write("success");
                else
                    Console.Write("fail");
            }
            catch
            {
                // Any exception, including one from having fewer than two arguments, also prints
                // "fail".
                Console.Write("fail");
            }
        }
    }
}
