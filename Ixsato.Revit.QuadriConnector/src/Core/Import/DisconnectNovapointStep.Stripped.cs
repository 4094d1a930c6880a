/*
 * Declares an import pipeline step over ImportStateStep with a plain Progression. Its one
 * override, _execute, has an empty body, so the step returns at once and leaves the state and
 * token unused.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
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
	/// Shares the one-argument base form with ConnectNovapointStep.
	/// </summary>
	internal class DisconnectNovapointStep : Step<ImportStateStep>
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void _execute(ImportStateStep state, Progression Progression, CancellationToken token)
		{
		}
	}
}
