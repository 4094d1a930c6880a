namespace Ixsato.Revit.UI
{
    /// <summary>
    /// Named by the connector's ComboBoxConfiguration (using alias); no member of it is used.
    /// </summary>
    public static class Entry
    {
    }
}
