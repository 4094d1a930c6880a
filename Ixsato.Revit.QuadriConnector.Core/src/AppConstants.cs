namespace Ixsato.Revit.QuadriConnector.Core;

/// <summary>
/// Constants of the connector, as its callers use them.
/// </summary>
public static class AppConstants
{
    /// <summary>
    /// Key part that stands for the host document, which has no link instance.
    /// </summary>
    public const long UnloadedRevitLinkInstanceId = -1;

    /// <summary>
    /// One millimetre in feet, Revit's internal length unit.
    /// </summary>
    public const double FeetToMillimeter = 1.0 / 304.8;

    /// <summary>
    /// Application id written on the DirectShapes the import creates.
    /// </summary>
    public const string VendorId = "Ixsato";
}
