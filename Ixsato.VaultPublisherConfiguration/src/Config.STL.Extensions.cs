/*
 * Gives the display text for the STL export settings: units, file structure and resolution. Each
 * GetDescription overload is a switch from an enum member to a resource string. Anything not
 * listed throws ArgumentOutOfRangeException carrying the offending value. Unlike the other enums
 * of this partial class, no string-to-enum parsers appear beside them.
 */
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Properties;
using System;

namespace Ixsato.VaultPublisherConfiguration;

public static partial class Extensions
{
    #region StlExportUnits

    /// <summary>
    /// Gets the description.
    /// </summary>
    /// <param name="value">The STL export units.</param>
    /// <returns></returns>
    /// <exception cref="System.ArgumentOutOfRangeException">value - null</exception>
    public static string GetDescription(this StlExportUnits value)
    {
        string result;

        switch (value)
        {
            // SOURCE_UNIT has its own resource entry and is listed with the concrete units, so it
            // is described like any other unit rather than treated as a missing value.
            case StlExportUnits.SOURCE_UNIT:
                result = Resources.ValueStlSourceUnit;
                break;
            case StlExportUnits.INCH:
                result = Resources.ValueStlUnitInch;
                break;
            case StlExportUnits.FOOT:
                result = Resources.ValueStlUnitFoot;
                break;
            case StlExportUnits.CENTIMETER:
                result = Resources.ValueStlUnitCentimeter;
                break;
            case StlExportUnits.MILLIMETER:
                result = Resources.ValueStlUnitMillimeter;
                break;
            case StlExportUnits.METER:
                result = Resources.ValueStlUnitMeter;
                break;
            case StlExportUnits.MICRON:
                result = Resources.ValueStlUnitMicron;
                break;
            default:
                // No NA member is handled here. Any value outside the seven listed units, such as
                // an integer cast to StlExportUnits, throws rather than returning NotAType.
                throw new ArgumentOutOfRangeException(nameof(value), value, null);
        }

        return result;
    }
    #endregion
    #region StlExportFileStructure

    /// <summary>
    /// Gets the description.
    /// </summary>
    /// <param name="value">The STL export file structure.</param>
    /// <returns></returns>
    /// <exception cref="System.ArgumentOutOfRangeException">value - null</exception>
    public static string GetDescription(this StlExportFileStructure value)
    {
        string result;

        // Only the two file structures are accepted, and each has a dedicated resource string.
        switch (value)
        {
            case StlExportFileStructure.ONE_FILE:
                result = Resources.ValueStlFileStructureOneFile;
                break;
            case StlExportFileStructure.ONE_FILE_PER_PART_INSTANCE:
                result = Resources.ValueStlFileStructureOneFilePerPartInstance;
                break;
            default:
                throw new ArgumentOutOfRangeException(nameof(value), value, null);
        }

        return result;
    }
    #endregion

    #region StlResolution

    /// <summary>
    /// Gets the description.
    /// </summary>
    /// <param name="value">The STL resolution.</param>
    /// <returns></returns>
    /// <exception cref="System.ArgumentOutOfRangeException">value - null</exception>
    public static string GetDescription(this StlResolution value)
    {
        string result;

        switch (value)
        {
            case StlResolution.HIGH:
                result = Resources.ValueStlResolutionHigh;
                break;
            case StlResolution.MEDIUM:
                result = Resources.ValueStlResolutionMedium;
                break;
            case StlResolution.LOW:
                result = Resources.ValueStlResolutionLow;
                break;
            // CUSTOM gets only a label here; nothing in this switch depends on other settings.
            case StlResolution.CUSTOM:
                result = Resources.ValueStlResolutionCustom;
                break;
            case StlResolution.BREP:
                result = Resources.ValueStlResolutionBrep;
                break;
            default:
                // Same guard as the other overloads: unlisted values throw with the value attached
                // and a null message.
                throw new ArgumentOutOfRangeException(nameof(value), value, null);
        }

        return result;
    }
    #endregion
}
