using Ixsato.VaultPublisherConfiguration.Enums;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Properties;
using System;
using System.Runtime.CompilerServices;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig;

/// <summary>
///     The entity prop instance naming item.
/// </summary>
public class EntityNamingItem : ICloneable
{
    #region Constructors

    /// <summary>
    ///     Initializes a new instance of the <see cref="EntityNamingItem" /> class.
    /// </summary>
    public EntityNamingItem()
    {
        // Nothing is selected at first; ToString then returns an empty string.
        EntityItem = null;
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
        // Shallow copy: the clone shares EntityItem, Property and DateFormat with the original.
        return MemberwiseClone();
    }

    #endregion

    #region Properties

    /// <summary>
    ///     Gets or sets the entity item.
    /// </summary>
    /// <value>
    ///     The entity item.
    /// </value>
    internal EntityItem EntityItem { get; set; }

    /// <summary>
    ///     Gets or sets the property.
    /// </summary>
    /// <value>
    ///     The property.
    /// </value>
    internal PropertyItemSettingConfiguration Property { get; set; }

    /// <summary>
    ///     Gets or sets the property value.
    /// </summary>
    /// <value>
    ///     The property value.
    /// </value>
    internal object PropertyValue { get; set; }

    /// <summary>
    ///     Gets or sets the date format.
    /// </summary>
    /// <value>
    ///     The date format.
    /// </value>
    internal DateFormatItem DateFormat { get; set; }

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
            // A null value gives an empty string; once a value is set, Property must be set too.
            if (PropertyValue != null)
            {
                if (Property.VdfProperty.DataType == PropertyDefinition.PropertyDataType.DateTime)
                {
                    // A date property's value must be a DateTime, or this cast throws.
                    var dt = (DateTime)PropertyValue;
                    result = DateFormat.ConversionDateFormat.ToDateFormatString(dt);
                }
                else
                {
                    result = PropertyValue.ToString();
                }
            }

            return result;
        }
    }


    /// <summary>
    ///     Gets the string.
    /// </summary>
    /// <returns>
    ///     The <see cref="string" />.
    /// </returns>
    public override string ToString()
    {
        var retval = string.Empty;
        if (EntityItem != null && EntityItem.VdfEntity != null &&
            !string.IsNullOrWhiteSpace(EntityItem.VdfEntity.EntityName))
        {
            retval = EntityItem.VdfEntity.EntityName;
        }

        return retval;
    }

    #endregion
}
