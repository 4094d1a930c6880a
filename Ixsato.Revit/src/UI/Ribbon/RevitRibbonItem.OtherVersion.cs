/*
 * Base class for the ribbon models. It captures the Revit application and context services from
 * ServiceManager, tracks whether the UI has been initialized, and raises PropertyChanged for the
 * generators and bindings that watch it.
 */
using Ixsato.Core;
using Ixsato.Revit.Services;
using System;
using System.ComponentModel;

namespace Ixsato.Revit.UI.Ribbon;

public abstract class RevitRibbonItem : INotifyPropertyChanged
{
    #region Private resources

    private PropertyChangedEventHandler _propertyChangedHandler;

    #endregion

    #region Constructor

    protected RevitRibbonItem()
    {
        // Each callback stores the service when ServiceManager supplies it; the two properties are
        // only set once these callbacks have run.
        ServiceManager.OnInitialized<IRevitApplicationService>(s =>
        {
            RevitApplicationService = s;
        }, true);
        ServiceManager.OnInitialized<IRevitContextService>(s =>
        {
            RevitContextService = s;
        }, true);
    }

    #endregion

    #region Internal and protected methods

    protected Services.IRevitApplicationService RevitApplicationService { get; private set; }
    protected Services.IRevitContextService RevitContextService { get; private set; }

    protected bool UIIsAlreadyInitialized { get; private set; }

    /// <summary>
    /// The checkbox and combobox overrides set their defaults first and then call this, so
    /// UIIsAlreadyInitialized turns true only after those defaults are in place.
    /// </summary>
    protected internal virtual void OnInitialized()
    {
        UIIsAlreadyInitialized = true;
    }

    #endregion

    #region Protected methods

    protected void ThrowIfAlreadyInitialized()
    {
        if (UIIsAlreadyInitialized)
        {
            throw new InvalidOperationException("UI is already initialized");
        }
    }

    #endregion
    #region INotifyPropertyChanged

    private static object _staticLock = new();

    public event PropertyChangedEventHandler PropertyChanged
    {
        add { _propertyChangedHandler += value; }
        remove { _propertyChangedHandler -= value; }
    }

    /// <summary>
    /// Raises one event per given name; with no subscribers it returns at once.
    /// </summary>
    protected void OnPropertyChanged(params string[] propertiesNames)
    {
        if (_propertyChangedHandler == null)
        {
            return;
        }
        foreach (string propertyName in propertiesNames)
        {
            _propertyChangedHandler(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    #endregion
}
