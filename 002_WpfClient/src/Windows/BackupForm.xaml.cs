/*
 * Two-step backup window. The first tab takes a backup name, and its key handler strips any
 * character that is not an ASCII letter or digit. The start image switches to the progress tab and
 * creates the backup manager. It subscribes to its status and progress events, stamps the name
 * with the time and starts the backup. The manager's events are passed to the UI thread through
 * the Dispatcher. Closing stops the manager only if a backup was started.
 */
using AndroidTool.ClientBusiness;
using AndroidTool.Common;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Resources;
namespace WpfClient.Windows
{
    /// <summary>
    /// BackupForm.xaml 的交互逻辑
    /// </summary>
    public sealed partial class BackupForm : Window
    {
        
        /// <summary>
        /// The caller's backup description; its BackupName is overwritten when a backup starts.
        /// </summary>
        AndroidBackup backup;
        /// <summary>
        /// Null until StartBackup runs, which is why close_MouseUp checks it before calling Stop.
        /// </summary>
        NormalBackupManager backupManager;

        #region 构造函数
        public BackupForm(AndroidBackup backup)
        {
            this.backup = backup;
            InitializeComponent();
            this.BackupNameBox.Text = backup.BackupName;
            this.BackupNameBox.KeyUp += new KeyEventHandler(BackupNameBox_KeyUp);
        }

        /// <summary>
        /// Runs after each key release, so a bad character is removed only after it has appeared.
        /// For example "ab-c1" becomes "abc1". Empty text fails the pattern, and the replace also
        /// yields empty, so nothing changes.
        /// </summary>
        void BackupNameBox_KeyUp(object sender, KeyEventArgs e)
        {
            TextBox box = (TextBox)sender;
            string name = box.Text;
            if (!Regex.IsMatch(name, @"^[0-9a-zA-Z]+$"))
            {
                Regex regex = new Regex(@"[^0-9a-zA-Z]");
                name = regex.Replace(name, string.Empty);
                box.Text = name;
                // Assigning Text resets the caret, so it is moved back to the end and typing can
                // continue.
                box.Select(name.Length, 0);
            }
        }
        #endregion

        #region 备份线程
        /// <summary>
        /// Handlers are attached before Backup is called so that no early status or progress event
        /// is missed.
        /// </summary>
        public void StartBackup()
        {
            backupManager = new NormalBackupManager();
            backupManager.OnBackup += new BackupStatusEvent(BackupManager_OnBackup);
            backupManager.OnBackupDownload += new BackupDownloadEvent(backupManager_OnBackupDownload);
            // Appends a hyphen and a 14-digit local timestamp in yyyyMMddHHmmss form, giving
            // repeated backups with the same name distinct names.
            backup.BackupName = backup.BackupName + "-" + DateTime.Now.ToString("yyyyMMddHHmmss");
            backupManager.Backup(backup);
        }

        void backupManager_OnBackupDownload(object sender, int preCount, int finishCount, string msg)
        {
            // Invoke runs the update on the UI thread and blocks the raising thread until it
            // finishes.
            this.Dispatcher.Invoke(new BackupDownloadEvent(displayDownload), sender, preCount, finishCount, msg);
        }

        void displayDownload(object sender, int preCount, int finishCount, string msg)
        {
            // Only preCount is shown; the ProgressBar coerces it into its 0 to 100 range, while
            // finishCount and msg are ignored.
            ProgressText.Text = "目录备份完成,应用备份进度:" + preCount.ToString() + "%";
            BackupProgressBar.Value = preCount;
        }

        void BackupManager_OnBackup(object sender, EBackupStatus backupStatus, string message)
        {
            this.Dispatcher.Invoke(new BackupStatusEvent(displayBackup), sender, backupStatus, message);
        }

        /// <summary>
        /// Every listed status updates StatusText. Only the two failure statuses also reveal
        /// CompleteImage, so a successful run changes the text alone, and an unlisted status
        /// changes nothing.
        /// </summary>
        void displayBackup(object sender, EBackupStatus backupStatus, string message)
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
        /// Stops a running backup before closing.
        /// </summary>
        private void close_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (backupManager != null)
            {
                backupManager.Stop();
            }
            this.DialogResult = true;
            this.Close();
        }
        /// <summary>
        /// Used on the first tab, where no backup has started, so there is nothing to stop.
        /// </summary>
        private void cancel_Click(object sender, MouseButtonEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }

        #endregion

        /// <summary>
        /// The typed name replaces backup.BackupName before StartBackup appends the timestamp to it.
        /// </summary>
        private void nextbtn_Click(object sender, MouseButtonEventArgs e)
        {
            MainTabs.SelectedIndex = 1;
            backup.BackupName = BackupNameBox.Text;
            StartBackup();
        }

        /// <summary>
        /// Reached only through CompleteImage, which appears after a failure status.
        /// </summary>
        private void okbtn_Click(object sender, MouseButtonEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }
        #region 窗体事件
        /// <summary>
        /// DragMove throws unless the left button is down, hence the early return. The 30-pixel
        /// limit keeps dragging to the title band above the content, which starts at Canvas.Top 30.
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
