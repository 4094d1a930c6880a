/*
 * Integer edited as text. The source int is shown with ToString, input is parsed with
 * int.TryParse, and the result is checked against the inclusive MinValue to MaxValue range. Each
 * range setter keeps min no greater than max by moving the other bound with it. Every range change
 * marks the value stale, so the source is checked again against the new range on the next read.
 */
using System;
using System.Collections.Generic;

namespace Ixsato.Revit.UI.ObjectModels
{
    //Convert int <=> string
    //Validate int limit
    public class IntBindableParser : BindableConverter<int, string>
    {
        private int _minValue;
        private int _maxValue;

        public IntBindableParser(Func<int> get, Action<int> set) : base(get, set)
        {
            // The full int range by default, so only parse failures produce errors until bounds
            // are set.
            MinValue = int.MinValue;
            MaxValue = int.MaxValue;
        }

        public int MinValue
        {
            get { return _minValue; }
            set
            {
                bool raiseMaxValueChanged = false;

                if (_minValue == value)
                    return;

                //éviter max < min quand on modifie min
                if (_maxValue < value)
                {
                    // Example: with range 0..10, setting MinValue to 20 also moves MaxValue to 20,
                    // giving 20..20.
                    _maxValue = value;
                    raiseMaxValueChanged = true;
                }

                _minValue = value;
                OnPropertyChanged(nameof(MinValue));

                if (raiseMaxValueChanged)
                    OnPropertyChanged(nameof(MaxValue));

                RaiseValueChanged();
            }
        }

        public int MaxValue
        {
            get { return _maxValue; }
            set
            {
                bool raiseMinValueChanged = false;

                if (_maxValue == value)
                    return;

                //éviter max < min quand on modifie max
                if (value < _minValue)
                {
                    // Example: with range 5..10, setting MaxValue to 3 also moves MinValue to 3,
                    // giving 3..3.
                    _minValue = value;
                    raiseMinValueChanged = true;
                }

                _maxValue = value;

                if (raiseMinValueChanged)
                    OnPropertyChanged(nameof(MinValue));

                OnPropertyChanged(nameof(MaxValue));

                RaiseValueChanged();
            }
        }

        protected override bool TryConvertToTBase(string value, out int convertValue, out IList<IErrorInfo> errorList)
        {
            errorList = null;
            // Parsing uses the current culture and integer style, so "12.5" and "1 000" fail while
            // " 42 " and "-7" succeed.
            if (!int.TryParse(value, out convertValue))
            {
                errorList = new List<IErrorInfo> { new InvalidParseErrorInfo() };
                return false;
            }
            return true;
        }

        protected override bool TryConvertFromTBase(int value, out string convertValue, out IList<IErrorInfo> errorList)
        {
            errorList = null;
            convertValue = value.ToString();
            return true;
        }

        protected override IList<IErrorInfo> Validate(int value)
        {
            //Validation
            if (value < MinValue || MaxValue < value)
            {
                // Out-of-range values use the same InvalidParseErrorInfo as parse failures. The
                // bounds are inclusive: with 0..10, the value 10 passes and 11 fails.
                return new List<IErrorInfo> { new InvalidParseErrorInfo() };
            }
            return null;
        }
    }
}
