/*
 * Declares the GEO export's enums with every value written out, so each number is fixed and is
 * what the configuration stores. Reordering members keeps their numbers, but changing a number
 * changes how stored settings are read.
 */
namespace Ixsato.VaultPublisherConfiguration.Enums
{
    // The GEO export's settings; stored in the central configuration by number.

    public enum ColorEnum
    {
        Black = 0,
        Red = 1,
        Yellow = 2,
        Green = 3,
        Cyan = 4,
        Blue = 5,
        Magenta = 6,
        White = 7,
        Gray = 8,
    }

    public enum LineTypeEnum
    {
        Continuous = 0,
        Dashed = 1,
        DashDot = 2,
        Dotted = 3,
    }

    public enum PointSymbolEnum
    {
        None = 0,
        Point = 1,
        Cross = 2,
        Circle = 3,
    }

    public enum UnitsEnum
    {
        /// <summary>
        /// Millimeters is 0 here but 1 in MeasuringUnits, so the two types can't share a stored
        /// number.
        /// </summary>
        Millimeters = 0,
        Inches = 1,
    }

    public enum HorizontalTextAlignEnum
    {
        Left = 0,
        Center = 1,
        Right = 2,
    }

    public enum VerticalTextAlignEnum
    {
        Top = 0,
        Middle = 1,
        Bottom = 2,
    }

    public enum BendMethodEnum
    {
        Standard = 0,
        Air = 1,
        Bottoming = 2,
    }

    public enum BendTechnicEnum
    {
        Standard = 0,
        Roll = 1,
    }

    public enum BendTypeEnum
    {
        Up = 0,
        Down = 1,
    }
}
