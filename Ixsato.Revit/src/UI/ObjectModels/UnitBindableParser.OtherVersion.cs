/*
 * Converts a double source value to and from text using the document's unit formatting through
 * UnitFormatHelper. The unit comes either from a UnitType or from a DisplayUnitType with an
 * accuracy. Until a valid Document is set, reading Value yields nothing new and reports no error.
 * Assigning a different document marks the value stale so it is formatted again.
 */
using Autodesk.Revit.DB;
using Ixsato.Revit.Comparers;
using Ixsato.Revit.Helpers;
using System;
using System.Collections.Generic;
using Ixsato.Revit.DB;
using UnitType = Ixsato.Revit.DB.UnitType;
using DisplayUnitType = Ixsato.Revit.DB.DisplayUnitType;

namespace Ixsato.Revit.UI.ObjectModels
{
    /// <summary>
    /// Convert double <=> string
    /// </summary>
    /// <remarks>Require a non nul instance of <see cref="Autodesk.Revit.DB.Document"/></remarks>
    public class UnitBindableParser : BindableConverter<double, string>
    {
        Document _document;

        /// <summary>
        /// Only UnitType is set, so DisplayUnitType stays null and Accuracy stays 0. Even the
        /// UT_Undefined default counts as a value, so the UnitType branch is taken.
        /// </summary>
        public UnitBindableParser(Func<double> get, Action<double> set = null, UnitType unitType = Ixsato.Revit.DB.UnitType.UT_Undefined) : base(get, set)
        {
            UnitType = unitType;
        }

        /// <summary>
        /// Only DisplayUnitType is set, so UnitType stays null and both conversions take the
        /// display-unit path with this Accuracy.
        /// </summary>
        public UnitBindableParser(Func<double> get, Action<double> set = null, DisplayUnitType displayUnitType = Ixsato.Revit.DB.DisplayUnitType.DUT_UNDEFINED, double accuracy = 1) : base(get, set)
        {
            DisplayUnitType = displayUnitType;
            Accuracy = accuracy;
        }

        public UnitType? UnitType { get; }
        public DisplayUnitType? DisplayUnitType { get; }
        public double Accuracy { get; }
        public Document Document
        {
            get
            {
                return _document;
            }
            set
            {
                // Documents that DocumentComparer judges equal are ignored, so assigning the same
                // document again doesn't reformat the value.
                if (DocumentComparer.EqualsDocument(_document, value))
                    return;
                _document = value;
                RaiseValueChanged();
                OnPropertyChanged(nameof(Document), nameof(Accuracy));
            }
        }

        protected override bool TryConvertToTBase(string value, out double convertValue, out IList<IErrorInfo> errorList)
        {
            errorList = null;
            bool result;
            // UnitType wins whenever it has a value. With neither unit set, the conversion throws,
            // and the base Value setter catches the exception and traces it.
            if (UnitType.HasValue)
            {
                result = UnitFormatHelper.TryParse(Document, UnitType.Value, value, out convertValue);
            }
            else if (DisplayUnitType.HasValue)
            {
                result = UnitFormatHelper.TryParse(Document, DisplayUnitType.Value, value, out convertValue);
            }
            else
            {
                throw new NotImplementedException();
            }
            
            if (!result)
            {
                errorList = new List<IErrorInfo> { new InvalidParseErrorInfo() };
                return false;
            }
            return true;
        }

        protected override bool TryConvertFromTBase(double value, out string convertValue, out IList<IErrorInfo> errorList)
        {
            errorList = null;
            convertValue = null;

            // Returning false with no errors makes the base getter keep the previous text and
            // clear the error entry. A missing or no-longer-valid document therefore shows no
            // error.
            if (Document == null)
                return false;

            if (!Document.IsValidObject)
                return false;

            if (UnitType.HasValue)
            {
                convertValue = UnitFormatHelper.Format(Document, UnitType.Value, value);
            }
            else if (DisplayUnitType.HasValue)
            {
                // Accuracy is used only on the display-unit path. The UnitType call passes none.
                convertValue = UnitFormatHelper.Format(Document, DisplayUnitType.Value, value, Accuracy);
            }
            else 
            {
                throw new NotImplementedException();
            }
            return true;
        }
    }
}
