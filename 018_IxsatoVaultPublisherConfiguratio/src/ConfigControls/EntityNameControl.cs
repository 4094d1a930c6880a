using System.Drawing;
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
        private readonly Label lblName;
        private readonly TextBox txbEntity;

        public EntityNameControl(PublisherConfigurationCore vpcCore, EntityItem entityItem)
        {
            lblName = new Label { Text = Resources.EntityNameControl_Entity, Dock = DockStyle.Left, Width = 120, TextAlign = ContentAlignment.MiddleLeft };
            txbEntity = new TextBox { Dock = DockStyle.Fill, ReadOnly = true };
            EntityItem = entityItem;
            txbEntity.Text = entityItem?.Name ?? string.Empty;
            Controls.Add(txbEntity);
            Controls.Add(lblName);
            Size = new Size(400, 28);
        }

        private EntityItem EntityItem { get; }

        public object GetValues => new EntityNamingItem { EntityItem = EntityItem };
    }
}
