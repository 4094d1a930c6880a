using System;
using System.Runtime.CompilerServices;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig;

/// <summary>
///     The inventor drawing sheet naming item.
/// </summary>
public class InventorDrawingSheetNamingItem : ICloneable
{
    #region Constructors

    /// <summary>
    ///     Initializes a new instance of the <see cref="InventorDrawingSheetNamingItem" /> class.
    /// </summary>
    public InventorDrawingSheetNamingItem()
    {
        // Starts as NA, which shows as "<NA>" in the preview string.
        InventorSheetNamingType = InventorDrawingSheetNamingTypes.NA;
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
        // ToString gives the description for display, and the preview uses the enum name.
        return InventorSheetNamingType.GetDescription();
    }

    #endregion

    #region Properties

    /// <summary>
    ///     Gets or sets the type of the inventor sheet naming.
    /// </summary>
    /// <value>
    ///     The type of the inventor sheet naming.
    /// </value>
    public InventorDrawingSheetNamingTypes InventorSheetNamingType { get; set; }

    /// <summary>
    ///     Gets the get naming in string.
    /// </summary>
    /// <value>
    ///     The get naming in string.
    /// </value>
    public string GetNamingInString => $"<{InventorSheetNamingType}>";

    #endregion
}
