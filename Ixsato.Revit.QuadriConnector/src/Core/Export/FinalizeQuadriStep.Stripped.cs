/*
 * Declares the export step that takes a CompositeProgression rather than a plain Progression. It
 * has one override and three private helpers that take the state, document information, element
 * ids and feature maps. Every body is empty, so none of the helpers is reached and the state is
 * left as it was.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Threading;
using System.Windows;
using Ixsato.Core.Dispatcher;
using Ixsato.Core.Progress;
using Ixsato.Core.Step;
using Ixsato.Quadri.TaskConnector;
using Ixsato.Quadri.TaskConnector.Wrapper;
using Ixsato.Quadri.TaskConnector.Wrapper.DTO;
using Ixsato.Revit.QuadriConnector.Core.DB;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace Ixsato.Revit.QuadriConnector.Core.Export
{
	/// <summary>
	/// The second type argument fixes the progression type to CompositeProgression for _execute and
	/// the first two helpers.
	/// </summary>
	internal class FinalizeQuadriStep : Step<ExportStateStep, CompositeProgression>
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void _execute(ExportStateStep state, CompositeProgression Progression, CancellationToken token)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void _createDefinitionZones(ExportStateStep state, CompositeProgression Progression, CancellationToken token)
		{
		}

		/// <summary>
		/// Takes one RevitDocumentInformation, an ElementId for a definitions zone, and a
		/// CompositeProgression scoped to that document.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void _addRevitLinkInstance(ExportStateStep state, RevitDocumentInformation document, ElementId definitionsZoneId, CompositeProgression documentProgression, CancellationToken token)
		{
		}

		/// <summary>
		/// Features are keyed by long element ids, and the progression is typed as the IProgression
		/// interface, so any implementation can be passed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void _addToTask(ExportStateStep state, IDictionary<long, FeatureWrapper> featureByElementIds, IProgression Progression, CancellationToken token)
		{
		}
	}
}
