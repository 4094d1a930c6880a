using System;
using System.Runtime.CompilerServices;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Properties;
using Autodesk.Connectivity.WebServices;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Properties;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig;

/// <summary>
///     The vault item class.
/// </summary>
public class PropertyNamingItem : ICloneable
{
    #region Constructors

    /// <summary>
    ///     Initializes a new instance of the <see cref="PropertyNamingItem" /> class.
    /// </summary>
    public PropertyNamingItem()
    {
        // With no property set, GetNamingInString and ToString both return an empty string.
        EntityClassId = EntityClassIds.NA;
        Property = null;
        DateFormat = new DateFormatItem();
    }

    #endregion


    #region Methods

    /// <summary>
    ///     Creates a new object that is a copy of the current instance.
    /// </summary>
    /// <returns>
    ///     A new object that is a copy of this instance.
    /// </returns>
    public object Clone()
    {
        // Shallow copy: the clone shares Property and DateFormat with the original.
        return MemberwiseClone();
    }

    #endregion

    #region Properties

    /// <summary>
    ///     Gets or sets the class id.
    /// </summary>
    /// <value>
    ///     The class id.
    /// </value>
    public EntityClassIds EntityClassId { get; set; }

    /// <summary>
    ///     Gets or sets the property.
    /// </summary>
    /// <value>
    ///     The property.
    /// </value>
    public PropertyItemSettingConfiguration Property { get; set; }

    /// <summary>
    ///     Gets or sets the date format item.
    /// </summary>
    /// <value>
    ///     The date format item.
    /// </value>
    public DateFormatItem DateFormat { get; set; }

    /// <summary>
    ///     Gets or sets the property value.
    /// </summary>
    /// <value>
    ///     The property value.
    /// </value>
    public object PropertyValue { get; set; }

    /// <summary>
    ///     Gets the get naming in string.
    /// </summary>
    /// <value>
    ///     The get naming in string.
    /// </value>
    /// <exception cref="ArgumentOutOfRangeException"></exception>
    public string GetNamingInString
    {
        get
        {
            var result = string.Empty;

            // Null-safe check: a missing property or one with a negative id gives an empty string.
            if (Property?.VdfProperty?.Id >= 0)
            {
                // Date properties also show their chosen format, for example "<Created: format>".
                if (Property.VdfProperty.DataType == PropertyDefinition.PropertyDataType.DateTime)
                {
                    result = $"<{Property}: {DateFormat.ConversionDateFormat.GetDescription()}>";
                }
                else
                {
                    result = $"<{Property}>";
                }
            }


            return result;
        }
    }

    /// <summary>
    ///     Returns a <see cref="System.String" /> that represents this instance.
    /// </summary>
    /// <returns>
    ///     A <see cref="System.String" /> that represents this instance.
    /// </returns>
    public override string ToString()
    {
        var result = string.Empty;
        if (Property?.VdfProperty != null && !string.IsNullOrWhiteSpace(Property.VdfProperty.DisplayName))
        {
            result = Property.VdfProperty.DisplayName;
        }

        return result;
    }

    #endregion
}
