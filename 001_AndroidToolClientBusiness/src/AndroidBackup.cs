/*
 * Describes saved device backups. AndroidBackup holds one backup's id, name, creation time,
 * description, model and numeric type as plain properties, and AndroidBackupRoot gathers them in a
 * list. No validation or logic is attached to any value.
 */
using System;
using System.Collections.Generic;

namespace AndroidTool.ClientBusiness
{
    public class AndroidBackup
    {
        private long _BackupID;

        public long BackupID
        {
            get { return _BackupID; }
            set { _BackupID = value; }
        }
        private string _BackupName;

        public string BackupName
        {
            get { return _BackupName; }
            set { _BackupName = value; }
        }
        private DateTime _CreateDate;

        public DateTime CreateDate
        {
            get { return _CreateDate; }
            set { _CreateDate = value; }
        }
        private string _Description;

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
        private string _Model;

        public string Model
        {
            get { return _Model; }
            set { _Model = value; }
        }
        private int _BackupType;

        public int BackupType
        {
            get { return _BackupType; }
            set { _BackupType = value; }
        }
    }

    public class AndroidBackupRoot
    {
        /// <summary>
        /// Starts as an empty list, so a new root never has a null list. As a public field, it can
        /// still be replaced.
        /// </summary>
        public List<AndroidBackup> BackupList = new List<AndroidBackup>();
    }
}
