/*
 * Holds one row of the export format list: format name, description, estimated size text, whether
 * the format can be chosen, and the add-on's settings control. Only the size text notifies bound
 * views, so it can be refreshed after the row is shown.
 */
using System.ComponentModel;
using System.Windows.Controls;
using System.Collections.ObjectModel;

namespace ExportComputerTabDll
{
  public class ExportComputerTab : INotifyPropertyChanged
  {
    private string _format;
    private string _formatDescrp;
    private string _talmedorSize;
    private bool _bEnable;
    private UserControl _formatSettings;

    public string Format { get { return _format; } set { _format = value; } }

    public string FormatDescrp { get { return _formatDescrp; } set { _formatDescrp = value; } }

    /// <summary>
    /// Only TalmedorSize raises PropertyChanged. Changes to the other properties after construction
    /// do not reach the listbox.
    /// </summary>
    public string TalmedorSize { get { return _talmedorSize; } set { _talmedorSize = value; OnPropertyChanged("TalmedorSize"); } }

    public bool Enable { get { return _bEnable; } set { _bEnable = value; } }

    public UserControl FormatSettings { get { return _formatSettings; } set { _formatSettings = value; } }

    #region INotifyPropertyChanged Members

    public event PropertyChangedEventHandler PropertyChanged;

    #endregion

		public ExportComputerTab(string format, string descrp, string size, bool bEnable)
    {
      Format = format;
      FormatDescrp = descrp;
      TalmedorSize = size;
      Enable = bEnable;
    }

    public ExportComputerTab(string format, string descrp, string size, bool bEnable, UserControl usrCtrl)
    {
      Format = format;
      FormatDescrp = descrp;
      TalmedorSize = size;
      Enable = bEnable;
      FormatSettings = usrCtrl;
    }

		/// <summary>
		/// The handler is copied to a local first, so a subscriber removed between the null check
		/// and the call cannot cause a null dereference.
		/// </summary>
		protected void OnPropertyChanged(string name)
		{
			PropertyChangedEventHandler v = this.PropertyChanged;
			if (v != null)
			{
				v(this, new PropertyChangedEventArgs(name));
			}
		}
	}

  /// <summary>
  /// ShareComputerTab.InitEngine fetches an instance of this collection from its resources under
  /// the key "ExportComputerTabList" and appends one row per loaded add-on.
  /// </summary>
  public class ExportComputerTabList : ObservableCollection<ExportComputerTab>
  {
  }
}
