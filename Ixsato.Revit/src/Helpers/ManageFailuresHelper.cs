using System.Diagnostics.CodeAnalysis;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;

namespace Ixsato.Revit.Helpers;

/// <summary>
///     Contains functions to control the failure that can occur
///     in the Revit application.
///     https://knowledge.autodesk.com/search-result/caas/CloudHelp/cloudhelp/2022/ENU/Revit-API/files/Revit-API-Developers-Guide/Introduction/Advanced-Topics/Revit-API-Revit-API-Developers-Guide-Error-Handling-and-Warnings-Handle-Resolve-Warnings-cpp.html
/// </summary>
[SuppressMessage("Style", "IDE0060:Supprimer le paramètre inutilisé", Justification = "Must not be deleted.")]
public static class ManageFailuresHelper
{
    /// <summary>
    /// Handler for the failures processing event; hands the result of FailuresProcessing back to
    /// Revit.
    /// </summary>
    public static void Application_FailuresProcessing(object? sender, FailuresProcessingEventArgs e)
    {
        e.SetProcessingResult(FailuresProcessing(e.GetFailuresAccessor()));
    }

    /// <summary>
    /// Handler that answers chosen task dialogs automatically; other dialogs are left to show.
    /// </summary>
    public static void UIApplication_DialogBoxShowing(object? sender, DialogBoxShowingEventArgs e)
    {
        if (e is not TaskDialogShowingEventArgs args)
        {
            return;
        }

        switch (args.DialogId)
        {
            // Whether to update out of date resources.
            case "TaskDialog_Update_Resources":
                // Picks the first command link on the update resources dialog.
                e.OverrideResult((int)TaskDialogResult.CommandLink1);
                break;

            case "TaskDialog_Missing_Third_Party_Updater":
                // close the dialog window that says: cannot launch because some updaters are missing.
                e.OverrideResult((int)TaskDialogResult.CommandLink2);
                break;
        }
    }

    public static FailureProcessingResult FailuresProcessing(FailuresAccessor failuresAccessor)
    {
        IList<FailureMessageAccessor> failureList = failuresAccessor.GetFailureMessages();

        if (failureList.Count == 0)
        {
            /* FailureProcessingResult.Continue is used if the application wants the failure
                * messages to be resolved normally. */
            return FailureProcessingResult.Continue;
        }

        // Warnings are deleted and errors are resolved with their current resolution when
        // permitted; errors without a permitted resolution stay in place.
        bool hasUnresolvedError = false;
        foreach (FailureMessageAccessor? failure in failureList)
        {
            FailureSeverity failureSeverity = failure.GetSeverity();
            if (failureSeverity == FailureSeverity.Warning)
            {
                failuresAccessor.DeleteWarning(failure);
            }
            else if (failureSeverity == FailureSeverity.Error)
            {
                bool resolved = false;
                if (failure.HasResolutions())
                {
                    FailureResolutionType currentResolutionType = failure.GetCurrentResolutionType();
                    if (failuresAccessor.IsFailureResolutionPermitted(failure, currentResolutionType))
                    {
                        failuresAccessor.ResolveFailure(failure);
                        resolved = true;
                    }
                }

                if (!resolved)
                {
                    hasUnresolvedError = true;
                }
            }
        }

        // An error that could not be resolved cannot be committed; the transaction is rolled back.
        if (hasUnresolvedError)
        {
            return FailureProcessingResult.ProceedWithRollBack;
        }

        // Asks Revit to commit after warnings and errors have been handled.
        return FailureProcessingResult.ProceedWithCommit;
    }
}
