/*
 * Wraps an import object or an export task in a TaskWrapperVM, copying a display name and a
 * description from it.
 */
using System;
using Ixsato.Core.Converters;
using Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.TaskFilterControl;

namespace Ixsato.Revit.QuadriConnector.Core.UI.Converters
{
    public class TaskWrapperConverter : IConverter<object, TaskWrapperVM>
    {
        public TaskWrapperVM Convert(object objectBase)
        {
            // Matching is on the exact full type name, so a subclass of either type throws
            // NotSupportedException, and a null input throws NullReferenceException.
            switch (objectBase.GetType().FullName)
            {
                // Import items take their Name from the model's NameShort, while export tasks use
                // their own Name.
                case "Ixsato.Revit.QuadriConnector.Core.Import.ImportObjectVM":
                    return new TaskWrapperVM((Import.ImportObjectVM) objectBase)
                    {
                        Name = ((Import.ImportObjectVM) objectBase).Model.NameShort,
                        Description = ((Import.ImportObjectVM) objectBase).Title
                    };
                case "Ixsato.Revit.QuadriConnector.Core.Export.ExportTaskVM":
                    return new TaskWrapperVM((Export.ExportTaskVM) objectBase)
                    {
                        Name = ((Export.ExportTaskVM) objectBase).Name,
                        Description = ((Export.ExportTaskVM) objectBase).Title
                    };
            }
            throw new NotSupportedException();
        }
    }
}
