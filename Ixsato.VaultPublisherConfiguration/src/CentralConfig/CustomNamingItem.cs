using System;
using System.Runtime.CompilerServices;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig;

/// <summary>
///     The custom naming item.
/// </summary>
public class CustomNamingItem : ICloneable
{
    #region Constructors

    /// <summary>
    ///     Initializes a new instance of the <see cref="CustomNamingItem" /> class.
    /// </summary>
    /// <param name="value">
    ///     The value.
    /// </param>
    public CustomNamingItem(string value = "")
    {
        // Defaults to an empty string; a null passed in is kept and ToString then returns null.
        Value = value;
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
        // Shallow copy; with only a string value this gives an independent copy.
        return MemberwiseClone();
    }

    /// <summary>
    ///     Gets the string.
    /// </summary>
    /// <returns>
    ///     The <see cref="string" />.
    /// </returns>
    public override string ToString()
    {
        return Value;
    }

    #endregion

    #region Properties

    /// <summary>
    ///     Gets or sets the value.
    /// </summary>
    /// <value>
    ///     The value.
    /// </value>
    public string Value { get; set; }

    #endregion
}
