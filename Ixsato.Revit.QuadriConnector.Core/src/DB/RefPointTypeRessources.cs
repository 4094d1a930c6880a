namespace Ixsato.Revit.QuadriConnector.Core.DB
{
    /// <summary>
    /// Display strings of <see cref="RefPointType"/>, one per member.
    /// </summary>
    public static class RefPointTypeRessources
    {
        public static string Origin => "Internal origin";

        public static string BasePoint => "Project base point";

        public static string Topography => "Survey point";
    }
}
