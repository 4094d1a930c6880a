/*
 * Registers Revit updaters declared as RevitUpdaterAttribute on the assembly that calls
 * Initialize, keyed by each attribute's updater Guid. Initialize creates the single service in
 * ServiceManager on first use, and each assembly is then loaded only once. Each attribute becomes
 * an UpdaterContainer registered with Revit's UpdaterRegistry. In Auto factory mode the updater
 * instance is created on a background task, while in Manual mode the add-in supplies it later
 * through RegisterUpdater.
 */
using Ixsato.Core;
using Ixsato.Core.Comparers;
using Ixsato.Revit.DB;
using Ixsato.Revit.Exceptions;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Autodesk.Revit.DB;

namespace Ixsato.Revit.Services
{
	public sealed class RevitUpdaterService
	{
		/// <summary>
		/// Must be called directly from the add-in's own assembly because GetCallingAssembly
		/// returns the immediate caller. The addInId is paired with each attribute's Guid to form
		/// its UpdaterId.
		/// </summary>
		public static void Initialize(AddInId addInId)
		{
			if (!ServiceManager.TryGetService<RevitUpdaterService>(out _))
			{
				ServiceManager.RegisterService(new RevitUpdaterService());
			}

			Assembly callingAssembly = Assembly.GetCallingAssembly();
			if (callingAssembly != null)
			{
				ServiceManager.GetService<RevitUpdaterService>()._loadFromAssembly(addInId, callingAssembly);
			}
		}

		private readonly SortedDictionary<Guid, UpdaterContainer> _containers = new SortedDictionary<Guid, UpdaterContainer>();
		private readonly SortedSet<Assembly>                      _loadedAssembly = new SortedSet<Assembly>(new AssemblyComparer());

		private RevitUpdaterService()
		{
		}

		/// <summary>
		/// Accepts an instance only for a known Guid whose factory mode is Manual. An unknown Guid
		/// or any other mode throws RevitUpdateNotFoundException, and SetUpdater returning false
		/// throws RevitUpdaterIsAlreadyAssignedException.
		/// </summary>
		public void RegisterUpdater(Guid updaterGuid, RevitUpdater revitUpdater)
		{
			if (revitUpdater == null)
			{
				throw new ArgumentNullException(nameof(revitUpdater));
			}

			if (!this._containers.TryGetValue(updaterGuid, out UpdaterContainer updaterContainer))
			{
				throw new RevitUpdateNotFoundException();
			}

			if (updaterContainer.Attribute.UpdaterFactoryMode != UpdaterFactoryMode.Manual)
			{
				throw new RevitUpdateNotFoundException();
			}

			if (!updaterContainer.SetUpdater(revitUpdater))
			{
				throw new RevitUpdaterIsAlreadyAssignedException();
			}
		}

		public bool UpdaterExist(Guid updaterGuid)
		{
			return this._containers.ContainsKey(updaterGuid);
		}

		/// <summary>
		/// Throws only for an unknown Guid and returns the container's Updater as is, whereas
		/// TryGetUpdater reports false when that value is null.
		/// </summary>
		public IUpdater GetUpdater(Guid updaterGuid)
		{
			if (!this._containers.TryGetValue(updaterGuid, out UpdaterContainer updaterContainer))
			{
				throw new RevitUpdateNotFoundException();
			}
			return updaterContainer.Updater;
		}

		public bool TryGetUpdater(Guid updaterGuid, out IUpdater updater)
		{
			// The lookup result is ignored; an unknown Guid leaves the container null, and false
			// is returned for that case as well as for a null Updater.
			this._containers.TryGetValue(updaterGuid, out UpdaterContainer updaterContainer);
			updater = updaterContainer?.Updater;
			return updater != null;
		}

		private void _loadFromAssembly(AddInId addInId, Assembly assembly)
		{
			lock (this._loadedAssembly)
			{
				if (this._isAlreadyLoaded(assembly))
				{
					return;
				}
				// The assembly is recorded before processing, so a failure is only traced and not
				// retried.
				this._loadedAssembly.Add(assembly);
			}

			try
			{
				this._generateUpdaterContainer(addInId, this._getRevitUpdaterAttribute(assembly));
			}
			catch (Exception e)
			{
				Trace.WriteLine(e);
			}
		}

		private IEnumerable<RevitUpdaterAttribute> _getRevitUpdaterAttribute(Assembly assembly)
		{
			List<RevitUpdaterAttribute> attributes = assembly.GetCustomAttributes<RevitUpdaterAttribute>().ToList();

			foreach (RevitUpdaterAttribute attribute in attributes)
			{
				yield return attribute;
			}
		}

		private void _generateUpdaterContainer(AddInId addInId, IEnumerable<RevitUpdaterAttribute> revitRibbonItemAttribute)
		{
			foreach (RevitUpdaterAttribute attribute in revitRibbonItemAttribute)
			{
				UpdaterContainer container = new UpdaterContainer(new UpdaterId(addInId, attribute.UpdaterGuid), attribute);

				// The container is registered with Revit before any updater instance exists. Any
				// exception here or at Add ends the loop, so later attributes in the assembly are
				// not registered.
				UpdaterRegistry.RegisterUpdater(container);
				this._containers.Add(container.Attribute.UpdaterGuid, container);

				if (container.Attribute.UpdaterFactoryMode == UpdaterFactoryMode.Auto)
				{
					// Not awaited; the updater instance is created in the background.
					this._loadUpdaterAsync(container);
				}
			}
		}

		private Task _loadUpdaterAsync(UpdaterContainer updaterContainer)
		{
			return Task.Run(() =>
			{
				try
				{
					Type updaterType = updaterContainer.Attribute.RevitUpdaterType;
					// The type needs a public parameterless constructor and must be a
					// RevitUpdater. Otherwise the exception is only traced and SetUpdater is never
					// called.
					updaterContainer.SetUpdater((RevitUpdater)Activator.CreateInstance(updaterType));
				}
				catch (Exception e)
				{
					Trace.WriteLine(e.Message);
				}
			});
		}

		private bool _isAlreadyLoaded(Assembly assembly)
		{
			return _loadedAssembly.Contains(assembly);
		}
	}
}
