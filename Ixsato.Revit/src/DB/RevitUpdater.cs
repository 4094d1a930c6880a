/*
 * Base class for updater logic. Identity, name, priority and description all come from the
 * attached UpdaterContainer, so Container must be set through UpdaterContainer.SetUpdater before
 * any of these getters run.
 */
using Autodesk.Revit.DB;
using Ixsato.Revit.DB;

namespace Ixsato.Revit.DB;

public abstract class RevitUpdater : IUpdater
{
	internal UpdaterContainer Container { get; set; }

	public string GetAdditionalInformation()
	{
		return ((IUpdater)Container).GetAdditionalInformation();
	}

	public ChangePriority GetChangePriority()
	{
		return ((IUpdater)Container).GetChangePriority();
	}

	public UpdaterId GetUpdaterId()
	{
		return ((IUpdater)Container).GetUpdaterId();
	}

	public string GetUpdaterName()
	{
		return ((IUpdater)Container).GetUpdaterName();
	}

	public abstract void Execute(UpdaterData data);
}
