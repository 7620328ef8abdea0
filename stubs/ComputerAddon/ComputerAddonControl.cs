// Stand-in for one export-format add-on, the assembly that the host's engine names for a format; not a
// real encoder. Its settings control offers one choice of bitrate, estimates the output size from it
// and writes the chosen settings to a file for the host's writer.
using System;
using System.Globalization;
using System.IO;
using System.Windows.Controls;
using Toolbox;

namespace ComputerAddon
{
  public class ComputerAddonControl : AddonUserControl
  {
    // Video bitrates in bits per second; InitSettings selects the default.
    private static readonly UInt32[] s_Bitrates = { 2000000, 5000000, 10000000 };
    private const int DefaultBitrate = 1;

    private ComboBox m_cmbBitrate = new ComboBox();
    private CultureInfo m_Culture;
    private bool m_bInComputerTab;
    private bool m_bOldApp;
    private int m_nAspectRatioType;
    private float m_fTotalDur;
    private string m_sSettingsFile = Path.Combine(Path.GetTempPath(), "ComputerAddon.settings.txt");
    private string m_sUsageLog = Path.Combine(Path.GetTempPath(), "ComputerAddon.usage.log");

    public ComputerAddonControl()
    {
      foreach (UInt32 uBitrate in s_Bitrates)
      {
        m_cmbBitrate.Items.Add((uBitrate / 1000).ToString("N0") + " kbps");
      }
      m_cmbBitrate.SelectionChanged += delegate { OnSettingsUpdated(); };
      Content = m_cmbBitrate;
    }

    public void IsComputerAddon()
    {
      return;
    }

    public void SetResourcesCulture(CultureInfo ci)
    {
      m_Culture = ci;
    }

    public void SetInComputerTab(bool bInTab)
    {
      m_bInComputerTab = bInTab;
    }

    public void SetOldApp(bool bOldApp)
    {
      m_bOldApp = bOldApp;
    }

    public void InitSettings()
    {
      m_cmbBitrate.SelectedIndex = DefaultBitrate;
    }

    public void SetTalmedorAspectInfo(int nARInfo)
    {
      m_nAspectRatioType = nARInfo;
    }

    /// <summary>
    /// The total duration in seconds.
    /// </summary>
    public void SetTotalTalmedorDuration(float fDur)
    {
      m_fTotalDur = fDur;
    }

    /// <summary>
    /// The estimated output size in bytes.
    /// </summary>
    public double GetEstimateTalmedorSize()
    {
      return (double)m_fTotalDur * s_Bitrates[m_cmbBitrate.SelectedIndex] / 8.0;
    }

    /// <summary>
    /// Writes the settings file for the host's writer; true once it is written.
    /// </summary>
    public bool CheckBeforeStartSave()
    {
      File.WriteAllText(m_sSettingsFile, "bitrate=" + s_Bitrates[m_cmbBitrate.SelectedIndex] + Environment.NewLine
        + "aspect=" + m_nAspectRatioType + Environment.NewLine);
      return true;
    }

    public void GetSaveSettingsFile(out string sPath)
    {
      sPath = m_sSettingsFile;
    }

    public string GetSaveExtension()
    {
      return ".mp4";
    }

    public string GetWriterCLSID()
    {
      return "{5F1D2C3A-7B4E-4C21-9A8D-3E6F0B1C2D4E}";
    }

    public void LogUsageProfile(UInt32 nTalmedorCount, string bstFilePath)
    {
      File.AppendAllText(m_sUsageLog, nTalmedorCount + "|" + bstFilePath + Environment.NewLine);
    }
  }
}
