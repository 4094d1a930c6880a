/*
 * Shows the entity a file is named by in a read-only text box and returns that entity as an
 * EntityNamingItem when the naming values are read.
 */
using System.Windows.Forms;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Interfaces;
using Ixsato.VaultPublisherConfiguration.Properties;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    /// <summary>
    /// Names a file by the entity it is published from.
    /// </summary>
    public class EntityNameControl : UserControl, INamingExtension
    {
        /// <summary>
        /// Used for display only; GetValues never reads it and always returns the entity passed to
        /// the constructor.
        /// </summary>
        private readonly TextBox txbEntity;

        public EntityNameControl(PublisherConfigurationCore vpcCore, EntityItem entityItem)
        {
            EntityItem = entityItem;
            // A null entity shows an empty box, and GetValues then returns an item whose
            // EntityItem is null.
            txbEntity = ConfigControlLayout.AddLabelled(this, Resources.EntityNameControl_Entity, new TextBox { ReadOnly = true, Text = entityItem?.Name ?? string.Empty });
        }

        private EntityItem EntityItem { get; }

        public object GetValues => new EntityNamingItem { EntityItem = EntityItem };
    }
}
