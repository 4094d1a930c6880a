/*
 * Implements IUpdater for an updater declared by RevitUpdaterAttribute, and answers identity
 * queries from the id and attribute it is built with. SetUpdater links one RevitUpdater in both
 * directions. It refuses null, a second updater, or an updater already held by another container.
 * Until an updater is linked, Execute does nothing.
 */
using System;
using Autodesk.Revit.DB;
using Ixsato.Revit.DB;

namespace Ixsato.Revit.DB;

internal class UpdaterContainer : IUpdater
{
	public UpdaterContainer(UpdaterId updaterId, RevitUpdaterAttribute revitUpdaterAttribute)
	{
		UpdaterId = updaterId;
		Attribute = revitUpdaterAttribute ?? throw new ArgumentNullException(nameof(revitUpdaterAttribute));
	}

	public UpdaterId UpdaterId { get; }
	public RevitUpdaterAttribute Attribute { get; }
	public RevitUpdater Updater { get; private set; }

	public bool SetUpdater(RevitUpdater revitUpdater)
	{
		if (revitUpdater == null)
			return false;
		if (Updater != null)
			return false;
		if (revitUpdater.Container != null)
			return false;

		Updater = revitUpdater;
		revitUpdater.Container = this;

		return true;
	}

	public void Execute(UpdaterData data)
	{
		Updater?.Execute(data);
	}

	public string GetAdditionalInformation()
	{
		return Attribute.UpdaterInformation;
	}

	public ChangePriority GetChangePriority()
	{
		return Attribute.ChangePriority;
	}

	public UpdaterId GetUpdaterId()
	{
		return UpdaterId;
	}

	public string GetUpdaterName()
	{
		return Attribute.UpdaterName;
	}
}
