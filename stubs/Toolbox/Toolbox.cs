// Stand-in for the host's toolkit assembly (Toolbox), not the real one: only the members that
// ExportComputerTabDll and the stand-in add-on use.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Toolbox
{
  /// <summary>
  /// Base of the tab and of every add-on's settings control.
  /// </summary>
  public class AddonUserControl : UserControl
  {
    public event EventHandler SettingsUpdated;

    /// <summary>
    /// Raised by an add-on when the user changes one of its settings.
    /// </summary>
    protected void OnSettingsUpdated()
    {
      EventHandler v = this.SettingsUpdated;
      if (v != null)
      {
        v(this, EventArgs.Empty);
      }
    }
  }

  /// <summary>
  /// The host's dialog window.
  /// </summary>
  public class Dialog : Window
  {
  }

  public static class VisualTreeWalker
  {
    /// <summary>
    /// Returns the nearest visual ancestor of type T, or null when there is none.
    /// </summary>
    public static T FindVisualParent<T>(DependencyObject child) where T : DependencyObject
    {
      DependencyObject parent = VisualTreeHelper.GetParent(child);
      while (parent != null && !(parent is T))
      {
        parent = VisualTreeHelper.GetParent(parent);
      }
      return parent as T;
    }
  }
}
