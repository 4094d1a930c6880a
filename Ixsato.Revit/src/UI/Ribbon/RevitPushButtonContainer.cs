/*
 * Generic command wrapper that forwards Revit's command and availability calls to the wrapped push
 * button Item. A generated non-generic subclass of it is the class the ribbon button names.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;

namespace Ixsato.Revit.UI.Ribbon
{
    public class RevitPushButtonContainer<T> : RevitRibbonItemContainer<T>, IExternalCommand, IExternalCommandAvailability where T : RevitPushButton, new()
    {
        #region explicit implementations

        Result IExternalCommand.Execute(ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            // A null Item makes the call chain yield null, so the command reports Result.Failed.
            return ((IExternalCommand)this.Item)?.Execute(commandData, ref message, elements) ?? Result.Failed;
        }

        bool IExternalCommandAvailability.IsCommandAvailable(UIApplication applicationData, Autodesk.Revit.DB.CategorySet selectedCategories)
        {
            // T always implements IExternalCommandAvailability through RevitPushButton, so this
            // test fails only when Item is null.
            if (this.Item is IExternalCommandAvailability availability) 
            {
                return availability.IsCommandAvailable(applicationData, selectedCategories);
            }

            return false;
        }

        #endregion
    }
}
