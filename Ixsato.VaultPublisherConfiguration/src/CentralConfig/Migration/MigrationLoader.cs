/*
 * Finds migrations by reflection: each concrete IMigration type in the executing assembly's exact
 * namespace is instantiated and returned unsorted, in the order GetTypes yields.
 */
using Ixsato.VaultPublisherConfiguration.CentralConfig.Migration;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig.Migration
{
	public class MigrationLoader
	{
		public List<IMigration> LoadMigrations()
		{
			var assembly = Assembly.GetExecutingAssembly();

			// CreateInstance needs a public parameterless constructor; a matching type without one
			// makes the whole call throw.
			var migrations = assembly.GetTypes()
				.Where(m => typeof(IMigration).IsAssignableFrom(m)
						&& !m.IsInterface
						&& !m.IsAbstract
						&& m.Namespace == "Ixsato.VaultPublisherConfiguration.CentralConfig.Migration")
				.Select(t => Activator.CreateInstance(t) as IMigration)
				.Where(instance => instance != null)
				.ToList();


			return migrations;
		}
	}
}
