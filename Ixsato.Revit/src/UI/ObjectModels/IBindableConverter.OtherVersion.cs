/*
 * Bindable value holder reporting property changes and validation errors through standard .NET
 * interfaces.
 */
using System.ComponentModel;

namespace Ixsato.Revit.UI.ObjectModels
{
    public interface IBindableConverter<T> : INotifyPropertyChanged, INotifyDataErrorInfo
    {
        T? Value { get; set; }
    }
}
