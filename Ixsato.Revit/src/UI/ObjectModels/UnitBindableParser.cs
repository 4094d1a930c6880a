/*
 * Converts a double to and from text with Revit's unit formatting, for either a spec or a unit
 * identifier passed at construction. Parsing and formatting use the units of the assigned
 * Document, which are read once and cached until Document changes. The editing flag passed to
 * UnitFormatUtils.Format is true only when a setter delegate was supplied.
 */
using Ixsato.Revit.Comparers;
using Ixsato.Revit.Helpers;
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;

namespace Ixsato.Revit.UI.ObjectModels
{
    public class UnitBindableParser : BindableConverter<double, string>
    {
        private Document _document;
        private Units _units;
        private bool _forEditing = false;

        public UnitBindableParser(Func<double> get, Action<double> set = null, ForgeTypeId specOrUnitType = null, double accuracy = 1.0) : base(get, set)
        {
            _forEditing = set != null;
            // The identifier is sorted once: a unit goes to UnitType and a measurable spec goes to
            // SpecType. Any other identifier leaves both null, so later conversions reach the
            // NotImplementedException branches.
            if (UnitUtils.IsUnit(specOrUnitType))
            {
                UnitType = specOrUnitType;
            }
            else if (UnitUtils.IsMeasurableSpec(specOrUnitType))
            {
                SpecType = specOrUnitType;
            }

            Accuracy = accuracy;
        }

        public ForgeTypeId SpecType { get; }
        public ForgeTypeId UnitType { get; }
        public double Accuracy { get; }

        public Document Document
        {
            get => _document;
            set
            {
                // Assigning a document that DocumentComparer judges equal changes nothing.
                // Otherwise the cached Units is cleared, so the next read takes the units of the
                // new document.
                if (DocumentComparer.EqualsDocument(_document, value))
                {
                    return;
                }

                _document = value;
                _units = null;
                RaiseValueChanged();

                OnPropertyChanged(nameof(Document), nameof(Accuracy));
            }
        }

        private Units Units
        {
            get
            {
                if (_units == null)
                {
                    _units = Document?.GetUnits();
                }

                return _units;
            }
        }

        protected override bool TryConvertToTBase(string value, out double convertValue, out IList<IErrorInfo> errorList)
        {
            errorList = null;

            bool success;

            if (SpecType != null && Units != null)
            {
                success = UnitFormatUtils.TryParse(Units, SpecType, value, out convertValue);
            }
            else if (UnitType != null)
            {
                // The unit is mapped to its spec type because UnitFormatUtils parses and formats
                // by spec.
                var specType = Ixsato.Revit.Helpers.UnitTypeHelper.GetSpecType(UnitType);
                success = UnitFormatUtils.TryParse(Units, specType, value, out convertValue);
            }
            else
            {
                throw new NotImplementedException();
            }

            if (!success)
            {
                errorList = new List<IErrorInfo>() { new InvalidParseErrorInfo() };

                return false;
            }

            return true;
        }

        protected override bool TryConvertFromTBase(double value, out string convertValue, out IList<IErrorInfo> errorList)
        {
            errorList = null;
            convertValue = null;

            // Returns false with a null string when there is no document or the document is no
            // longer valid, because formatting needs its units.
            if (Document == null)
            {
                return false;
            }

            if (!Document.IsValidObject)
            {
                return false;
            }

            if (SpecType != null)
            {
                convertValue = UnitFormatUtils.Format(Units, SpecType, value, _forEditing);
            }
            else if (UnitType != null)
            {
                var formatOptions = new FormatValueOptions();
                // For a unit, the document's format for this spec is replaced by the given unit
                // and Accuracy. For example, an accuracy of 0.01 rounds the displayed value to two
                // decimals.
                formatOptions.SetFormatOptions(new FormatOptions(UnitType) { Accuracy = Accuracy });
                var specType = Ixsato.Revit.Helpers.UnitTypeHelper.GetSpecType(UnitType);
                convertValue = UnitFormatUtils.Format(Units, specType, value, _forEditing, formatOptions);
            }
            else
            {
                throw new NotImplementedException();
            }

            return true;
        }
    }
}
