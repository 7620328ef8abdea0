// Example host: does the host program's part for ShareComputerTab and no more. It sets the tab going,
// shows it in a dialog and, on Save, asks it what to write.
// Usage: Host.exe [block list, e.g. 4 to hide WMV]
using System;
using System.Collections;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using ExportComputerTabDll;
using Toolbox;

namespace Host
{
  public static class Program
  {
    [STAThread]
    public static void Main(string[] args)
    {
      Application app = new Application();

      ShareComputerTab tab = new ShareComputerTab();
      tab.SetResourcesCulture(Thread.CurrentThread.CurrentUICulture);
      // The first argument is the block list, parsed as an unsigned number, so non-numeric input
      // throws at startup; with no argument nothing is blocked.
      tab.SetBlockFeatureList(args.Length > 0 ? UInt32.Parse(args[0]) : 0);
      tab.SetLongestTalmedorInfo(300.0F);
      tab.SetTotalTalmedorInfo(300.0F, 1, new ArrayList { "Holiday" });
      tab.SetTalmedorAspectInfo(1);
      tab.SetSaveFolder(Environment.GetFolderPath(Environment.SpecialFolder.MyVideos));

      Button btnSave = new Button();
      btnSave.Content = "Save";
      // The handler captures this tab instance, so Save always queries the tab that is shown.
      btnSave.Click += delegate { Save(tab); };
      DockPanel panel = new DockPanel();
      // DockPanel fills the remaining space with its last child, so the button is docked and added
      // before the tab.
      DockPanel.SetDock(btnSave, Dock.Bottom);
      panel.Children.Add(btnSave);
      panel.Children.Add(tab);

      Dialog dialog = new Dialog();
      dialog.Title = "Export";
      dialog.Width = 480;
      dialog.Height = 480;
      dialog.Content = panel;
      // Run shows the dialog and returns only after it closes.
      app.Run(dialog);
    }

    private static void Save(ShareComputerTab tab)
    {
      // The getters below are queried only after the tab agrees to start saving; otherwise Save
      // does nothing.
      if (!tab.CheckBeforeStartSave())
      {
        return;
      }

      string sFolder;
      bool bAchive;
      tab.GetSaveFolder(out sFolder, out bAchive);
      string sExtension;
      tab.GetSaveExtension(out sExtension);
      string sWriterCLSID;
      tab.GetWriterCLSID(out sWriterCLSID);
      string sSettingsFile;
      tab.GetSaveSettingsFile(out sSettingsFile);
      UInt32 uFlag;
      tab.GetAddonFlag(out uFlag);

      // For example, folder C:\Videos with extension .mp4 gives C:\Videos\Holiday.mp4.
      string sFile = Path.Combine(sFolder, "Holiday" + sExtension);
      tab.LogUsageProfile(1, sFile);
      MessageBox.Show("Would write " + sFile + "\nwriter " + sWriterCLSID + ", settings " + sSettingsFile
        + "\nadd-on flag " + uFlag + ", feature limit " + tab.GetFeatureLimitName(), "Export");
    }
  }
}
