using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Properties;
using Autodesk.Connectivity.WebServices;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig;

/// <summary>
///     The numbering scheme naming item.
/// </summary>
public class NumberingSchemeNamingItem : ICloneable
{
    #region Constructors

    /// <summary>
    ///     Initializes a new instance of the <see cref="NumberingSchemeNamingItem" /> class.
    /// </summary>
    public NumberingSchemeNamingItem()
    {
        // With no scheme set, GetNamingInString returns an empty string.
        NumberingScheme = null;
        EntityClassId = EntityClassIds.NA;
        NumberingSchemeFields = new List<string>();
    }

    /// <summary>
    ///     Initializes a new instance of the <see cref="NumberingSchemeNamingItem" /> class.
    /// </summary>
    /// <param name="numberingScheme">
    ///     The numbering scheme.
    /// </param>
    /// <param name="entityClassId">
    ///     The entity class id.
    /// </param>
    public NumberingSchemeNamingItem(NumSchm numberingScheme, EntityClassIds entityClassId)
    {
        NumberingScheme = numberingScheme;
        EntityClassId = entityClassId;
        NumberingSchemeFields = new List<string>();
    }

    #endregion


    #region Methods

    /// <summary>
    ///     Gets the string.
    /// </summary>
    /// <returns>
    ///     The <see cref="string" />.
    /// </returns>
    public override string ToString()
    {
        var result = string.Empty;

        // A blank scheme name is shown as an empty string.
        if (NumberingScheme != null && !string.IsNullOrWhiteSpace(NumberingScheme.Name))
        {
            result = NumberingScheme.Name;
        }

        return result;
    }

    /// <summary>
    ///     Creates a new object that is a copy of the current instance.
    /// </summary>
    /// <returns>
    ///     A new object that is a copy of this instance.
    /// </returns>
    public object Clone()
    {
        // Shallow copy: the clone shares the NumberingSchemeFields list with the original.
        return MemberwiseClone();
    }

    /// <summary>
    ///     The get numbering scheme field in string.
    /// </summary>
    /// <param name="numberingSchemeField">
    ///     The numbering scheme field.
    /// </param>
    /// <returns>
    ///     The <see cref="string" />.
    /// </returns>
    /// <exception cref="ArgumentException">
    /// </exception>
    public string GetNumberingSchemeFieldInString(NumSchmField numberingSchemeField)
    {
        // Turns one fixed scheme field into preview text; fields the user enters are filled
        // elsewhere.
        var result = string.Empty;
        switch (numberingSchemeField.FieldTyp)
        {
            case FieldType.Autogen:
                var autogenNumSchmField = numberingSchemeField as AutogenField;
                if (autogenNumSchmField != null)
                {
                    // An autogen field shows as one '#' per digit, so a length of 5 gives "#####".
                    result = "".PadRight(autogenNumSchmField.Len, '#');
                }

                break;
            case FieldType.Delim:
                var delimNumSchmField = numberingSchemeField as DelimField;
                if (delimNumSchmField != null)
                {
                    result = delimNumSchmField.DelimVal.ToString();
                }

                break;
            case FieldType.FixedTxt:
                var fixedTxtNumSchmField = numberingSchemeField as FixedTxtField;
                if (fixedTxtNumSchmField != null)
                {
                    result = fixedTxtNumSchmField?.FixedTxtVal;
                }

                break;
            case FieldType.WkgrpLabel:
                var wkgrpLabelNumSchmField =
                    numberingSchemeField as global::Autodesk.Connectivity.WebServices.WkgrpLabelField;
                if (wkgrpLabelNumSchmField != null)
                {
                    result = wkgrpLabelNumSchmField?.Val;
                }

                break;
            default:
                // Any other field type, including entered or list fields, is not supported here
                // and throws.
                throw new ArgumentException(string.Format(Resources.TheNumberFieldFieldTypeIsNotSupported,
                    GetType().Name, MethodInfo.GetCurrentMethod().Name, numberingSchemeField.FieldTyp));
        }

        return result;
    }

    #endregion

    #region Properties

    /// <summary>
    ///     Gets or sets the class id.
    /// </summary>
    /// <value>
    ///     The class id.
    /// </value>
    internal EntityClassIds EntityClassId { get; set; }

    /// <summary>
    ///     Gets or sets the numbering scheme.
    /// </summary>
    /// <value>
    ///     The numbering scheme.
    /// </value>
    internal NumSchm NumberingScheme { get; set; }

    /// <summary>
    ///     Gets or sets the numbering scheme fields.
    /// </summary>
    /// <value>
    ///     The numbering scheme fields.
    /// </value>
    internal List<string> NumberingSchemeFields { get; set; }

    /// <summary>
    ///     Gets the get naming in string.
    /// </summary>
    /// <value>
    ///     The get naming in string.
    /// </value>
    /// <exception cref="ArgumentOutOfRangeException"></exception>
    internal string GetNamingInString
    {
        get
        {
            var result = string.Empty;
            // Indexes NumberingSchemeFields, which holds one value per entered or list field in
            // scheme order.
            var enteredFieldCounter = 0;

            if (NumberingScheme == null)
            {
                //The numbering scheme is not defined
                return result;
            }

            var sb = new StringBuilder();

            // Keeps the scheme's field order, so fixed parts and entered values stay interleaved
            // as defined.
            foreach (var numSchmField in NumberingScheme.FieldArray)
            {
                if (numSchmField.FieldTyp.Equals(FieldType.PredefList) ||
                    numSchmField.FieldTyp.Equals(FieldType.EnteredTxt))
                {
                    // Needs at least as many stored values as entered fields, or the index goes
                    // out of range.
                    sb.Append(NumberingSchemeFields[enteredFieldCounter]);
                    enteredFieldCounter++;
                }
                else
                {
                    sb.Append(GetNumberingSchemeFieldInString(numSchmField));
                }
            }

            result = sb.ToString();
            return result;
        }
    }
    #endregion
}
