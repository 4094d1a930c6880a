using System;
using System.Runtime.CompilerServices;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig;

/// <summary>
///     The inventor raster naming item.
/// </summary>
public class InventorRasterNamingItem : ICloneable
{
    #region Constructors

    /// <summary>
    ///     Initializes a new instance of the <see cref="InventorRasterNamingItem" /> class.
    /// </summary>
    public InventorRasterNamingItem()
    {
        // Starts as NA, which still shows as "<NA>" in the preview.
        InventorRasterNamingType = InventorRasterNamingTypes.NA;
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
        // Shallow copy; with one enum value this gives an independent copy.
        return MemberwiseClone();
    }

    /// <summary>
    ///     Returns a <see cref="System.String" /> that represents this instance.
    /// </summary>
    /// <returns>
    ///     A <see cref="System.String" /> that represents this instance.
    /// </returns>
    public override string ToString()
    {
        // ToString shows the readable description, while GetNamingInString shows the raw enum name
        // in angle brackets.
        return InventorRasterNamingType.GetDescription();
    }

    #endregion

    #region Properties

    /// <summary>
    ///     Gets or sets the type of the inventor raster naming.
    /// </summary>
    /// <value>
    ///     The type of the inventor raster naming.
    /// </value>
    public InventorRasterNamingTypes InventorRasterNamingType { get; set; }

    /// <summary>
    ///     Gets the get naming in string.
    /// </summary>
    /// <value>
    ///     The get naming in string.
    /// </value>
    public string GetNamingInString => $"<{InventorRasterNamingType}>";

    #endregion
}
