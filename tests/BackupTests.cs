using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AndroidTool.ClientBusiness;
using AndroidTool.ClientBusiness.Package;
using AndroidTool.Common;
using Xunit;

namespace Tests
{
    // J8-J10: MainWindow.CreateBackup -> BackupForm, RestoreClick -> RestoreForm, btn_delete_Click,
    // against the stand-in server (backup process) and the phone stand-in
    public class BackupTests
    {
        private static readonly string Notes = Path.Combine(Phone.Dir, "fs/data/data/com.box.notes/notes.txt");
        // one PC folder for the backups, so that the process is downloaded once
        private static readonly string Dir = NewDir();

        private static string NewDir()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        }

        // the phone connected and its machine from the service, as DoAutoMode2 leaves them
        private static AndroidInfomation Connect(string currentDir)
        {
            Phone.Reset("device");
            AndroidInfomation info = AndroidInfomation.Instance();
            info.CurrentDir = currentDir;
            info.IsRuning = false;
            info.mobileMode = new MobileMode();
            info.mobileMode.Model = "Box A";
            GetMachineInfoRequest request = new GetMachineInfoRequest();
            request.Model = info.mobileMode.Model;
            info.MachineInfo = new PackageClient().GetMachineInfo(request);
            return info;
        }

        private static void WriteNotes(string text)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Notes));
            File.WriteAllText(Notes, text);
        }

        // the statuses BackupForm / RestoreForm get, until the success or failure
        private static List<EBackupStatus> Run(Func<NormalBackupManager, bool> start)
        {
            List<EBackupStatus> statuses = new List<EBackupStatus>();
            NormalBackupManager manager = new NormalBackupManager();
            manager.OnBackup += delegate(object sender, EBackupStatus status, string message) { lock (statuses) statuses.Add(status); };
            manager.OnBackupDownload += delegate(object sender, int progress, int speed, string message) { };
            start(manager);
            Wait.For(delegate { lock (statuses) return statuses.Contains(EBackupStatus.BACKUPFINISH) || statuses.Contains(EBackupStatus.BACKUPFAIL); }, 90);
            lock (statuses)
                return new List<EBackupStatus>(statuses);
        }

        // CreateBackup's AndroidBackup with the name BackupForm.StartBackup gives it
        private static AndroidBackup NewBackup(AndroidInfomation info)
        {
            AndroidBackup backup = new AndroidBackup();
            backup.BackupID = SystemBackupManager.GenerateUniqueID();
            backup.BackupName = (info.mobileMode.Model + DateTime.Now.ToString("yyyyMMddhhmmss")).Replace(" ", string.Empty);
            backup.CreateDate = DateTime.Now;
            backup.Model = info.mobileMode.Model;
            backup.BackupName = backup.BackupName + "-" + DateTime.Now.ToString("yyyyMMddHHmmss");
            return backup;
        }

        private static AndroidBackup Backup(AndroidInfomation info)
        {
            AndroidBackup backup = NewBackup(info);
            Assert.Equal(EBackupStatus.BACKUPFINISH, Run(m => m.Backup(backup)).Last());
            return backup;
        }

        private static AndroidBackup Listed(AndroidInfomation info, string name)
        {
            return NormalBackupManager.GetBackFile(info.MachineInfo.MachineID).BackupList.FirstOrDefault(b => b.BackupName == name);
        }

        [Fact]
        public void BackupLandsInTheBackupFolderAndIsListed()
        {
            AndroidInfomation info = Connect(Dir);
            Assert.False(AdbManager.Run(CMDBuffer.CMD_SHELL).IndexOf(CMDBuffer.FLAG_STRING) >= 0);
            WriteNotes("original");
            AndroidBackup backup = NewBackup(info);
            // a restore asked for while the backup runs is refused and leaves the backup running
            List<EBackupStatus> statuses = Run(delegate(NormalBackupManager m) { m.Backup(backup); Assert.False(m.Restore(backup)); return true; });
            Assert.Equal(EBackupStatus.BACKUPSTARTED, statuses.First());
            Assert.Equal(EBackupStatus.BACKUPFINISH, statuses.Last());
            Assert.False(info.IsRuning);
            Assert.Equal("original", File.ReadAllText(Path.Combine(Dir, "Buckup/101", backup.BackupName, "data/com.box.notes/notes.txt")));
            Assert.NotNull(Listed(info, backup.BackupName));
        }

        [Fact]
        public void RestorePutsTheBackedUpDataBack()
        {
            AndroidInfomation info = Connect(Dir);
            WriteNotes("original");
            AndroidBackup backup = Listed(info, Backup(info).BackupName);
            WriteNotes("changed");
            Assert.Equal(EBackupStatus.BACKUPFINISH, Run(m => m.Restore(backup)).Last());
            Assert.Equal("original", File.ReadAllText(Notes));
        }

        [Fact]
        public void DeletedBackupIsNoLongerListed()
        {
            AndroidInfomation info = Connect(Dir);
            AndroidBackup backup = Listed(info, Backup(info).BackupName);
            Assert.True(NormalBackupManager.DeleteBackup(backup));
            Assert.Null(Listed(info, backup.BackupName));
        }

        [Fact]
        public void ProcessWithWrongMd5EndsInFailure()
        {
            AndroidInfomation info = Connect(NewDir());
            info.MachineInfo.Process.MD5 = "0123456789abcdef0123456789abcdef";
            Assert.Equal(EBackupStatus.BACKUPFAIL, Run(m => m.Backup(NewBackup(info))).Last());
            Assert.False(info.IsRuning);
            Assert.False(File.Exists(Path.Combine(info.CurrentDir, "Process", info.MachineInfo.Process.ProcessID.ToString(), "backup.exe")));
        }
    }
}
