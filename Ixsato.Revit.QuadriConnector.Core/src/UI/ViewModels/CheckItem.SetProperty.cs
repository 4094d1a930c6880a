using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Ixsato.Revit.QuadriConnector.Core.UI.ViewModels
{
    public partial class CheckItem
    {
        /// <summary>
        /// Sets the field and raises PropertyChanged for the calling property when the value changes.
        /// </summary>
        protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
            => SetProperty(ref field, value, new[] { propertyName });

        /// <summary>
        /// Sets the field and raises PropertyChanged for each of the given names when the value changes.
        /// </summary>
        protected bool SetProperty<T>(ref T field, T value, string[] propertyNames)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;

            field = value;
            OnPropertyChanged(propertyNames);
            return true;
        }

        /// <summary>
        /// Sets the check state; with <paramref name="raiseEvents"/> a change is first offered to the
        /// BeforCheckedChanged handlers (which may cancel it) and then reported through AfterCheckedChanged.
        /// Setting the state a node already has changes nothing and raises nothing.
        /// </summary>
        public void SetIsChecked(bool? value, bool raiseEvents)
        {
            var oldValue = CheckState;
            var newValue = value switch { true => CheckState.Checked, null => CheckState.Indeterminate, false => CheckState.Unchecked };
            if (oldValue == newValue)
                return;

            if (!raiseEvents)
            {
                CheckState = newValue;
                return;
            }

            var before = new BeforeCheckEventArgs(oldValue, newValue);
            OnBeforCheckedChanged(before);
            if (before.Cancel)
                return;

            CheckState = newValue;
            OnAfterCheckedChanged(new AfterCheckEventArgs(newValue, oldValue));
        }
    }
}
