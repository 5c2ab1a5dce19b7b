/*
 * Reads the command-line arguments at startup to decide whether the online update is skipped. The
 * result is stored on the shared AndroidInfomation instance. The application is then pointed at
 * MainWindow.xaml and run.
 */
#region Using Directives

using System;
using System.Windows;
using AndroidTool.ClientBusiness;
using AndroidTool.Common;

#endregion

namespace WpfClient
{
  public class App : Application
  {
    protected override void OnStartup(StartupEventArgs e)
    {
      base.OnStartup(e);
      //添加启动参数
      // 为了开发估计，启动参数的是跳过从网上更新的过程
      // "-skip" anywhere among the arguments sets SkipUpdate; with no arguments it is never set.
      foreach (string arg in e.Args)
      {
        var info = AndroidInfomation.Instance();
        if ("-skip" == arg)
        {
          info.SkipUpdate = true;
          break;
        }
        else
          info.SkipUpdate = false;
      }            
    }

    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void SetStartupUri()
    {
      this.StartupUri = new Uri("MainWindow.xaml", UriKind.Relative);
    }

    #region Application Entry Point

    [System.STAThreadAttribute()]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static void Main()
    {
      App app = new App();
      app.SetStartupUri();
      app.Run();
    }
		
    #endregion
  }
}
