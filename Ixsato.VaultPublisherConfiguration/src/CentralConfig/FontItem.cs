using System.Drawing;
using System.Runtime.CompilerServices;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig;

/// <summary>
///     The font item.
/// </summary>
public class FontItem
{
    #region Constructors

    /// <summary>
    ///     Initializes a new instance of the <see cref="FontItem" /> class.
    /// </summary>
    /// <param name="font">
    ///     The font.
    /// </param>
    public FontItem(FontFamily font = null)
    {
        // Null is allowed and means no font chosen; ToString then gives an empty string.
        Font = font;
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
        // Guards the null default from the constructor, so a font item with no family lists as
        // blank.
        if (Font != null)
        {
            result = Font.Name;
        }

        return result;
    }

    #endregion

    #region Properties

    /// <summary>
    ///     Gets or sets the font.
    /// </summary>
    /// <value>
    ///     The font.
    /// </value>
    public FontFamily Font { get; set; }

    #endregion
}
