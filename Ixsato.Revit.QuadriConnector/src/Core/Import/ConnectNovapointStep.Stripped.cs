/*
 * Declares an import pipeline step over ImportStateStep with a plain Progression. Its only member
 * is the _execute override, whose body is empty, so running the step leaves the import state
 * unchanged.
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
using Autodesk.Revit.UI;
using Novapoint.Service.TaskConnector;

namespace Ixsato.Revit.QuadriConnector.Core.Import
{
	/// <summary>
	/// Same base shape as the export connect step, but bound to ImportStateStep.
	/// </summary>
	internal class ConnectNovapointStep : Step<ImportStateStep>
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void _execute(ImportStateStep state, Progression Progression, CancellationToken token)
		{
		}
	}
}
