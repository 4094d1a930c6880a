/*
 * Declares an export pipeline step that runs over ExportStateStep and reports through a plain
 * Progression. Both its override and its private helper have empty bodies, so running it leaves
 * the state unchanged.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Threading;
using Ixsato.Core.Dispatcher;
using Ixsato.Core.Progress;
using Ixsato.Core.Step;
using Ixsato.Quadri.TaskConnector;

namespace Ixsato.Revit.QuadriConnector.Core.Export
{
	internal class ConnectQuadriStep : Step<ExportStateStep>
	{
		/// <summary>
		/// NoInlining stops the JIT from inlining this method, so it keeps its own stack frame.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void _execute(ExportStateStep state, Progression Progression, CancellationToken token)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void _connect(ExportStateStep state)
		{
		}
	}
}
