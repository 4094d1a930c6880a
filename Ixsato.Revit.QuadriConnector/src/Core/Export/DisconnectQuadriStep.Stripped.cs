/*
 * Declares an export pipeline step over ExportStateStep with a plain Progression. Its override and
 * private helper have empty bodies, so executing it returns at once, whatever token or progression
 * is passed.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Threading;
using System.Windows;
using Ixsato.Core.Dispatcher;
using Ixsato.Core.Progress;
using Ixsato.Core.Step;
using Ixsato.Quadri.TaskConnector;
using Autodesk.Revit.UI;

namespace Ixsato.Revit.QuadriConnector.Core.Export
{
	/// <summary>
	/// The single type argument ties this step to the export state, like the other export steps
	/// shown.
	/// </summary>
	internal class DisconnectQuadriStep : Step<ExportStateStep>
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void _execute(ExportStateStep state, Progression Progression, CancellationToken token)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void _disconnect(ExportStateStep state)
		{
		}
	}
}
