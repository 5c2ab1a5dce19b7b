/*
 * Plain data holder for one device: a type, a start file, a URL with an MD5 value, several short
 * identifier strings and a fastboot flag. Each property only reads and writes its backing field,
 * with no validation or side effects, and nothing here fills or checks the values.
 */
using AndroidTool.ClientBusiness.Package;

namespace AndroidTool.ClientBusiness
{
    public class AndroidDevice
    {
        /// <summary>
        /// MachineName and ImageUrl are public fields, while the other values go through
        /// properties.
        /// </summary>
        public string MachineName;
        public string ImageUrl;

        /// <summary>
        /// Holds the enum's default value until DeviceType is set.
        /// </summary>
        private EDeviceType deviceType;
        private string startFile;
        private string url;
        private string md5;
        private string vid;
        private string pid;
        private string prev;
        private string mi;
        private string shortName;
        private bool isFastboot;

        public EDeviceType DeviceType
        {
            get { return deviceType; }
            set { deviceType = value; }
        }

        public string StartFile
        {
            get { return startFile; }
            set { startFile = value; }
        }

        public string Url
        {
            get { return url; }
            set { url = value; }
        }

        /// <summary>
        /// Stored exactly as given; nothing in this class compares it with the content behind Url.
        /// </summary>
        public string MD5
        {
            get { return md5; }
            set { md5 = value; }
        }

        public string VID
        {
            get { return vid; }
            set { vid = value; }
        }

        public string PID
        {
            get { return pid; }
            set { pid = value; }
        }

        public string PREV
        {
            get { return prev; }
            set { prev = value; }
        }

        public string MI
        {
            get { return mi; }
            set { mi = value; }
        }

        public string ShortName
        {
            get { return shortName; }
            set { shortName = value; }
        }

        /// <summary>
        /// False until set, since the backing bool starts at its default.
        /// </summary>
        public bool IsFastboot
        {
            get { return isFastboot; }
            set { isFastboot = value; }
        }
    }
}
