using System;
using System.Runtime.CompilerServices;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig;

/// <summary>
///     The font size.
/// </summary>
public class FontSize
{
    #region Constructors

    /// <summary>
    ///     Initializes a new instance of the <see cref="FontSize" /> class.
    /// </summary>
    /// <param name="size">
    ///     The size.
    /// </param>
    public FontSize(double size)
    {
        Size = size;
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
        // Rounded to two decimals and formatted with the invariant culture, so 10.456 shows as
        // "10.46" whatever the user's locale.
        return Math.Round(Size, 2).ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    #endregion

    #region Properties

    /// <summary>
    ///     Gets or sets the size.
    /// </summary>
    /// <value>
    ///     The size.
    /// </value>
    public double Size { get; set; }

    #endregion
}
