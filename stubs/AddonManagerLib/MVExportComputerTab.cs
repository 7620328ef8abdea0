// Stand-in for the host's add-on manager engine (AddonManagerLib), not the real engine. It reads the
// installed export-format add-ons from addons.txt beside this assembly, one add-on a line:
// title|description|enabled (true or false)|estimated size in bytes|add-on assembly path, relative to that folder
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace AddonManagerLib
{
  public interface MVExportComputerTab
  {
    void Init();
    void SetLanguage(string sLanguage);
    void GetAddonFlag(out UInt32 lFlag);
    void CheckCuda(out UInt32 uCuda);
    void GetAddonCount(out UInt32 nCount);
    void GetAddonTitleAt(UInt32 nIndex, out string sTitle);
    void GetAddonDescriptAt(UInt32 nIndex, out string sDescript);
    void IsAddonEnabled(UInt32 nIndex, out bool bEnabled);
    void GetTalmedorEstSize(UInt32 nIndex, out float fSize);
    void GetAddonUIPathAt(UInt32 nIndex, out string sPath);
    void CheckFolderUsable(string sFolder, out bool bUsable);
  }

  public class MVExportComputerTabClass : MVExportComputerTab
  {
    private List<string[]> m_Addons = new List<string[]>();
    private string m_sLanguage;

    public void Init()
    {
      m_Addons.Clear();
      string sFolder = Path.GetDirectoryName(typeof(MVExportComputerTabClass).Assembly.Location);
      string sList = Path.Combine(sFolder, "addons.txt");
      if (!File.Exists(sList))
      {
        return;
      }

      foreach (string sLine in File.ReadAllLines(sList))
      {
        if (sLine.Trim().Length == 0)
        {
          continue;
        }
        string[] fields = sLine.Split('|');
        fields[4] = Path.Combine(sFolder, fields[4]);
        m_Addons.Add(fields);
      }
    }

    public void SetLanguage(string sLanguage)
    {
      m_sLanguage = sLanguage;
    }

    /// <summary>
    /// The stand-in sets no flags.
    /// </summary>
    public void GetAddonFlag(out UInt32 lFlag)
    {
      lFlag = 0;
    }

    /// <summary>
    /// These machines have no CUDA device.
    /// </summary>
    public void CheckCuda(out UInt32 uCuda)
    {
      uCuda = 0;
    }

    public void GetAddonCount(out UInt32 nCount)
    {
      nCount = (UInt32)m_Addons.Count;
    }

    public void GetAddonTitleAt(UInt32 nIndex, out string sTitle)
    {
      sTitle = m_Addons[(int)nIndex][0];
    }

    public void GetAddonDescriptAt(UInt32 nIndex, out string sDescript)
    {
      sDescript = m_Addons[(int)nIndex][1];
    }

    public void IsAddonEnabled(UInt32 nIndex, out bool bEnabled)
    {
      bEnabled = bool.Parse(m_Addons[(int)nIndex][2]);
    }

    /// <summary>
    /// The estimated output size in bytes.
    /// </summary>
    public void GetTalmedorEstSize(UInt32 nIndex, out float fSize)
    {
      fSize = float.Parse(m_Addons[(int)nIndex][3], CultureInfo.InvariantCulture);
    }

    public void GetAddonUIPathAt(UInt32 nIndex, out string sPath)
    {
      sPath = m_Addons[(int)nIndex][4];
    }

    /// <summary>
    /// A folder is usable when it exists and a file can be created in it.
    /// </summary>
    public void CheckFolderUsable(string sFolder, out bool bUsable)
    {
      bUsable = false;
      if (!Directory.Exists(sFolder))
      {
        return;
      }

      string sProbe = Path.Combine(sFolder, Path.GetRandomFileName());
      try
      {
        File.WriteAllText(sProbe, "");
        File.Delete(sProbe);
        bUsable = true;
      }
      catch (IOException)
      {
      }
      catch (UnauthorizedAccessException)
      {
      }
    }
  }
}
