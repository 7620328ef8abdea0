/*
 * Hosts save-to-computer format add-ons in a WPF tab and answers the host's save queries for the
 * selected one. After loading, a 10 ms DispatcherTimer first runs InitEngine, which asks the
 * MVExportComputerTab engine for its options, loads each option's UI assembly and fills
 * m_OptionsList and the ExportComputerTabList rows together. A second tick refreshes every
 * add-on's settings, size estimate and aspect message. Host queries map the listbox selection to
 * an add-on and call its same-named method by reflection, falling back to an empty result when it
 * lacks one.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using System.Runtime.InteropServices;
using System.IO;
using System.Reflection;
using AddonManagerLib;
using System.Threading;
using System.ComponentModel;
using System.Windows.Controls;
using Toolbox;

namespace ExportComputerTabDll
{
	/// <summary>
	/// Interaction logic for ShareComputerTab.xaml
	/// </summary>
	public partial class ShareComputerTab : AddonUserControl
	{
    /// <summary>
    /// Engine object created in the constructor; it supplies the option count, per-option metadata,
    /// CUDA support and folder checks.
    /// </summary>
    MVExportComputerTab m_ExportComputerTab;
    private ExportComputerTabList m_ExportComputerTabList;
    /// <summary>
    /// Add-on objects in the same order as the rows of m_ExportComputerTabList, so index i names
    /// the same add-on in both lists and in the listbox.
    /// </summary>
    ArrayList m_OptionsList;
    int m_nSelectedOption;
    /// <summary>
    /// Count reported by the engine, including blocked options, so it can exceed the number of
    /// rows.
    /// </summary>
    UInt32 m_nOptionCount;
    private DispatcherTimer m_timer = new DispatcherTimer();
    float m_fTotalTalmedorDur = 0.0F;
    int m_nAspectRatioType = 0;    
    /// <summary>
    /// Engine option number for each kept add-on. If option 1 is blocked, options 0 and 2 sit at
    /// positions 0 and 1 and this list holds 0 and 2.
    /// </summary>
    ArrayList m_arAddonsIndex = new ArrayList();
    NumberFormatInfo m_NumberFormatInfo;
    /// <summary>
    /// Set once InitEngine has run and never cleared, so the option list is built only once per
    /// instance.
    /// </summary>
    private bool m_bOptionsLoaded;
    private UInt32 m_uBlockList = 0;
    /// <summary>
    /// Zero when the engine reports no CUDA support; this collapses the CUDA panel instead of
    /// hiding it.
    /// </summary>
    private UInt32 m_uCuda = 0; //cuda available?
    /// <summary>
    /// Cleared only by SetLongestTalmedorInfo and passed to each add-on's SetOldApp during
    /// InitEngine.
    /// </summary>
    private bool _bOldApp = true;

		#region DLL import functions
		[DllImport("kernel32", CharSet = CharSet.Auto)]
		static extern int GetDiskFreeSpaceEx(string lpDirectoryName, out ulong lpFreeBytesAvailable, out ulong lpTotalNumberOfBytes, out ulong lpTotalNumberOfFreeBytes);
		#endregion

    public void IsTabClass()
    {
      return;
    }

    public void GetAddonFlag(out UInt32 lFlag)
    {
      m_ExportComputerTab.GetAddonFlag(out lFlag);
    }

    /// <summary>
    /// Only stored; it takes effect in InitEngine, which runs once per instance.
    /// </summary>
    public void SetBlockFeatureList(UInt32 uBlock)
    {
      m_uBlockList = uBlock;
    }

    /// <summary>
    /// Only the duration is kept; the count and names are ignored. Add-ons receive it the next time
    /// sizes are estimated.
    /// </summary>
    public void SetTotalTalmedorInfo(float fDur, int nTalmedorCount, ArrayList sFirstMvName)
    {
      m_fTotalTalmedorDur = fDur;
    }

    /// <summary>
    /// The duration argument is not stored; the call only marks the host as not old.
    /// </summary>
    public void SetLongestTalmedorInfo(float fDur)
    {
      _bOldApp = false;
    }

    /// <summary>
    /// Before the options load, m_OptionsList is empty, so the value is only stored and reaches the
    /// add-ons on the timer's second tick.
    /// </summary>
    public void SetTalmedorAspectInfo(int nARInfo)
    {
      m_nAspectRatioType = nARInfo;
      UpdateAspectRatioMessage();
      UpdateEstSize();
    }

    /// <summary>
    /// Checks run in this order: a row is selected, the option list exists, the index is in range,
    /// a disabled MOV row is refused, the output folder exists or can be created, and finally the
    /// add-on's own check runs. A disabled row with any other format is not stopped here.
    /// </summary>
    public bool CheckBeforeStartSave()
    {
      m_nSelectedOption = listboxExportComputer.SelectedIndex;

      if (m_nSelectedOption < 0)
      {
        MessageBox.Show(Properties.Resources.ExportComputerTabDllOptionSelMsg, ExportComputerTabDll.Properties.Resources.ExportComputerTabErrorMsgboxCommonTitle);
        return false;
      }

      if (m_OptionsList == null)
      {
        MessageBox.Show(Properties.Resources.ExportComputerTabDllOptionNoneMsg, ExportComputerTabDll.Properties.Resources.ExportComputerTabErrorMsgboxCommonTitle);
        return false;
      }

      int nCount = m_OptionsList.Count;
      if (m_nSelectedOption >= nCount)
      {
        MessageBox.Show(Properties.Resources.ExportComputerTabDllOptionInvalidMsg, ExportComputerTabDll.Properties.Resources.ExportComputerTabErrorMsgboxCommonTitle);
        return false;
      }

      object pSelectedObj = m_OptionsList[m_nSelectedOption];

      // The listbox row and m_OptionsList[m_nSelectedOption] are the same add-on, since both lists
      // are filled together in InitEngine.
      ExportComputerTab writingEngine = (ExportComputerTab)listboxExportComputer.SelectedItem;

      if (!writingEngine.Enable)
      {
        if (writingEngine.Format == "MOV")
        {
          MessageBox.Show(ExportComputerTabDll.Properties.Resources.ShareComputerTabMOVNotSupportedMessage, ExportComputerTabDll.Properties.Resources.ExportComputerTabErrorMsgboxCommonTitle);
          return false;
        }
      }

      // If the destination folder does not exist, create it.
      if (!Directory.Exists(txtOutputPath.Text))
      {
        try
        {
          Directory.CreateDirectory(txtOutputPath.Text);
        }
        catch (System.SystemException)
        {
          MessageBox.Show("Failed to create directory", ExportComputerTabDll.Properties.Resources.ExportComputerTabErrorMsgboxCommonTitle);
          return false;
        }
      }

      // Returns the result of the add-on's own CheckBeforeStartSave, and true when it has none.
      System.Type addonType = pSelectedObj.GetType();
			MethodInfo addonCheckBeforeStartSave = addonType.GetMethod("CheckBeforeStartSave");
			if (addonCheckBeforeStartSave != null)
			{
        object returnValue = addonCheckBeforeStartSave.Invoke(pSelectedObj, null);
        // A null return converts to false, which blocks the save.
        return Convert.ToBoolean(returnValue);
      }

      return true;
    }

    /// <summary>
    /// Uses the same selection checks as CheckBeforeStartSave, but returns an empty path instead of
    /// false.
    /// </summary>
    public void GetSaveSettingsFile(out string sPath)
    {
      m_nSelectedOption = listboxExportComputer.SelectedIndex;
      if (m_nSelectedOption < 0)
      {
        MessageBox.Show(Properties.Resources.ExportComputerTabDllOptionSelMsg, ExportComputerTabDll.Properties.Resources.ExportComputerTabErrorMsgboxCommonTitle);
        sPath = "";
        return;
      }

      if (m_OptionsList == null)
      {
        MessageBox.Show(Properties.Resources.ExportComputerTabDllOptionNoneMsg, ExportComputerTabDll.Properties.Resources.ExportComputerTabErrorMsgboxCommonTitle);
        sPath = "";
        return;
      }

      int nCount = m_OptionsList.Count;
      if (m_nSelectedOption >= nCount)
      {
        MessageBox.Show(Properties.Resources.ExportComputerTabDllOptionInvalidMsg, ExportComputerTabDll.Properties.Resources.ExportComputerTabErrorMsgboxCommonTitle);
        sPath = "";
        return;
      }

      object pSelectedObj = m_OptionsList[m_nSelectedOption];

      System.Type addonType = pSelectedObj.GetType();
			MethodInfo getSettingsFile = addonType.GetMethod("GetSaveSettingsFile");
			if (getSettingsFile != null)
			{
        // The add-on's method takes one out parameter; reflection writes its value back into
        // args[0].
        object[] args = new object[1];
				getSettingsFile.Invoke(pSelectedObj, args);
        sPath = args[0].ToString();
        return;
      }

      sPath = "";
    }

    public void GetSaveExtension(out string sExtension)
    {
      m_nSelectedOption = listboxExportComputer.SelectedIndex;
      if (m_nSelectedOption < 0)
      {
        MessageBox.Show(Properties.Resources.ExportComputerTabDllOptionSelMsg, ExportComputerTabDll.Properties.Resources.ExportComputerTabErrorMsgboxCommonTitle);
        sExtension = "";
        return;
      }

      if (m_OptionsList == null)
      {
        MessageBox.Show(Properties.Resources.ExportComputerTabDllOptionNoneMsg, ExportComputerTabDll.Properties.Resources.ExportComputerTabErrorMsgboxCommonTitle);
        sExtension = "";
        return;
      }

      int nCount = m_OptionsList.Count;
      if (m_nSelectedOption >= nCount)
      {
        MessageBox.Show(Properties.Resources.ExportComputerTabDllOptionInvalidMsg, ExportComputerTabDll.Properties.Resources.ExportComputerTabErrorMsgboxCommonTitle);
        sExtension = "";
        return;
      }

      object pSelectedObj = m_OptionsList[m_nSelectedOption];

      System.Type addonType = pSelectedObj.GetType();
			MethodInfo getExtension = addonType.GetMethod("GetSaveExtension");
			if (getExtension != null)
			{
        object returnValue = getExtension.Invoke(pSelectedObj, null);
        sExtension = returnValue.ToString();
        return;
      }

      sExtension = "";
    }

    public void GetWriterCLSID(out string sWriterCLSID)
    {
      m_nSelectedOption = listboxExportComputer.SelectedIndex;
      if (m_nSelectedOption < 0)
      {
        MessageBox.Show(Properties.Resources.ExportComputerTabDllOptionSelMsg, ExportComputerTabDll.Properties.Resources.ExportComputerTabErrorMsgboxCommonTitle);
        sWriterCLSID = "";
        return;
      }

      if (m_OptionsList == null)
      {
        MessageBox.Show(Properties.Resources.ExportComputerTabDllOptionNoneMsg, ExportComputerTabDll.Properties.Resources.ExportComputerTabErrorMsgboxCommonTitle);
        sWriterCLSID = "";
        return;
      }

      int nCount = m_OptionsList.Count;
      if (m_nSelectedOption >= nCount)
      {
        MessageBox.Show(Properties.Resources.ExportComputerTabDllOptionInvalidMsg, ExportComputerTabDll.Properties.Resources.ExportComputerTabErrorMsgboxCommonTitle);
        sWriterCLSID = "";
        return;
      }

      object pSelectedObj = m_OptionsList[m_nSelectedOption];

      System.Type addonType = pSelectedObj.GetType();
			MethodInfo getclsid = addonType.GetMethod("GetWriterCLSID");
			if (getclsid != null)
			{
        object returnValue = getclsid.Invoke(pSelectedObj, null);
        sWriterCLSID = returnValue.ToString();
        return;
      }

      sWriterCLSID = "";
    }

    /// <summary>
    /// Unlike the other queries, an invalid selection returns quietly without a message.
    /// </summary>
    public void LogUsageProfile(UInt32 nTalmedorCount, string bstFilePath)
    {
      m_nSelectedOption = listboxExportComputer.SelectedIndex;
      if (m_nSelectedOption < 0)
      {
        return;
      }

      if (m_OptionsList == null)
      {
        return;
      }

      int nCount = m_OptionsList.Count;
      if (m_nSelectedOption >= nCount)
      {
        return;
      }

      object pSelectedObj = m_OptionsList[m_nSelectedOption];

      System.Type addonType = pSelectedObj.GetType();
			MethodInfo pLogUsageProfile = addonType.GetMethod("LogUsageProfile");
			if (pLogUsageProfile != null)
			{
        object[] args = new object[] {nTalmedorCount, bstFilePath};
				pLogUsageProfile.Invoke(pSelectedObj, args);
      }
    }

    /// <summary>
    /// Setting the text also raises TextChanged; the explicit refresh still updates the free space
    /// before the options are loaded.
    /// </summary>
    public void SetSaveFolder(string sSaveFolder)
    {
      txtOutputPath.Text = sSaveFolder;
      UpdateFreeDiscSpace();
    }

    public void GetSaveFolder(out string sSaveFolder, out bool bAchive)
    {
      sSaveFolder = txtOutputPath.Text;
      // Always reports true.
      bAchive = true;
    }

    public string GetFeatureLimitName()
    {
      return "SaveToComputerAddOnLimit";
    }

    /// <summary>
    /// Sets the static culture for this assembly's resource strings; add-ons get it in InitEngine,
    /// so it must be set before the first tick to reach them.
    /// </summary>
    public void SetResourcesCulture(CultureInfo ci)
    {
		  Properties.Resources.Culture = ci;
    }

    public ShareComputerTab()
		{
			this.InitializeComponent();

      // The CUDA checkbox stays hidden; only the panel visibility changes later.
      ChkCuda.Visibility = Visibility.Hidden;

      if (m_ExportComputerTab != null)
      {
        return;
      }
      m_OptionsList = new ArrayList();
      m_ExportComputerTab = new MVExportComputerTabClass();

      // Two decimal digits; used only by GetSpaceAmtStr for the megabyte count.
      m_NumberFormatInfo = new NumberFormatInfo();
      m_NumberFormatInfo.NumberDecimalDigits = 2;

      m_ExportComputerTab.Init();
      // Passes the three-letter Windows language name of the UI culture, such as ENU for US
      // English.
      m_ExportComputerTab.SetLanguage(Thread.CurrentThread.CurrentUICulture.ThreeLetterWindowsLanguageName);

      // m_uCuda is still 0 here, so the panel starts collapsed until InitEngine queries CUDA
      // support.
      HideCudaControls();
    }

    private void ShareComputerTab_Loaded(object sender, RoutedEventArgs e)
    {
      SetupTimer();
    }

    private void SetupTimer()
    {
      // Loaded fires again each time the tab is shown again, so the handler is attached only once.
      m_timer.Tick -= new EventHandler(UpdateTimer);
      m_timer.Tick += new EventHandler(UpdateTimer);
      m_timer.Interval = new TimeSpan(0, 0, 0, 0, 10);
      m_timer.Start();
    }

    /// <summary>
    /// The first tick builds the options and restarts the timer; the second refreshes settings,
    /// sizes and aspect messages. Later Loaded events restart the timer and take only the refresh
    /// path.
    /// </summary>
    private void UpdateTimer(object sender, EventArgs e)
    {
      // Stopped first so a slow InitEngine or refresh is not entered again by a further tick.
      m_timer.Stop();

      if (m_bOptionsLoaded)
      {
        this.Cursor = Cursors.Wait;

        UpdateOptionUIs();
        UpdateEstSize();
        UpdateAspectRatioMessage();

        this.Cursor = Cursors.Arrow;

        return;
      }

      this.InitEngine();

      m_bOptionsLoaded = true;
      m_timer.Start();
    }

    /// <summary>
    /// Each option's UI assembly is loaded from the engine's path. The first exported type with an
    /// IsComputerAddon method is instantiated and configured, then added to both lists. An option
    /// with no such type gets no row.
    /// </summary>
    private void InitEngine()
    {
      m_ExportComputerTab.CheckCuda(out m_uCuda);
      HideCudaControls();

      m_ExportComputerTab.GetAddonCount(out m_nOptionCount);

      // Add-on rows are appended to the collection instance held in the control's resources.
      m_ExportComputerTabList = (ExportComputerTabList)this.Resources["ExportComputerTabList"];

      // Formats whose bit is set in m_uBlockList are skipped: 4 for WMV, 8 for MOV, 16 for MPEG-1.
      // SetBlockFeatureList must therefore run before the first timer tick. SetLongestTalmedorInfo
      // must also come first, or SetOldApp receives true.
      for (UInt32 nOption = 0; nOption < m_nOptionCount; nOption++)
      {
        string bstFormat = "";
        string bstDesc = "";
        string bstUIPath = "";
        bool bEnable = false;

        //1. get format
        m_ExportComputerTab.GetAddonTitleAt(nOption, out bstFormat);
        //2. get descrp
        m_ExportComputerTab.GetAddonDescriptAt(nOption, out bstDesc);
        //6. get is option enabled
        m_ExportComputerTab.IsAddonEnabled(nOption, out bEnable);

        //first check to see if we should display
        if ((m_uBlockList & 4u) != 0 && bstFormat.Equals("WMV"))
        {
          continue;
        }

        if ((m_uBlockList & 8u) != 0 && bstFormat.Equals("MOV"))
        {
          continue;
        }

        //Hide MPEG-1 option
        if ((m_uBlockList & 16u) != 0 && bstFormat.Equals("MPEG-1"))
        {
          continue;
        }

        //3. get estimated talmedor size
        float fEstSize = 0.0F;
        m_ExportComputerTab.GetTalmedorEstSize(nOption, out fEstSize);
        //4. get UI path
        m_ExportComputerTab.GetAddonUIPathAt(nOption, out bstUIPath);

        // Loaded only for options that survive the block checks.
        Assembly lDLLAssembly = Assembly.LoadFrom(bstUIPath);
        Type[] lTypeList = lDLLAssembly.GetExportedTypes();

        for (int i = 0; i < lTypeList.Length; i++)
        {
          //check whether it is new style computer tab class
          MethodInfo isComputerAddon = lTypeList[i].GetMethod("IsComputerAddon");
          if (isComputerAddon != null)
          {
            //5. get usercontrol

            object obj = lDLLAssembly.CreateInstance(lTypeList[i].ToString());
            MethodInfo compLangPtr = lTypeList[i].GetMethod("SetResourcesCulture");
            if (compLangPtr != null)
            {
              object[] args = new object[] { Properties.Resources.Culture };
              compLangPtr.Invoke(obj, args);
            }

            MethodInfo pSetTab = lTypeList[i].GetMethod("SetInComputerTab");
            if (pSetTab != null)
            {
              bool bInTab = true;
              object[] args = new object[] { bInTab };
              pSetTab.Invoke(obj, args);
            }

            MethodInfo setOld = lTypeList[i].GetMethod("SetOldApp");
            if (setOld != null)
            {
              object[] args = new object[] { _bOldApp };
              setOld.Invoke(obj, args);
            }

            m_OptionsList.Add(obj);

            // The add-on must derive from AddonUserControl; any other type makes this cast throw.
            AddonUserControl userControl = (AddonUserControl)obj;
            // Any settings change in an add-on re-estimates the sizes of all rows.
            userControl.SettingsUpdated += new EventHandler(usrCtrl_SettingsUpdated);

            // The engine's estimate is divided by 1048576, giving MiB; 157286400 becomes "150.00".
            // A new NumberFormatInfo uses invariant settings, so the separator is always a period.
            double fEstSizeMB = (double)fEstSize / (1024 * 1024);

            // Parse and format string
            NumberFormatInfo nfi = new NumberFormatInfo();
            nfi.NumberDecimalDigits = 2;
            string sSize = fEstSizeMB.ToString("f", nfi);

            m_ExportComputerTabList.Add(new ExportComputerTab(bstFormat, bstDesc, sSize, bEnable, userControl));
            m_arAddonsIndex.Add(nOption);

            // Stops at the first matching type, so each option adds at most one add-on.
            break;
          }
        }
      }

      // Selects the first row so the host queries have a selection without user input.
      if (listboxExportComputer.Items.Count > 0)
      {
        listboxExportComputer.SelectedIndex = 0;
        m_nSelectedOption = listboxExportComputer.SelectedIndex;
      }
    }

    private void ShowCudaControls()
    {
      if (m_uCuda == 0)
      {
        CudaPanel.Visibility = Visibility.Collapsed;
      }
      else
      {
        CudaPanel.Visibility = Visibility.Visible;
        ChkCuda.IsChecked = true;
        ChkCuda.IsEnabled = true;
        txtCuda.Text = Properties.Resources.ShareTabCudaLabel;
      }
    }

    private void HideCudaControls()
    {
      if (m_uCuda == 0)
      {
        CudaPanel.Visibility = Visibility.Collapsed;
      }
      else
      {
        CudaPanel.Visibility = Visibility.Hidden;
      }
    }

    private void usrCtrl_SettingsUpdated(object sender, EventArgs e)
    {
      UpdateEstSize();
    }

    /// <summary>
    /// Calls each add-on's InitSettings, if it has one.
    /// </summary>
    private void UpdateOptionUIs()
    {
      if (m_OptionsList != null)
      {
        int nCount = m_OptionsList.Count;
        for (int i = 0; i < nCount; i++)
        {
          UpdateOptionUI(i);
        }
      }
    }

    /// <summary>
    /// Disables the list item of each row whose Enable flag is false, by looking up its generated
    /// container.
    /// </summary>
    private void UpdateDisableOptions()
    {
      for (int i = 0; i < listboxExportComputer.Items.Count; i++)
      {
        ExportComputerTab curWritingEngine = (ExportComputerTab)listboxExportComputer.Items[i];
        if (!curWritingEngine.Enable)
        {
          ListBoxItem item = (ListBoxItem)(listboxExportComputer.ItemContainerGenerator.ContainerFromIndex(i));
          item.IsEnabled = false;
        }
      }
    }

    private void UpdateEstSize()
    {
      if (m_OptionsList != null)
      {
        int nCount = m_OptionsList.Count;
        for (int i = 0; i < nCount; i++)
        {
          GetEstimateTalmedorSizeFormatAt(i);
        }
      }
    }

    private void UpdateAspectRatioMessage()
    {
      if (m_OptionsList != null)
      {
        int nCount = m_OptionsList.Count;
        for (int i = 0; i < nCount; i++)
        {
          object pAddonObj = m_OptionsList[i];
          System.Type addonType = pAddonObj.GetType();
          MethodInfo addonSetAspectInfo = addonType.GetMethod("SetTalmedorAspectInfo");
          if (addonSetAspectInfo != null)
          {
            object[] args = new object[] { m_nAspectRatioType };
            addonSetAspectInfo.Invoke(pAddonObj, args);
          }
        }
      }
    }

    /// <summary>
    /// Starts in the current path if it exists. A chosen folder the engine rejects leaves the path
    /// unchanged; the message is shown only when a parent Dialog is found, and that Dialog owns it.
    /// </summary>
    private void btnBrowse_Click(object sender, RoutedEventArgs e)
    {
      System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog();
      dlg.ShowNewFolderButton = true;
      dlg.Description = Properties.Resources.ExportComputerTabDllDestFolderSelMsg;

      if (Directory.Exists(txtOutputPath.Text))
      {
        dlg.SelectedPath = txtOutputPath.Text;
      }

      if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
      {
        // determine whether the directory is usable
        bool bUsable = false;
        m_ExportComputerTab.CheckFolderUsable(dlg.SelectedPath, out bUsable);
        if (bUsable)
        {
          txtOutputPath.Text = dlg.SelectedPath;
        }
        else
        {
          Dialog parentDialog = VisualTreeWalker.FindVisualParent<Dialog>(this);
          if (parentDialog != null)
          {
            MessageBox.Show(parentDialog, Properties.Resources.ExportComputerTabFolderAccessDeniedMsg,
              Properties.Resources.ExportComputerTabErrorMsgboxCommonTitle);
          }
        }
      }
    }

    /// <summary>
    /// Skips the disk query until the options are loaded and the typed text names an existing
    /// folder, so partial paths typed by hand are ignored.
    /// </summary>
    private void txtOutputPath_TextChanged(object sender, TextChangedEventArgs e)
    {
      if (m_OptionsList != null && m_OptionsList.Count > 0)
      {
        string sPath = txtOutputPath.Text;
        if (Directory.Exists(sPath))
        {
          UpdateFreeDiscSpace();
        }
      }
    }

    private void UpdateFreeDiscSpace()
    {
      // The free space is read for the drive root; "C:\Videos" gives "C:\".
      string pPath = Path.GetPathRoot(txtOutputPath.Text);
      ulong FreeBytesAvailable;
      ulong TotalNumberOfBytes;
      ulong TotalNumberOfFreeBytes;
      GetDiskFreeSpaceEx(pPath, out FreeBytesAvailable, out TotalNumberOfBytes, out TotalNumberOfFreeBytes);

      // The call's return value is not checked.
      tbkAvailableSpace.Text = Properties.Resources.ExportComputerTabDllSpaceAvailMsg + GetSpaceAmtStr(FreeBytesAvailable);
    }

    /// <summary>
    /// Sends the current total duration to add-on i, then stores its estimate in MiB as that row's
    /// size text. Returns 0 when the add-on has no GetEstimateTalmedorSize.
    /// </summary>
    private double GetEstimateTalmedorSizeFormatAt(int i)
    {
      double uTalmedorSize = 0;

      // Relies on m_OptionsList and m_ExportComputerTabList sharing the same index order.
      object pAddonObj = m_OptionsList[i];
      System.Type addonType = pAddonObj.GetType();
      MethodInfo addonTotalTalmedorDur = addonType.GetMethod("SetTotalTalmedorDuration");
      if (addonTotalTalmedorDur != null)
      {
        object[] args = new object[] { m_fTotalTalmedorDur };
        addonTotalTalmedorDur.Invoke(pAddonObj, args);
      }

      MethodInfo addonGetEstSize = addonType.GetMethod("GetEstimateTalmedorSize");
      if (addonGetEstSize != null)
      {
        object returnValue = addonGetEstSize.Invoke(pAddonObj, null);
        uTalmedorSize = Convert.ToDouble(returnValue);

        uTalmedorSize /= 1024 * 1024;
        
        // Parse and format string
        NumberFormatInfo nfi = new NumberFormatInfo();
        nfi.NumberDecimalDigits = 2;
        string sSize = uTalmedorSize.ToString("f", nfi);

        m_ExportComputerTabList[i].TalmedorSize = sSize;
      }

      return uTalmedorSize;
    }

    /// <summary>
    /// Asks add-on i to reload its settings UI, if it has InitSettings.
    /// </summary>
    private void UpdateOptionUI(int i)
    {
      object pAddonObj = m_OptionsList[i];
      System.Type addonType = pAddonObj.GetType();
      MethodInfo addonInit = addonType.GetMethod("InitSettings");
      if (addonInit != null)
      {
        addonInit.Invoke(pAddonObj, null);   
      }
    }

    /// <summary>
    /// At 1 GiB or more, one decimal in gigabytes: 5368709120 bytes gives "5.0". From 1 MiB, whole
    /// megabytes truncated: 1572864 bytes gives 1. Anything smaller shows "0".
    /// </summary>
    private string GetSpaceAmtStr(ulong nMediaCapacity)
    {
      string sMediaCapacity = "";
      if (nMediaCapacity >= 1073741824)
      {
        double GBSize = nMediaCapacity / 1073741824.0;

        // Formatted with the current culture, unlike the size estimates.
        sMediaCapacity = String.Format("{0:0.0}", GBSize);
        sMediaCapacity += " ";
        sMediaCapacity += Properties.Resources.ExportComputerTabDllGBText;
      }
      else if (nMediaCapacity >= 1048576)
      {
        int MBSize = Convert.ToInt32(nMediaCapacity / 1048576);
        sMediaCapacity = MBSize.ToString(m_NumberFormatInfo);
        sMediaCapacity += " ";
        sMediaCapacity += Properties.Resources.ExportComputerTabDllMBText;
      }
      else
      {
        sMediaCapacity = "0 " + Properties.Resources.ExportComputerTabDllMBText;
      }

      return sMediaCapacity;
    }

    /// <summary>
    /// Opens a fixed web address with the shell's default handler.
    /// </summary>
    private void btnImgLogo_Click(object sender, RoutedEventArgs e)
    {
        System.Diagnostics.Process hlinkProcess = new System.Diagnostics.Process();
        System.Diagnostics.ProcessStartInfo hlinkProcessStartInfo = new System.Diagnostics.ProcessStartInfo();
        hlinkProcessStartInfo.FileName = "http://vendor.example/campaign/1919";
        hlinkProcessStartInfo.UseShellExecute = true;
        hlinkProcessStartInfo.Verb = "open";
        hlinkProcessStartInfo.CreateNoWindow = false;
        hlinkProcess.StartInfo = hlinkProcessStartInfo;
        hlinkProcess.Start();
    }
	}
}
