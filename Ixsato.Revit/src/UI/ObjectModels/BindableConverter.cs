/*
 * Two-way binding adapter that shows a TBase source value, read by a getter and written by an
 * optional setter, as a Value of type T. It reports conversion and validation problems through
 * INotifyDataErrorInfo. Reads are lazy: the source is read, validated and converted again only
 * after RaiseValueChanged marks the cached value stale. Writes store the raw input, convert it
 * back, validate it and call the setter only when no errors remain. Errors for Value are kept in
 * ErrorDictionary, which HasErrors and GetErrors read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Trace = System.Diagnostics.Trace;

namespace Ixsato.Revit.UI.ObjectModels
{
    public abstract class BindableConverter<TBase, T> : IBindableConverter<T>, INotifyPropertyChanged, INotifyDataErrorInfo
    {
        private T _value;
        /// <summary>
        /// Starts true so the first read of Value pulls from the getter. It is reset after every
        /// read attempt, including one that threw.
        /// </summary>
        private bool _invalidValue = true;
        /// <summary>
        /// Protected so subclasses using the parameterless constructor can assign it. If it is
        /// still null, reading Value throws inside the try, traces the message and returns the
        /// default.
        /// </summary>
        protected Func<TBase> _get;
        protected Action<TBase> _set;

        protected abstract bool TryConvertToTBase(T value, out TBase convertValue, out IList<IErrorInfo> errorList);
        protected abstract bool TryConvertFromTBase(TBase value, out T convertValue, out IList<IErrorInfo> errorList);

        protected BindableConverter()
        {
            ErrorDictionary = new Dictionary<string, IEnumerable>();
        }

        /// <summary>
        /// set may be null. The Value setter then keeps the input but converts nothing, writes
        /// nothing and raises no events.
        /// </summary>
        public BindableConverter(Func<TBase> get, Action<TBase> set = null) : this()
        {
            _get = get ?? throw new ArgumentNullException(nameof(get));
            _set = set;
        }

        public T Value
        {
            get
            {
                if (_invalidValue)
                {
                    try
                    {
                        var baseValue = _get();
                        // Validation runs on the source value before conversion. When it reports
                        // errors, conversion is skipped and _value keeps its earlier content.
                        var errorList = Validate(baseValue);

                        // A failed conversion replaces errorList with the converter's list. If
                        // that list is empty or null, _value stays as it was and the error entry
                        // is cleared, which is how UnitBindableParser behaves when it has no
                        // document.
                        if ((errorList == null || !errorList.Any()) && TryConvertFromTBase(baseValue, out T value, out errorList))
                        {
                            _value = value;
                        }

                        if (errorList == null || !errorList.Any())
                        {
                            ErrorDictionary.Remove(nameof(Value));
                        }
                        else
                        {
                            ErrorDictionary[nameof(Value)] = errorList;
                        }
                        // Raised on every refresh, even when the error state has not changed.
                        OnErrorsChanged(new[] { nameof(Value) });
                    }
                    catch (Exception e)
                    {
                        Trace.WriteLine(e.Message);
                    }
                    finally
                    {
                        // Set in finally so a throwing getter isn't retried on every read. The old
                        // or default value is returned until RaiseValueChanged is called.
                        _invalidValue = false;
                    }
                }
                return _value;
            }
            set
            {
                // The raw input is kept even when it is invalid, so the binding still shows what
                // was typed. _invalidValue isn't touched, so the next read returns this input
                // rather than the source.
                _value = value;

                try
                {
                    if (_set == null)
                        return;

                    IList<IErrorInfo> errorList = null;

                    // Validation runs only after a successful conversion. Otherwise the
                    // converter's own errors are the ones recorded.
                    if (TryConvertToTBase(value, out TBase convertValue, out errorList))
                    {
                        //_value is convertable to TBase instance
                        //TBase instance is valid
                        errorList = Validate(convertValue);
                    }

                    if (errorList == null || !errorList.Any())
                    {
                        //error is clear => set TBase value
                        ErrorDictionary.Remove(nameof(Value));
                        // The source is updated before the events are raised, so handlers already
                        // see the new source value.
                        _set(convertValue);
                    }
                    else
                    {
                        //TBase value is'nt set
                        //error list shall be explain what is invalid
                        //Possibility : _value is'nt convertable to TBase instance
                        //              or _value converted is invalid or is to out of range
                        ErrorDictionary[nameof(Value)] = errorList;
                    }
                    OnErrorsChanged(new[] { "Value" });
                    OnPropertyChanged(new[] { "Value" });
                }
                catch (Exception e)
                {
                    Trace.WriteLine(e.Message);
                }
            }
        }

        protected T ValueBase { get { return _value; } }
        public bool UpdateBaseValueWhenError { get; }

        /// <summary>
        /// Marks the cache stale and announces Value, so the next read runs the getter, validation
        /// and conversion again.
        /// </summary>
        public void RaiseValueChanged()
        {
            _invalidValue = true;
            OnPropertyChanged(nameof(Value));
        }
        protected virtual IList<IErrorInfo> Validate(TBase value)
        {
            return null;
        }

        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Each property's notification runs inside its own try, so one that throws is traced and
        /// the remaining names are still announced.
        /// </summary>
        protected void OnPropertyChanged(params string[] propertiesNames)
        {
            if (PropertyChanged == null)
                return;
            foreach (var propertyName in propertiesNames)
            {
                try
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
                catch (Exception e)
                {
                    Trace.WriteLine(e);
                }
            }
        }
        #endregion

        #region INotifyDataErrorInfo
        public bool HasErrors => ErrorDictionary.Any();

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        protected void OnErrorsChanged(params string[] propertiesNames)
        {
            if (ErrorsChanged == null)
                return;
            foreach (var propertyName in propertiesNames)
            {
                try
                {
                    ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
                }
                catch (Exception e)
                {
                    Trace.WriteLine(e);
                }
            }
        }

        /// <summary>
        /// Returns null rather than an empty sequence when the property has no errors.
        /// </summary>
        public IEnumerable GetErrors(string propertyName)
        {
            if (ErrorDictionary.TryGetValue(propertyName, out IEnumerable enumerable))
                return enumerable;
            return null;
        }
        #endregion

        /// <summary>
        /// Keyed by property name. This class writes only the "Value" key, so HasErrors reflects
        /// Value alone.
        /// </summary>
        protected Dictionary<string, IEnumerable> ErrorDictionary { get; }
    }
}
