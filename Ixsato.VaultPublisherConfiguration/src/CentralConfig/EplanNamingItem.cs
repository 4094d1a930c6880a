using System;
using System.Runtime.CompilerServices;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig;

/// <summary>
///     The eplan naming item.
/// </summary>
public class EplanNamingItem : ICloneable
{
    #region Constructors

    /// <summary>
    ///     Initializes a new instance of the <see cref="EplanNamingItem" /> class.
    /// </summary>
    public EplanNamingItem()
    {
        // Starts as NA, which shows as "<NA>" in the preview string.
        EplanNamingType = EplanNamingTypes.NA;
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
        // The description is shown to users, and GetNamingInString wraps the raw enum name.
        return EplanNamingType.GetDescription();
    }

    #endregion

    #region Properties

    /// <summary>
    ///     Gets or sets the type of the eplan naming.
    /// </summary>
    /// <value>
    ///     The type of the eplan naming.
    /// </value>
    public EplanNamingTypes EplanNamingType { get; set; }

    /// <summary>
    ///     Gets the get naming in string.
    /// </summary>
    /// <value>
    ///     The get naming in string.
    /// </value>
    public string GetNamingInString => $"<{EplanNamingType}>";

    #endregion
}
