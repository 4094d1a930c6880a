/*
 * Declares an import step over ImportStateStep that takes a CompositeProgression. Its _execute
 * override has an empty body, so running it does nothing to the import state and reports no
 * progress.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Threading;
using System.Windows;
using System.Xml.Serialization;
using Ixsato.Core.Dispatcher;
using Ixsato.Core.Progress;
using Ixsato.Core.Select;
using Ixsato.Core.Step;
using Ixsato.Quadri.TaskConnector;
using Ixsato.Quadri.TaskConnector.Wrapper;
using Ixsato.Quadri.TaskConnector.Wrapper.DTO;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Visual;
using Autodesk.Revit.UI;
using Novapoint.Service.TaskConnector;

namespace Ixsato.Revit.QuadriConnector.Core.Import
{
	/// <summary>
	/// The CompositeProgression argument matches ConvertGeometryFeaureStep, so both geometry steps
	/// receive the same progression type.
	/// </summary>
	internal class GenerateGeometryFeatureStep : Step<ImportStateStep, CompositeProgression>
{
		/// <summary>
		/// The empty body returns even if the token is already cancelled.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void _execute(ImportStateStep state, CompositeProgression Progression, CancellationToken token)
		{
		}
	}
}
