/*
 * Common base of the ribbon item models. It gathers the application and context services through
 * ServiceManager callbacks registered in the constructor, and it tracks whether the UI was
 * initialized. It also raises PropertyChanged for one or more property names at once. The checkbox
 * and combobox overrides of OnInitialized set their defaults and then call the base.
 */
using System;
using System.ComponentModel;
using Ixsato.Core;
using Ixsato.Core.Extensions;
using Ixsato.Revit.Services;

namespace Ixsato.Revit.UI.Ribbon
{
    public abstract class RevitRibbonItem : INotifyPropertyChanged
    {
        private static object _staticLock = new object();

        #region private variables

        private PropertyChangedEventHandler _propertyChangedHandler;

        #endregion

        #region constructor

        protected RevitRibbonItem()
        {
            // The service properties stay null until ServiceManager hands over each service
            // through these callbacks.
            ServiceManager.OnInitialized<IRevitApplicationService>(s =>
            {
                this.RevitApplicationService = s;
            }, true);
            
            ServiceManager.OnInitialized<IRevitContextService>(s =>
            {
                this.RevitContextService = s;
            }, true);
        }

        #endregion

        #region protected properties

        protected IRevitApplicationService RevitApplicationService { get; private set; }

        protected IRevitContextService RevitContextService { get; private set; }

        protected bool UIIsAlreadyInitialized { get; private set; }

        #endregion

        #region internal methods

        protected internal virtual void OnInitialized()
        {
            this.UIIsAlreadyInitialized = true;
        }

        #endregion

        #region protected methods

        /// <summary>
        /// Lets a subclass refuse a change once OnInitialized has run, by throwing
        /// InvalidOperationException.
        /// </summary>
        protected void ThrowIfAlreadyInitialized()
        {
            if (this.UIIsAlreadyInitialized)
            {
                throw new InvalidOperationException("UI is already initialized");
            }
        }

        #endregion

        #region interface implementations

        public event PropertyChangedEventHandler PropertyChanged
        {
            // Handlers are kept in a private delegate field, so OnPropertyChanged can invoke them
            // directly.
            add => this._propertyChangedHandler += value;
            remove => this._propertyChangedHandler -= value;
        }

        #endregion

        #region protected methods

        /// <summary>
        /// Raises one event per name, in the order given. With no subscribers, or with no names,
        /// nothing happens.
        /// </summary>
        protected void OnPropertyChanged(params string[] propertiesNames)
        {
            if (this._propertyChangedHandler == null)
            {
                return;
            }

            foreach (string propertyName in propertiesNames)
            {
                this._propertyChangedHandler.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
