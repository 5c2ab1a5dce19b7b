/*
 * Code-behind for two list controls. RefreshListBoxItem shows a fixed text with either a status
 * icon or a waiting panel, which share one grid column. RomViewItem fills a ListView with ROM
 * packages, puts a label from the Language instance before each price, and keeps a shared copy of
 * the list. When a row's image is clicked, it checks the shared AndroidInfomation state, asks for
 * confirmation and then starts AndroidRefresher on the current package.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using AndroidTool.ClientBusiness;
using AndroidTool.Common;
using System.Windows.Threading;
using AndroidTool.ClientBusiness.Package;

#endregion

namespace WpfClient.Controls
{
  public partial class RefreshListBoxItem : UserControl
  {
    private string itemText;
    public RefreshListBoxItem(string text)
    {
      this.InitializeComponent();
      itemText = text;
      textLabel.Content = itemText;
    }

    public string GetItemText()
    {
      return itemText;
    }

    /// <summary>
    /// The waiting panel and the icon sit in the same column, so each state shows one and hides the
    /// other; NoStatus only clears the icon and leaves visibility as it was.
    /// </summary>
    public void SetState(ItemState state)
    {
      switch (state)
      {
        case ItemState.NoStatus:
          statusImage.Source = null;
          break;
        case ItemState.WaitDownload:
          contentGrid.Visibility = Visibility.Visible;
          statusImage.Visibility = Visibility.Hidden;
          break;
        case ItemState.IsOk:
          contentGrid.Visibility = Visibility.Hidden;
          statusImage.Visibility = Visibility.Visible;
          statusImage.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(@"/control/image/status/ok.ico", UriKind.Relative));               
          break;
        case ItemState.HasError:
          contentGrid.Visibility = Visibility.Hidden;
          statusImage.Visibility = Visibility.Visible;
          statusImage.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(@"/control/image/status/error.ico", UriKind.Relative));
          break;
      }
    }
  }
  

  public partial class RomViewItem : UserControl
  {
    /// <summary>
    /// Static, so every RomViewItem shares it; LoadPackages replaces it with a new list holding the
    /// passed entries, so later adds or removes on the caller's list don't reach it.
    /// </summary>
    public static List<PackageData> PackageList;
    public RomViewItem()
    {
      this.InitializeComponent();
    }
    // 责任制： 刷新列表
    public void LoadPackages(List<PackageData> list)
    {
      // 因为list := 可能会发生改变，所以把关联缓存提出来储存
      PackageList = new List<PackageData>();
      PackageList.AddRange(list);

      //显示技术成本部分
      foreach (var package in list)
        package.Rate = AndroidTool.ClientBusiness.Language.Instance.Text(195) + package.Rate + "$";

      // The ListView's ItemsSource binds to its DataContext, so assigning the list here is what
      // fills it.
      packageListView.DataContext = list;                
      packageListView.Items.Refresh();
    }
    // 责任制： 返回是否有数据
    public bool HasPackageData()
    {
      // True once LoadPackages has run, even for an empty list.
      if (packageListView.DataContext != null)
         return true;
      else
        return false;
    }

    // 责任制： 选择首先一个选项
    public void SelectFirstItem()
    {
      if (packageListView.Items.Count > 0)
        packageListView.SelectedIndex = 0;
    }

    public PackageData GetSelectedPackage()
    {
      // SelectedIndex is -1 when nothing is selected, which yields null.
      if (packageListView.SelectedIndex >= 0)
      {
        return (PackageData)packageListView.Items[packageListView.SelectedIndex];
      }
      else
      {
        return null;
      }
    }

    /// <summary>
    /// Checks run in order: no phone connected, then a job already running, each showing a message
    /// and stopping; only then is confirmation asked. Flashing uses info.CurrentPackage, not the
    /// clicked row, and nothing happens if it is null.
    /// </summary>
    private void gridRow_MouseUp(object sender, MouseButtonEventArgs e)
    {
      AndroidInfomation info = AndroidInfomation.Instance();
      // 责任制： 监测当前工作情况
      if (!info.IsConnect)
      {
        MessageBox.Show(AndroidTool.ClientBusiness.Language.Instance.Text(159));
        return;
      }
      if (info.IsRuning) // 保护措施
      {
        MessageBox.Show(AndroidTool.ClientBusiness.Language.Instance.Text(149));
        return;
      }
      if (null != info.CurrentPackage)
      {
        MessageBoxResult result = MessageBox.Show(AndroidTool.ClientBusiness.Language.Instance.Text(155), "",     MessageBoxButton.YesNo);
        if (MessageBoxResult.Yes == result)
        {
          AndroidRefresher refresher = AndroidRefresher.Instance();
          refresher.Start(info.CurrentPackage);
        }
      }
    }

    private void RateLabel_Loaded(object sender, RoutedEventArgs e)
    {
      Label rateLabel = (Label)sender;
      // Shortens the price label to 30 with an ellipsis.
      rateLabel.Content =     AndroidTool.Common.Utils.GetUnicodeSubString(rateLabel.Content.ToString(),30, "...");
    }

    private void TextBlock_Loaded(object sender, RoutedEventArgs e)
    {
      TextBlock desc = (TextBlock)sender;
      // Removes the bold and italic tags one at a time, cutting the text to 95 with an ellipsis
      // after each pass.
      desc.Text = AndroidTool.Common.Utils.GetUnicodeSubString(desc.Text.Replace("<Bold>", string.Empty), 95, "...");
      desc.Text = AndroidTool.Common.Utils.GetUnicodeSubString(desc.Text.Replace("</Bold>", string.Empty), 95, "...");
      desc.Text = AndroidTool.Common.Utils.GetUnicodeSubString(desc.Text.Replace("<Italic>", string.Empty), 95, "...");
      desc.Text = AndroidTool.Common.Utils.GetUnicodeSubString(desc.Text.Replace("</Italic>", string.Empty), 95, "...");


    }
  }
}
