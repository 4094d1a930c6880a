/*
 * Import step declared to run with a composite progression over the import state; its _execute
 * returns without using the state, the progression or the cancellation token, so running it
 * changes nothing.
 */
using System.Resources;
using System.Threading;
using System.Windows;
using Ixsato.Core;
using Ixsato.Core.Progress;
using Ixsato.Core.Step;
using Ixsato.Quadri.TaskConnector;
using Ixsato.Quadri.TaskConnector.Extensions;
using Ixsato.Revit.QuadriConnector.Core.DB;
using Ixsato.Revit.QuadriConnector.Core.Properties;
using Ixsato.Revit.QuadriConnector.Resources;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI;
using Novapoint.Service.TaskConnector;
using Novapoint.Service.TaskConnector.Enums;
using Novapoint.Service.TaskConnector.Query;



namespace Ixsato.Revit.QuadriConnector.Core.Import
{
    class ConvertGeometryFeaureStep: Step<ImportStateStep, CompositeProgression>
    {
        protected override void _execute(
            ImportStateStep state,
            CompositeProgression Progression,
            CancellationToken token)
        {
        }

    
    }
}
