/*
 * Two-way binding adapter between an int source and its text. Text is parsed with int.TryParse,
 * ints are formatted with ToString, and Validate rejects values outside the inclusive range from
 * MinValue to MaxValue. The bounds start at the full int range, and the two setters keep them in
 * order.
 */
using System;
using System.Collections.Generic;

namespace Ixsato.Revit.UI.ObjectModels
{
    public class IntBindableParser : BindableConverter<int, string>
    {
        private int _minValue;
        private int _maxValue;

        public IntBindableParser(Func<int> get, Action<int> set) : base(get, set)
        {
            MinValue = int.MinValue;
            MaxValue = int.MaxValue;
        }

        public int MinValue
        {
            get => _minValue;
            set
            {
                // Raising MinValue above MaxValue pulls MaxValue up with it. For example, the
                // range 0..10 with MinValue = 15 becomes 15..15, and change notifications fire for
                // both properties.
                var doMaxValueChanged = false;
                if (_minValue == value)
                {
                    return;
                }

                if (_maxValue < value)
                {
                    _maxValue = value;
                    doMaxValueChanged = true;
                }
                _minValue = value;

                OnPropertyChanged(nameof(MinValue));
                if (doMaxValueChanged)
                {
                    OnPropertyChanged(nameof(MaxValue));
                }

                RaiseValueChanged();
            }
        }

        public int MaxValue
        {
            get => _maxValue;
            set
            {
                var doMinValueChanged = false;
                if (_maxValue == value)
                {
                    return;
                }

                // Works like MinValue in reverse: lowering MaxValue below MinValue pulls MinValue
                // down. For example, 5..10 with MaxValue = 2 becomes 2..2.
                if (value < _minValue)
                {
                    _minValue = value;
                    doMinValueChanged = true;
                }
                _maxValue = value;

                if (doMinValueChanged)
                {
                    OnPropertyChanged(nameof(MinValue));
                }

                OnPropertyChanged(nameof(MaxValue));

                RaiseValueChanged();
            }
        }

        protected override bool TryConvertToTBase(string value, out int convertValue, out IList<IErrorInfo> errorList)
        {
            errorList = null;
            // int.TryParse uses the current culture and fails on null, empty or non-integer text,
            // and on numbers outside the int range, such as "3.5" or "99999999999".
            if (!int.TryParse(value, out convertValue))
            {
                errorList = new List<IErrorInfo>() { new InvalidParseErrorInfo() };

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
            // Both bounds are inclusive. An out-of-range value reports the same
            // InvalidParseErrorInfo as unparsable text, and a null result means the value is
            // valid.
            if (value < MinValue || MaxValue < value)
            {
                return new List<IErrorInfo>() { new InvalidParseErrorInfo() };
            }

            return null;
        }
    }

    public class InvalidParseErrorInfo : IErrorInfo
    {
        public string Message => "Invalid parse";
    }
}
