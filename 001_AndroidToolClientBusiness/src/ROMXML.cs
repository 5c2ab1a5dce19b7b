/*
 * Plain data holders: ROMXML pairs a machine ID with a name, ROMXMLRoot collects ROMXML entries in
 * one list, and RomZipInfo carries four path strings, none of which are checked or changed when
 * stored.
 */
using System.Collections.Generic;

namespace AndroidTool.ClientBusiness
{
    public class ROMXML
    {
        public ROMXML() { }

        private long machineID;
        private string machineName;

        public long MachineID
        {
            get
            {
                return machineID;
            }

            set
            {
                machineID = value;
            }
        }
        public string MachineName
        {
            get
            {
                return machineName;
            }

            set
            {
                machineName = value;
            }
        }

    }

    public class ROMXMLRoot
    {
        /// <summary>
        /// Filled in when the object is created, so a new root starts with an empty list rather
        /// than null and callers can add entries straight to this public field.
        /// </summary>
        public List<ROMXML> ROMList = new List<ROMXML>();  //初始化;

        public ROMXMLRoot() { }

    }


    public class RomZipInfo
    {
        public RomZipInfo() { }

        private string filePath;
        private string apkPath;
        private string rootPath;
        private string addRootPath;

        public string FilePath
        {
            get { return filePath; }
            set { filePath = value; }
        }

        public string apkFilePath
        {
            get { return apkPath; }
            set { apkPath = value; }
        }

        /// <summary>
        /// Reads and writes the rootPath field, just as addsysPath uses addRootPath, so property
        /// and field names differ here.
        /// </summary>
        public string sysPath
        {
            get { return rootPath; }
            set { rootPath = value; }
        }
        public string addsysPath
        {
            get { return addRootPath; }
            set { addRootPath = value; }
        }
    }
}
