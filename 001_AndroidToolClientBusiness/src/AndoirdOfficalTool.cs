/*
 * Holds the fields of one downloadable Android tool as a plain data object. Each property only
 * reads and writes its backing field, with no checks or conversions. Strings therefore start as
 * null and id as 0 until assigned, and the values are whatever the code filling the object
 * supplies.
 */
using System;
namespace AndroidTool.ClientBusiness
{
    /// <summary>
    /// 安卓工具下载接口DTO
    /// </summary>
    public class AndoirdOfficalTool
    {
        public AndoirdOfficalTool()
        {
        }
        private long _id;

        public long id
        {
            get { return _id; }
            set { _id = value; }
        }
        private string _toolName;

        public string ToolName
        {
            get { return _toolName; }
            set { _toolName = value; }
        }
        private string _companyIid;

        public string CompanyIid
        {
            get { return _companyIid; }
            set { _companyIid = value; }
        }
        private string _companyName;

        public string CompanyName
        {
            get { return _companyName; }
            set { _companyName = value; }
        }
        private string _description;

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        private string _imageUrl;

        public string ImageUrl
        {
            get { return _imageUrl; }
            set { _imageUrl = value; }
        }
        private string _downloadUrl;

        public string DownloadUrl
        {
            get { return _downloadUrl; }
            set { _downloadUrl = value; }
        }
        /// <summary>
        /// The hash is stored as given; nothing here computes or compares it.
        /// </summary>
        private string _md5;

        public string MD5
        {
            get { return _md5; }
            set { _md5 = value; }
        }
        /// <summary>
        /// StartFile and the two URL properties are plain strings; no path or address validation is
        /// done here.
        /// </summary>
        private string _startFile;

        public string StartFile
        {
            get { return _startFile; }
            set { _startFile = value; }
        }
        private string _version;
        public string Version
        {
            get { return _version; }
            set { _version = value; }
        }
        private string _language;

        public string Language
        {
            get { return _language; }
            set { _language = value; }
        }
        /// <summary>
        /// Size is kept as text, so no unit or numeric parsing happens here.
        /// </summary>
        private string _size;

        public string size
        {
            get { return _size; }
            set { _size = value; }
        }
        private string _phone;

        public string phone
        {
            get { return _phone; }
            set { _phone = value; }
        }
    }
}
