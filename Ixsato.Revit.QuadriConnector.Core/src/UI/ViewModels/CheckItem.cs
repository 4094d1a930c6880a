/*
 * View-model for a checkbox that holds a header, visibility, enabled flag and a three-state check
 * value, with each setter raising PropertyChanged through SetProperty. IsChecked maps the
 * three-state CheckState to a nullable bool, so Indeterminate reads as null, and its setter hands
 * the value to SetIsChecked. Two events carry a check change: BeforCheckedChanged, whose args
 * carry a settable Cancel flag along with the current and new state, and AfterCheckedChanged,
 * which reports the new and old state. The generic subclass adds a Tag object whose changes are
 * notified the same way.
 */
using System;
using System.ComponentModel;
using System.Windows;

namespace Ixsato.Revit.QuadriConnector.Core.UI.ViewModels
{
    /// <summary>
    /// Represents a checkbox.
    /// </summary>
    public partial class CheckItem : System.Windows.Threading.DispatcherObject, INotifyPropertyChanged, IDisposable, IComparable<CheckItem>
    {
        public readonly object _lock = new();
        /// <summary>
        /// Set to true by Dispose and tested by _throwIfDisposed.
        /// </summary>
        public bool _isDisposed;
        protected string _header;
        private Visibility _Visibility = Visibility.Visible;
        protected bool _IsEnabled = true;
        /// <summary>
        /// Starts as Unchecked, so IsChecked reads false until something sets it.
        /// </summary>
        protected CheckState _CheckState = CheckState.Unchecked;

        #region Constructors

        /// <summary>
        /// Leaves _header null, so Header reads null until it is set.
        /// </summary>
        protected CheckItem()
        {

        }

        public CheckItem(string header)
        {
            _header = header;
        }

        #endregion Constructors

        #region Properties

        public string Header
        {
            get => _header;
            set => SetProperty(ref _header, value);
        }

        public Visibility Visibility
        {
            get => _Visibility;
            set => SetProperty(ref _Visibility, value);
        }

        public bool IsEnabled
        {
            get => _IsEnabled;
            set => SetProperty(ref _IsEnabled, value);
        }

        public CheckState CheckState
        {
            get => _CheckState;
            // Both names are raised, so a binding on IsChecked refreshes when CheckState is
            // assigned directly.
            set => SetProperty(ref _CheckState, value,
                new string[] { nameof(CheckState), nameof(IsChecked) });
        }

        public bool? IsChecked
        {
            // Each of the three known states maps to a value, for example Indeterminate gives
            // null; any other value cast into the enum throws InvalidOperationException.
            get => CheckState switch
            {
                CheckState.Checked => true,
                CheckState.Indeterminate => null,
                CheckState.Unchecked => false,
                _ => throw new InvalidOperationException(),
            };
            // The setter goes through CheckState so bindings to either property get notified, and raises the
            // check events that the trees follow.
            set => SetIsChecked(value, true);
        }

        #endregion Properties

        #region INotifyPropertyChanged

        private event PropertyChangedEventHandler _propertyChanged;
        /// <summary>
        /// Handlers are kept in the private delegate, which OnPropertyChanged invokes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add => _propertyChanged += value;
            remove => _propertyChanged -= value;
        }

        /// <summary>
        /// Raises one event per name, in the order given; with no names nothing is raised, and with
        /// no subscribers the null-conditional call does nothing.
        /// </summary>
        protected void OnPropertyChanged(params string[] propertiesNames)
        {
            foreach (var propertyName in propertiesNames)
            {
                _propertyChanged?.Invoke(this, new(propertyName));
            }
        }

        #endregion INotifyPropertyChanged

        #region IDispose

        /// <summary>
        /// Only sets the flag; handlers on the three events stay attached.
        /// </summary>
        public virtual void Dispose()
        {
            _isDisposed = true;
        }

        /// <summary>
        /// The message uses the runtime type name, so for a CheckItem&lt;string&gt; it is
        /// "CheckItem`1".
        /// </summary>
        protected void _throwIfDisposed()
        {
            if (_isDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        #endregion IDispose

        #region BeforeCheckedChanged

        #region BeforeCheckEventArgs

        /// <summary>
        /// The constructor is internal, so only code in this assembly creates these args; Cancel
        /// starts as false.
        /// </summary>
        public class BeforeCheckEventArgs : EventArgs
        {
            private bool canceled;
            private CheckState currentValue, newValue;

            internal BeforeCheckEventArgs(CheckState currentValue, CheckState newValue)
            {
                Cancel = false;
                CurrentValue = currentValue;
                NewValue = newValue;
            }

            public bool Cancel
            {
                get => canceled;
                set => canceled = value;
            }

            public CheckState CurrentValue
            {
                get => currentValue;
                private set => currentValue = value;
            }

            public CheckState NewValue
            {
                get => newValue;
                private set => newValue = value;
            }
        }

        #endregion BeforeCheckEventArgs

        private EventHandler<BeforeCheckEventArgs> _beforeCheckedChanged;
        /// <summary>
        /// Handlers run in subscription order with the same args object, so a later handler sees a
        /// Cancel set by an earlier one.
        /// </summary>
        public event EventHandler<BeforeCheckEventArgs> BeforCheckedChanged
        {
            add => _beforeCheckedChanged += value;
            remove => _beforeCheckedChanged -= value;
        }

        protected void OnBeforCheckedChanged(BeforeCheckEventArgs eventargs)
        {
            _beforeCheckedChanged?.Invoke(this, eventargs);
        }

        #endregion BeforeCheckedChanged

        #region AfterCheckedChanged

        #region AfterCheckEventArgs

        public class AfterCheckEventArgs : EventArgs
        {
            private CheckState oldValue, newValue;

            /// <summary>
            /// Takes the new state first and the old state second, the reverse of
            /// BeforeCheckEventArgs, which takes the current state before the new one.
            /// </summary>
            internal AfterCheckEventArgs(CheckState newValue, CheckState oldValue)
            {
                NewValue = newValue;
                OldValue = oldValue;
            }

            public CheckState NewValue
            {
                get => newValue;
                private set => newValue = value;
            }

            public CheckState OldValue
            {
                get => oldValue;
                private set => oldValue = value;
            }
        }

        #endregion AfterCheckEventArgs

        private EventHandler<AfterCheckEventArgs> _afterCheckedChanged;
        public event EventHandler<AfterCheckEventArgs> AfterCheckedChanged
        {
            add => _afterCheckedChanged += value;
            remove => _afterCheckedChanged -= value;
        }

        protected void OnAfterCheckedChanged(AfterCheckEventArgs eventargs)
        {
            _afterCheckedChanged?.Invoke(this, eventargs);
        }

        #endregion AfterCheckedChanged

        #region Sorted

        public int CompareTo(CheckItem other)
        {
            return 0;
        }

        #endregion Sorted
    }
    /// <summary>
    /// Represents a checkbox with an assiocatd object.
    /// </summary>
    public class CheckItem<T> : CheckItem
    {
        private T _tag = default;

        protected CheckItem() : base() { }

        public CheckItem(string header)
            : base(header)
        {

        }

        /// <summary>
        /// Stores the tag directly without raising PropertyChanged, as nothing is bound yet during
        /// construction.
        /// </summary>
        public CheckItem(string header, T tag)
            : base(header)
        {
            _tag = tag;
        }

        public T Tag
        {
            get => _tag;
            set => SetProperty(ref _tag, value);
        }

    }
}
