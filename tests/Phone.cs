using System;
using System.IO;

namespace Tests
{
    /// <summary>
    /// The phone stand-in's state (stubs/Phone/phone.sh) in the folder PHONE_DIR that tests/run.sh makes.
    /// </summary>
    public static class Phone
    {
        public static string Dir
        {
            get { return Environment.GetEnvironmentVariable("PHONE_DIR"); }
        }

        /// <summary>Puts the stand-in's default phone back, in the given mode (none, device, unauthorized, recovery, fastboot).</summary>
        public static void Reset(string mode)
        {
            string source = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(source, "stubs/Phone/phone")))
                source = Path.GetDirectoryName(source.TrimEnd('/'));
            Directory.Delete(Dir, true);
            Copy(Path.Combine(source, "stubs/Phone/phone"), Dir);
            File.WriteAllText(Path.Combine(Dir, "mode"), mode + "\n");
        }

        static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string f in Directory.GetFiles(from))
                File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
            foreach (string d in Directory.GetDirectories(from))
                Copy(d, Path.Combine(to, Path.GetFileName(d)));
        }

        /// <summary>A getprop value of the phone.</summary>
        public static string Prop(string key)
        {
            foreach (string line in File.ReadAllLines(Path.Combine(Dir, "props")))
                if (line.StartsWith(key + "="))
                    return line.Substring(key.Length + 1);
            return null;
        }

        /// <summary>The line of the mounts file for that mount point: device, size MB, used MB, mount point.</summary>
        public static string[] Mount(string mountPoint)
        {
            foreach (string line in File.ReadAllLines(Path.Combine(Dir, "mounts")))
                if (line.EndsWith(" " + mountPoint))
                    return line.Split(' ');
            return null;
        }
    }
}
