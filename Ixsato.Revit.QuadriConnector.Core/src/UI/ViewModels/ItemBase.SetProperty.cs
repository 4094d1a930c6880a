using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Ixsato.Revit.QuadriConnector.Core.UI.ViewModels
{
    public abstract partial class ItemBase
    {
        /// <summary>
        /// Sets the field and raises PropertyChanged for the calling property when the value changes.
        /// </summary>
        protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;

            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }
    }
}
