/*
 * Packs every file under one directory tree into a single zip archive with SharpZipLib. Callers
 * take the shared object from ZipFileInstance, set FileDirectoryPath and ZipFileCreateName,
 * optionally ZipLevel, then call ZipFileCreate. That method builds a table of full paths to
 * last-write times through GetFileList and the DirectoryFind overloads. It then reads each file
 * whole into memory, computes its CRC-32 and writes it as an entry.
 */
using System;
using System.Collections;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
using ICSharpCode.SharpZipLib.Checksum;

namespace AndroidTool.ClientBusiness
{
    /// <summary>
    /// 创建压缩包
    /// </summary>
    public class FileZipCreate
    {
        private static FileZipCreate _zipCreate;
        private string _zipFileCreateName;

        private FileZipCreate()
        {
        }

        /// <summary>
        /// 存储将要压缩的文件名
        /// </summary>
        public string ZipFileCreateName
        {
            set { _zipFileCreateName = value; }
            get { return _zipFileCreateName; }
        }

        private string _fileDirectoryPath;

        /// <summary>
        /// 压缩的文件夹路径
        /// </summary>
        public string FileDirectoryPath
        {
            set { _fileDirectoryPath = value; }
            get { return _fileDirectoryPath; }
        }


        /// <summary>
        /// Set by GetFileList to the length of the root directory's own name, so entry names keep
        /// that folder as their first segment.
        /// </summary>
        private int _iLengthStripDirectory;


        /// <summary>
        /// Passed to SetLevel; SharpZipLib deflate levels run from 0 (store) to 9 (smallest).
        /// </summary>
        private int _iZipLevel = 6;

        /// <summary>
        /// 压缩等级6
        /// </summary>
        public int ZipLevel
        {
            set { _iZipLevel = value; }
            get { return _iZipLevel; }
        }

        /// <summary>
        /// 获得ZipFileCreate的一个对象
        /// </summary>
        /// <returns></returns>
        public static FileZipCreate ZipFileInstance()
        {
            // Created on first request; every later call returns the same object, so paths and
            // level set by one caller remain for the next.
            if (_zipCreate == null)
            {
                _zipCreate = new FileZipCreate();
            }
            return _zipCreate;
        }

        /// <summary>
        /// 创建压缩文件
        /// </summary>
        public void ZipFileCreate()
        {
            //ZipOutputStream
            ZipOutputStream zipStream =
                new ZipOutputStream(File.Create(_zipFileCreateName));

            zipStream.SetLevel(_iZipLevel);
            Crc32 crc = new Crc32();
            // Must run before the entry names are built, because it sets _iLengthStripDirectory.
            Hashtable fileList = GetFileList();

            foreach (DictionaryEntry fileEntry in fileList)
            {
                FileStream fs = File.OpenRead(fileEntry.Key.ToString());

                byte[] buffer = new byte[fs.Length];

                // Then the *correct* number of bytes are read in here
                fs.Read(buffer, 0, buffer.Length);

                // For root "C:\data\src\" and file "C:\data\src\a.txt", the trimmed root has
                // length 11 and "src" has length 3, so Substring(8) gives "src\a.txt".
                var zipEntry = new ZipEntry(fileEntry.Key.ToString().Substring(_fileDirectoryPath.TrimEnd('\\', '/').Length - _iLengthStripDirectory));

                zipEntry.DateTime = (DateTime)fileEntry.Value;

                zipEntry.Size = fs.Length;

                // Setup the CRC value
                fs.Close();
                // Reset so each entry's checksum covers only this file's bytes.
                crc.Reset();
                crc.Update(buffer);
                zipEntry.Crc = crc.Value;

                zipStream.PutNextEntry(zipEntry);
                zipStream.Write(buffer, 0, buffer.Length);
            }

            // Finish writes the archive's central directory before the stream is closed.
            zipStream.Finish();
            zipStream.Close();
        }

        /// <summary>
        /// 递归获得指定目录中的所有文件、目录
        /// </summary>
        private Hashtable GetFileList()
        {
            Hashtable hashtableFileList = new Hashtable();
            DirectoryInfo dirInfo = new DirectoryInfo(_fileDirectoryPath);
            if (!dirInfo.Exists)
            {
                throw new FileNotFoundException("指定目录不存在!" + dirInfo.FullName + "目录没有找到!");
            }
            _iLengthStripDirectory = dirInfo.Name.Length;

            // Top-level files are added first, then each subdirectory is walked recursively; full
            // paths keep Hashtable keys unique.
            DirectoryFind(dirInfo, hashtableFileList);
            DirectoryFind(dirInfo.GetDirectories(), hashtableFileList);

            return hashtableFileList;
        }

        private void DirectoryFind(DirectoryInfo[] dirs, Hashtable hashTable)
        {
            foreach (DirectoryInfo directoryInfo in dirs)
            {
                foreach (FileInfo fileInfo in directoryInfo.GetFiles("*"))
                {
                    hashTable.Add(fileInfo.FullName, fileInfo.LastWriteTime);
                }
                DirectoryFind(directoryInfo.GetDirectories(), hashTable);
            }
        }

        private void DirectoryFind(DirectoryInfo dir, Hashtable hashTable)
        {
            foreach (FileInfo fileInfo in dir.GetFiles("*"))
            {
                hashTable.Add(fileInfo.FullName, fileInfo.LastWriteTime);
            }
        }
    }
}
