namespace Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.EditConfigurationWindow.ElementFilterControl
{
    /// <summary>
    /// Scope a level-of-detail value applies to in the element filter page.
    /// </summary>
    public enum DocumentLodType
    {
        Project = 0,
        Category = 1,
        Workset=2
    }

}
