/*
 * Wraps a RevitPushButton of type T so Revit can call it as an external command: Execute and
 * IsCommandAvailable forward to Item, and when Item is null they return Result.Failed and false.
 */
using System.Windows.Controls;
using Autodesk.Revit.DB;
using Autodesk.Revit.Exceptions;
using Autodesk.Revit.UI;

namespace Ixsato.Revit.UI.Ribbon;

public class RevitPushButtonContainer<T> : RevitRibbonItemContainer<T>, IExternalCommand, IExternalCommandAvailability
    where T : RevitPushButton, new()
{
    #region IExternalCommand

    Result IExternalCommand.Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        => ((IExternalCommand)Item)?.Execute(commandData, ref message, elements) ?? Result.Failed;

    #endregion
    #region IExternalCommandAvailability

    bool IExternalCommandAvailability.IsCommandAvailable(UIApplication applicationData, CategorySet selectedCategories)
        => ((IExternalCommandAvailability)Item)?.IsCommandAvailable(applicationData, selectedCategories) ?? false;

    #endregion
}
