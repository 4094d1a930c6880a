/*
 * Entry point of a Revit add-in. A static constructor registers the assembly's own directory with
 * an assembly resolver before any instance exists. Startup then initializes the application,
 * context and ribbon services in turn, and any failure is shown in an error box instead of being
 * passed on to Revit.
 */
using System;
using Ixsato.Core;
using Ixsato.Revit.QuadriConnector.Core.Helpers;
using Ixsato.Revit.Services;
using Ixsato.UI.WPF.Windows;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Microsoft.Win32;

namespace Ixsato.Revit.QuadriConnector.Application
{
    /// <summary>
    /// QuadriConnector plugin for AutoDesk Revit.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class Application : IExternalApplication
    {
        /// <summary>
        /// Runs once, before the type is first used, so the directory is registered ahead of the
        /// startup code below.
        /// </summary>
        static Application()
        {
            ServiceManager.GetService<IAssemblyResolver>()
                .AddDirectoryPath(PathHelper.AssemblyDirectory);
        }

        /// <summary>
        /// Erstellt eine neue Instanz der <see cref="Application"/> Klasse.
        /// </summary>
        public Application()
        {
        }

        #region Implementation of IExternalApplication

        /// <inheritdoc />
        /// <summary>
        /// Entry point into the QuadriConnector application.
        /// </summary>
        public Result OnStartup ( UIControlledApplication application )
        {
            try
            {
                // Order matters only in that a throw here skips the later initializers.
                RevitApplicationService.Initialize ( application );
                RevitContextService.Initialize ( application.ControlledApplication );
                RevitRibbonService.Initialize ();
            }
            catch (Exception ex)
            {
                if (ex is AggregateException aggregateEx)
                {
                    // Only the first inner exception's message reaches the user.
                    ex = aggregateEx.InnerException;
                }

                FlatMessageBox.ShowError (ex.Message);
            }

            // Reached after a caught failure too, so the error box is the only sign of it.
            return Result.Succeeded;
        }

        /// <inheritdoc />
        public Result OnShutdown ( UIControlledApplication application )
        {
            return Result.Succeeded;
        }
        #endregion
    }
}
