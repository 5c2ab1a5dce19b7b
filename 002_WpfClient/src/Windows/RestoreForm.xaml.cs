/*
 * Restore progress window that starts restoring as soon as it is constructed, before it is shown.
 * The constructor creates the backup manager, subscribes to its status and progress events, then
 * calls Restore. Each event is passed through the Dispatcher to one of two displayRestore
 * overloads, chosen by the delegate type. The close image stops the manager. The CompleteImage,
 * shown only after a failure, just closes the window.
 */
using AndroidTool.ClientBusiness;
using AndroidTool.Common;
using System.Windows;
using System.Windows.Input;
using System.Windows.Resources;
namespace WpfClient.Windows
{
    /// <summary>
    /// RestoreForm.xaml 的交互逻辑
    /// </summary>
    public sealed partial class RestoreForm : Window
    {
        AndroidBackup backup;
        /// <summary>
        /// Assigned only in the constructor, so it is non-null for the window's whole life.
        /// </summary>
        NormalBackupManager backupManager;

        #region 构造函数
        public RestoreForm(AndroidBackup backup)
        {
            this.backup = backup;
            InitializeComponent();
            backupManager = new NormalBackupManager();
            backupManager.OnBackup += new BackupStatusEvent(BackupManager_OnBackup);
            backupManager.OnBackupDownload += new BackupDownloadEvent(backupManager_OnBackupDownload);
            // Events raised before the window is shown still reach its controls, because the
            // window object already exists.
            backupManager.Restore(backup);
        }

        void backupManager_OnBackupDownload(object sender, int preCount, int finishCount, string msg)
        {
            // The BackupDownloadEvent delegate type selects the overload that takes integer
            // counts.
            this.Dispatcher.Invoke(new BackupDownloadEvent(displayRestore), sender, preCount, finishCount, msg);
        }

        void displayRestore(object sender, int preCount, int finishCount, string msg)
        {
            // Only preCount drives the text and the bar; the ProgressBar coerces values outside 0
            // to 100 into that range.
            ProgressText.Text = "目录备份完成,应用备份进度:" + preCount.ToString() + "%";
            RestoreProgressBar.Value = preCount;
        }

        void BackupManager_OnBackup(object sender, EBackupStatus backupStatus, string message)
        {
            // The BackupStatusEvent delegate type selects the overload that takes a status.
            this.Dispatcher.Invoke(new BackupStatusEvent(displayRestore), sender, backupStatus, message);
        }

        /// <summary>
        /// Only BACKUPFAIL and BACKUPDIRFAIL reveal CompleteImage. The other listed statuses update
        /// the text alone.
        /// </summary>
        void displayRestore(object sender, EBackupStatus backupStatus, string message)
        {
            switch (backupStatus)
            {
                case EBackupStatus.BACKUPFINISH:
                    StatusText.Text = message;
                    break;
                case EBackupStatus.BACKUPPREFINISH:
                    StatusText.Text = message;
                    break;
                case EBackupStatus.BACKUPSTARTED:
                    StatusText.Text = message;
                    break;
                case EBackupStatus.BACKUPFAIL:
                    CompleteImage.Visibility = Visibility.Visible;
                    StatusText.Text = message;
                    break;
                case EBackupStatus.BACKUPDIRFAIL:
                    CompleteImage.Visibility = Visibility.Visible;
                    StatusText.Text = message;
                    break;
            }
        }
        #endregion

        #region 各种按钮
        /// <summary>
        /// Closes without setting DialogResult, so ShowDialog returns false.
        /// </summary>
        private void close_MouseUp(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }


        /// <summary>
        /// Because the manager is always set, this path always stops the restore and returns true.
        /// </summary>
        private void cancelbtn_Click(object sender, MouseButtonEventArgs e)
        {
            if (backupManager != null)
            {
                backupManager.Stop();
                this.DialogResult = true;
                this.Close();
            }
        }

        #endregion

        #region 窗体事件

        /// <summary>
        /// The left-button check stops DragMove from throwing. The height check limits dragging to
        /// the top 30-pixel title band.
        /// </summary>
        public void OnTitleBarMouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (e.LeftButton != System.Windows.Input.MouseButtonState.Pressed)
                return;

            Point currentPosition = e.GetPosition(this.TitleBar);
            if (currentPosition.Y < 30)
                this.DragMove();
        }

        private void Hide_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }

        #endregion
    }
}
