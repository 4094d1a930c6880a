using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;

using Ixsato.Revit.QuadriConnector.Resources.Command.UI.Views.ConfigurationWindow;

namespace Ixsato.Revit.QuadriConnector.Core
{
    public partial class RevitDocumentInformation : ICategoryInformation
    {
        public RevitDocumentInformation(Document document) : base(document)
        {
        }

        /// <summary>
        /// The user worksets of the document.
        /// </summary>
        public IEnumerable<Workset> Worksets => new FilteredWorksetCollector(Document).OfKind(WorksetKind.UserWorkset);

        /// <summary>
        /// The level of detail written in the integer parameter of that name, when the document's elements that
        /// carry it agree on one value.
        /// </summary>
        public AsyncResult GetWorksetLodValueSafe(string fieldName, out int value)
        {
            var values = string.IsNullOrEmpty(fieldName)
                ? new List<int>()
                : new FilteredElementCollector(Document).WhereElementIsNotElementType().ToElements()
                    .Select(e => e.LookupParameter(fieldName)).Where(p => p != null).Select(p => p.AsInteger()).Distinct().ToList();
            value = values.Count == 1 ? values[0] : 0;
            return values.Count == 1 ? AsyncResult.OK : AsyncResult.NotFound;
        }

        /// <summary>
        /// The level of detail the document's model configuration holds for the category, else the configuration's default.
        /// </summary>
        double ICategoryInformation.GetCategoryLod(Category category) =>
            GetCategoryLod(category, DB.ConfigurationManager.CurrentConfiguration);

        /// <summary>
        /// The same for a given configuration (the export's).
        /// </summary>
        internal double GetCategoryLod(Category category, DB.ModelsConfigurationData configurationData) =>
            ModelConfiguration?.Categories.FirstOrDefault(c => c.Id == category.Id.Value)?.LodValue
            ?? configurationData?.DefaultLodValue ?? 0;
    }

    internal static class DocumentFindExtension
    {
        /// <summary>
        /// The elements of the document of the given class.
        /// </summary>
        internal static IEnumerable<T> FindElements<T>(this Document document) where T : Element =>
            new FilteredElementCollector(document).OfClass(typeof(T)).Cast<T>();
    }
}
