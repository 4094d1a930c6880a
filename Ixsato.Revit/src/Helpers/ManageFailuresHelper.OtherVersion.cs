/*
 * Handlers for Revit's failure-processing and dialog-showing events that let a transaction finish
 * without user prompts. Application_FailuresProcessing hands each failure batch to
 * FailuresProcessing, which deletes warnings, resolves errors where Revit allows it, and then asks
 * Revit to commit or roll back. UIApplication_DialogBoxShowing answers two specific task dialogs
 * by id with a fixed command-link choice. Both handlers are stateless and must be attached to the
 * matching application events to have any effect.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI.Events;
using DialogResult = Autodesk.Revit.UI.TaskDialogResult;

namespace Ixsato.Revit.Helpers
{
    public static class ManageFailuresHelper
    {
        public static void Application_FailuresProcessing(
            object sender,
            FailuresProcessingEventArgs e)
        {
            // The verdict from FailuresProcessing becomes the event's result, so Revit continues,
            // commits or rolls back on it.
            e.SetProcessingResult(
                FailuresProcessing(
                    e.GetFailuresAccessor()));
        }

        public static void UIApplication_DialogBoxShowing(
            object sender,
            DialogBoxShowingEventArgs e)
        {
            // Only task dialogs carry a DialogId to match, so every other dialog kind is left for
            // the user.
            if (!(e is TaskDialogShowingEventArgs args))
            {
                return;
            }

            // Any id matching neither case is not overridden, and that dialog shows normally.
            switch (args.DialogId)
            {
                case "TaskDialog_Update_Resources":
                {
                    args.OverrideResult(
                        (int)DialogResult.CommandLink1);

                    break;
                }

                case "TaskDialog_Missing_Third_Party_Updater":
                {
                    args.OverrideResult(
                        (int)DialogResult.CommandLink2);

                    break;
                }
            }
        }

        /// <summary>
        /// Walks every failure message once and sets a flag when an error stays unresolved, so a
        /// single such error decides the outcome for the whole batch.
        /// </summary>
        public static FailureProcessingResult FailuresProcessing(
            FailuresAccessor failuresAccessor)
        {
            var failureMessageAccessors
                = failuresAccessor.GetFailureMessages();
            // With no messages, Continue is returned and the transaction goes on without a commit
            // or rollback request.
            if (failureMessageAccessors.Count == 0)
            {
                return FailureProcessingResult.Continue;
            }

            var hasUnresolvedError = false;

            foreach (FailureMessageAccessor failureMessageAccessor in
                failureMessageAccessors)
            {
                switch (failureMessageAccessor.GetSeverity())
                {
                    case FailureSeverity.Warning:
                    {
                        // Warnings are removed outright, so they never block the transaction or
                        // reach the user.
                        failuresAccessor.DeleteWarning(failureMessageAccessor);
                        break;
                    }

                    case FailureSeverity.Error:
                    {
                        // An error counts as resolved only if it has resolutions and its current
                        // resolution type is permitted; every other error sets the flag.
                        if (failureMessageAccessor.HasResolutions())
                        {
                            var resolutionType
                                = failureMessageAccessor
                                    .GetCurrentResolutionType();

                            if (failuresAccessor
                                .IsFailureResolutionPermitted(
                                    failureMessageAccessor,
                                    resolutionType))
                            {
                                failuresAccessor.ResolveFailure(
                                    failureMessageAccessor);
                            }
                            else
                            {
                                hasUnresolvedError = true;
                            }
                        }
                        else
                        {
                            hasUnresolvedError = true;
                        }
                        break;
                    }

                    // None and DocumentCorruption leave the flag unchanged, so on their own they
                    // never cause a rollback.
                    case FailureSeverity.None:
                    {
                        break;
                    }

                    case FailureSeverity.DocumentCorruption:
                    {
                        break;
                    }
                }
            }

            // Commit is requested after the loop only when every error was resolved; otherwise the transaction is rolled back.
            return hasUnresolvedError
                ? FailureProcessingResult.ProceedWithRollBack
                : FailureProcessingResult.ProceedWithCommit;
        }
    }
}
