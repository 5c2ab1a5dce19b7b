using System.Text;

namespace AndroidTool.Common
{
    public class Utils
    {
        /// <summary>
        /// 取得隐藏的字符串. The texts stay hidden: the result is a placeholder made from the id.
        /// </summary>
        public static string GetMessage(int id)
        {
            return "#" + id;
        }

        /// <summary>
        /// 按显示宽度截取字符串: a character above 0xFF counts two, and a cut string ends with suffix.
        /// </summary>
        public static string GetUnicodeSubString(string str, int len, string suffix)
        {
            if (string.IsNullOrEmpty(str))
                return string.Empty;
            StringBuilder sb = new StringBuilder();
            int width = 0;
            foreach (char c in str)
            {
                width += c > 0xFF ? 2 : 1;
                if (width > len)
                    return sb.ToString() + suffix;
                sb.Append(c);
            }
            return str;
        }

        /// <summary>
        /// 格式化描述: the service's line breaks become new lines.
        /// </summary>
        public static string StrFormat(string str)
        {
            if (string.IsNullOrEmpty(str))
                return string.Empty;
            return str.Replace("<br/>", "\r\n").Replace("<br>", "\r\n").Replace("\\n", "\r\n");
        }
    }
}
