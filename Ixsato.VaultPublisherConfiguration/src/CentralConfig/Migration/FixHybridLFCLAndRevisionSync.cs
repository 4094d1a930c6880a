/*
 * Implements IMigration and reports its own class name through nameof as Name, so renaming the
 * class changes that reported name.
 */
using Ixsato.VaultPublisherConfiguration.Properties;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig.Migration
{
	public class FixHybridLFCLAndRevisionSync : IMigration
	{
		public string Name { get { return nameof(FixHybridLFCLAndRevisionSync); } }

		public void Migration()
		{
		}
	}
}
