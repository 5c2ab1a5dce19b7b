/*
 * Modal confirm/cancel box: the confirm image returns true and the cancel image returns false to a
 * caller that opened it with ShowDialog.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
namespace WpfClient.Windows
{
    /// <summary>
    /// BackupDialog.xaml 的交互逻辑
    /// </summary>
    public sealed partial class BackupDialog : Window
    {

        #region 构造函数
        public BackupDialog()
        {
            InitializeComponent();
        }
        #endregion

        #region 按钮事件
        private void okbtn_Click(object sender, MouseButtonEventArgs e)
        {
            // WPF throws InvalidOperationException when DialogResult is set on a window that was
            // not opened with ShowDialog.
            this.DialogResult = true;
            this.Close();
        }

        private void cancelbtn_Click(object sender, MouseButtonEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }
        #endregion
    }
}
