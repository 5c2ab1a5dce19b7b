/*
 * Stand-in for the ASMX PackageService's GetDevice: the USB driver for a VID/PID, from data/devices.txt,
 * with the download URL of its zip on this server and the zip's MD5.
 */
using System;
using System.IO;
using System.Xml;
using AndroidTool.ClientBusiness.Package;

namespace StubServer
{
    public static class DeviceService
    {
        public static void Register()
        {
            Program.SoapOperations["GetDevice"] = wrapper => GetDevice(Program.Parameter<DeviceRequest>(wrapper, "request"));
        }

        public static DeviceResponse GetDevice(DeviceRequest request)
        {
            DeviceResponse response = new DeviceResponse();
            foreach (string line in File.ReadAllLines(Path.Combine(Program.DataDir, "devices.txt")))
            {
                string[] f = line.Split(new char[] { ' ' }, 6, StringSplitOptions.RemoveEmptyEntries);
                if (f.Length < 6 || f[0].StartsWith("#")
                    || !string.Equals(f[0], request.VID, StringComparison.OrdinalIgnoreCase)
                    || !string.Equals(f[1], request.PID, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                response.IsSuccess = true;
                response.DeviceType = (EDeviceType)Enum.Parse(typeof(EDeviceType), f[2]);
                response.StartFile = f[3];
                response.Url = "http://" + Program.Host + ":" + (Program.Port + 1) + "/files/drivers/" + f[4];
                response.MD5 = Md5(Path.Combine(Program.DataDir, "files", "drivers", f[4]));
                response.MachineName = f[5];
                return response;
            }
            response.ErrorMessage = "unknown device " + request.VID + "&" + request.PID;
            return response;
        }

        private static string Md5(string file)
        {
            using (FileStream stream = File.OpenRead(file))
            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", string.Empty).ToLower();
            }
        }
    }
}
