/*
 * Export step run with a composite progression; _execute returns without reading the state,
 * progression or token, so running it leaves the export state unchanged. The private helper
 * signatures take the export state, a Revit document's information, a definitions-zone element id
 * and a map from 64-bit element ids to feature wrappers, each together with a progression and a
 * cancellation token.
 */
using Ixsato.Core.DatabaseService;
using Novapoint.Service.TaskConnector.InformationModel.Quadri;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Novapoint.Service.TaskConnector;
using Novapoint.Service.TaskConnector.InformationModel;
using System;
using System.Collections.Generic;
using System.Threading;
using Ixsato.Core.Progress;
using Ixsato.Core.Step;
using Ixsato.Quadri.TaskConnector;
using Ixsato.Quadri.TaskConnector.Wrapper;
using Ixsato.Revit.QuadriConnector.Core.DB;
using Ixsato.Revit.QuadriConnector.Resources;
using Autodesk.Revit.UI.Events;
using Ixsato.Revit.QuadriConnector.Core.Properties;

namespace Ixsato.Revit.QuadriConnector.Core.Export
{
    class FinalizeQuadriStep: Step<ExportStateStep, CompositeProgression>
    {
        protected override void _execute(
            ExportStateStep state,
            CompositeProgression Progression,
            CancellationToken token)
        {
        }

        private void _createDefinitionZones(
            ExportStateStep state,
            CompositeProgression Progression,
            CancellationToken token)
        { }

        /// <summary>
        /// documentProgression is a CompositeProgression, while _addToTask takes a plain
        /// IProgression.
        /// </summary>
        private void _addRevitLinkInstance(
            ExportStateStep state,
            RevitDocumentInformation document,
            ElementId definitionsZoneId,
            CompositeProgression documentProgression,
            CancellationToken token)
        {
        }

        private void _addToTask(
            ExportStateStep state,
            IDictionary<Int64, FeatureWrapper> featureByElementIds,
            IProgression Progression,
            CancellationToken token)
        {
        }
    }
}
