/*
 * Bindable wrapper holding one Value with change notification and validation errors.
 */
using System.ComponentModel;

namespace Ixsato.Revit.UI.ObjectModels
{
    public interface IBindableConverter<T>
        : INotifyPropertyChanged, INotifyDataErrorInfo
    {
        T Value { get; set; }
    }
}
