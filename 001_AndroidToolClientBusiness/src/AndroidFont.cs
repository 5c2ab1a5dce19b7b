/*
 * A mutable record of five values: a numeric ID, a name, two URL strings and an MD5 string. Each
 * is a plain get/set property over its own backing field, with no checks and no defaults beyond
 * null and zero.
 */
namespace AndroidTool.ClientBusiness
{
    public class AndroidFont
    {

        /// <summary>
        /// The constructor does nothing, so FontID starts at 0 and every string starts null until a
        /// setter runs.
        /// </summary>
        public AndroidFont()
        {

        }
        long _FontID;
        string _FontName;
        string _DownloadUrl;
        string _ImageUrl;
        string _MD5;
        public long FontID
        {
            get { return _FontID; }
            set { _FontID = value; }
        }

        public string FontName
        {
            get { return _FontName; }
            set { _FontName = value; }
        }
        public string DownloadUrl
        {
            get { return _DownloadUrl; }
            set { _DownloadUrl = value; }
        }
        public string ImageUrl
        {
            get { return _ImageUrl; }
            set { _ImageUrl = value; }
        }
        public string MD5
        {
            get { return _MD5; }
            set { _MD5 = value; }
        }
    }
}
