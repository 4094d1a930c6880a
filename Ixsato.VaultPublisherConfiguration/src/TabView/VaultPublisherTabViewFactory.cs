/*
 * Creates the tab view that matches a Vault entity class: files and items each get their own view
 * type.
 */
namespace Ixsato.VaultPublisherConfiguration.TabView
{
    using Ixsato.VaultPublisherConfiguration.Enums;
    using Ixsato.VaultPublisherConfiguration.Interfaces;

    public class VaultPublisherTabViewFactory
    {
        /// <summary>
        /// Any class id other than File or Item returns null, so callers must check the result
        /// before using it.
        /// </summary>
        public IVaultPublisherTabView GetTabViewByEntityClassId(EntityClassIds entityClassIds)
        {
            IVaultPublisherTabView tabView = null;

            switch (entityClassIds)
            {
                case EntityClassIds.File:
                    tabView = new FileTabView();
                    break;

                case EntityClassIds.Item:
                    tabView = new ItemTabView();
                    break;

                default:
                    break;
            }

            return tabView;
        }
    }
}
