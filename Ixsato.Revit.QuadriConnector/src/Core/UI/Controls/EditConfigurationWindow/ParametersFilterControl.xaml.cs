/*
 * WPF user control for the parameters filter page of the edit-configuration window. It exposes a
 * bindable EditConfigurationContext dependency property and a read-only CategoriesTypesVM
 * dependency property. It also implements INotifyPropertyChanged, with a helper that raises one
 * event for each property name passed in.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.EditConfigurationWindow;
using Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.EditConfigurationWindow.ParametersFilterControl;
using Ixsato.UI.WPF.Controls;

namespace Ixsato.Revit.QuadriConnector.Core.UI.Controls.EditConfigurationWindow
{
  /// <summary>
  /// Interaction logic for ParametersFilterControl.xaml
  /// </summary>
  public partial class ParametersFilterControl : UserControl, INotifyPropertyChanged
  {
    /// <summary>
    /// Registered with a null default and a callback that runs on each value change.
    /// </summary>
    private static readonly DependencyProperty EditConfigurationContextProperty =
      DependencyProperty.Register(
        nameof(EditConfigurationContext), typeof(EditConfigurationContext), typeof(ParametersFilterControl),
        new PropertyMetadata(null, EditConfigurationContextPropertyChanged));

    /// <summary>
    /// Read-only registration: only code holding this key can set the value, as the private setter
    /// does; bindings can read it but not write it.
    /// </summary>
    private static readonly DependencyPropertyKey CategoriesFilterPropertyKey =
      DependencyProperty.RegisterReadOnly(
        nameof(CategoriesTypesVM), typeof(CategoriesTypesVM), typeof(ParametersFilterControl),
        new PropertyMetadata(null));

    /// <summary>
    /// Public identifier of the read-only property, used by GetValue and by one-way bindings.
    /// </summary>
    public static readonly DependencyProperty CategoriesFilterProperty = CategoriesFilterPropertyKey.DependencyProperty;

    public ParametersFilterControl()
    {
      this.InitializeComponent();
    }

    public EditConfigurationContext EditConfigurationContext
    {
      // The wrapper goes through GetValue and SetValue so bindings, styles and the change callback
      // all see the same value.
      get => (EditConfigurationContext)GetValue(EditConfigurationContextProperty);
      set => SetValue(EditConfigurationContextProperty, value);
    }

    public CategoriesTypesVM CategoriesTypesVM
    {
      get => (CategoriesTypesVM)GetValue(CategoriesFilterProperty);
      private set => SetValue(CategoriesFilterPropertyKey, value);
    }

    private static void EditConfigurationContextPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
    }

    #region INotifyPropertyChanged

    /// <summary>
    /// Occurs when a property value changes.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Raises the <see cref="PropertyChanged"/> event.
    /// </summary>
    private void OnPropertyChanged(params string[] propertiesNames)
    {
      // params lets one call announce several properties; a call with no names raises nothing.
      foreach (var propertyName in propertiesNames)
      {
        // The null-conditional call skips raising when nobody has subscribed.
        this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
      }
    }
    #endregion
  }
}
