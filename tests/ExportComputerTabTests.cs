using System.Collections.Generic;
using System.ComponentModel;
using ExportComputerTabDll;
using ExportComputerTabDll.Properties;
using Xunit;

namespace ExportComputerTabDll.Tests
{
  /// <summary>
  /// Checks two things: each listed tab resource string is filled in, and a row raises
  /// PropertyChanged when its size changes.
  /// </summary>
  public class ExportComputerTabTests
  {
    [Fact]
    public void TabStringsComeFromTheEmbeddedResources()
    {
      string[] texts =
      {
        Resources.ExportComputerTabDllBrowseText,
        Resources.ExportComputerTabDllDestFolderSelMsg,
        Resources.ExportComputerTabDllGBText,
        Resources.ExportComputerTabDllMBText,
        Resources.ExportComputerTabDllOptionInvalidMsg,
        Resources.ExportComputerTabDllOptionNoneMsg,
        Resources.ExportComputerTabDllOptionSelMsg,
        Resources.ExportComputerTabDllSaveToLabel,
        Resources.ExportComputerTabDllSpaceAvailMsg,
        Resources.ExportComputerTabErrorMsgboxCommonTitle,
        Resources.ExportComputerTabFolderAccessDeniedMsg,
        Resources.ShareComputerTabMOVNotSupportedMessage,
        Resources.ShareTabCudaLabel,
      };

      // Each string must be neither null nor empty; Assert.All reports every item that fails.
      Assert.All(texts, text => Assert.False(string.IsNullOrEmpty(text)));
    }

    [Fact]
    public void ChangingTheSizeRefreshesTheRow()
    {
      ExportComputerTab row = new ExportComputerTab("MP4", "H.264", "0.00", true);
      List<string> changed = new List<string>();
      // Records each property name in the order the events arrive.
      row.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

      row.TalmedorSize = "50.00";

      // Comparing whole sequences requires exactly one notification, so a repeated event or an
      // extra property name also fails.
      Assert.Equal(new[] { "TalmedorSize" }, changed);
    }
  }
}
