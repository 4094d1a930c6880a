namespace Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.EditConfigurationWindow.ElementFilterControl
{
    /// <summary>
    /// Scope a level-of-detail value applies to in the element filter page.
    /// </summary>
    public enum DocumentLodType
    {
        Project = 0,
        Category = 1,
        Workset=2,
        // The names the element filter page gives the scopes: the LOD of each category, or one LOD over all of them.
        LodDefinedInAllCategories = Category,
        OverrideLodDefinedInCategories = Project,
        // One number entered for the document, or a text written inside a property of the elements.
        ValueSelected = 3,
        Text = 4
    }

}
