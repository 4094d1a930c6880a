using System.Runtime.CompilerServices;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Properties;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig;

/// <summary>
///     The date format item.
/// </summary>
public class DateFormatItem
{
    #region Constructors

    /// <summary>
    ///     Initializes a new instance of the <see cref="DateFormatItem" /> class.
    /// </summary>
    public DateFormatItem()
    {
        // Starts as NA so ToString shows the "not defined" resource text until a format is chosen.
        ConversionDateFormat = DateFormats.NA;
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
        var result = Resources.DateFormatIsNotDefined;

        // NA has no description to show, so it keeps the resource text instead.
        if (ConversionDateFormat != DateFormats.NA)
        {
            result = ConversionDateFormat.GetDescription();
        }

        return result;
    }

    #endregion

    #region Properties

    /// <summary>
    ///     Gets or sets the conversion date format.
    /// </summary>
    /// <value>
    ///     The conversion date format.
    /// </value>
    internal DateFormats ConversionDateFormat { get; set; }

    #endregion
}
