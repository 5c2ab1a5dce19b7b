using System.IO;
using System.Text;

namespace AndroidTool.Common
{
    public class MD5
    {
        /// <summary>
        /// 文件的MD5, as 32 lower-case hex digits.
        /// </summary>
        public static string MD5Hash(string fileName)
        {
            using (FileStream stream = File.OpenRead(fileName))
            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                StringBuilder sb = new StringBuilder();
                foreach (byte b in md5.ComputeHash(stream))
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }
    }
}
