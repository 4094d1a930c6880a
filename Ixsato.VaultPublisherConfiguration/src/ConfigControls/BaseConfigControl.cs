using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Interfaces;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    /// <summary>
    /// Base of the configuration pages: what the page configures, its values, and its validation,
    /// whose messages are kept in ResultItems.
    /// </summary>
    public class BaseConfigControl : UserControl, IConfigControl
    {
        public BaseConfigControl()
        {
        }

        public BaseConfigControl(PublisherConfigurationCore vpcCore)
        {
            VPCCore = vpcCore;
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PublisherConfigurationCore VPCCore { get; set; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string DisplayName { get; set; } = string.Empty;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SystemName { get; set; } = string.Empty;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EntityClassIds EntityClassId { get; set; } = EntityClassIds.NA;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ConfigControlType CfgControlType { get; set; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Control BaseControl { get; set; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Image ControlIcon { get; set; }

        /// <summary>The size the page asks for in a dialog.</summary>
        public Size ControlSize => GetControlSize();

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<ResultItem> ResultItems { get; set; } = new List<ResultItem>();

        /// <summary>Validates the values; the messages are in ResultItems.</summary>
        public bool IsValidate => ValidateValues();

        public virtual object GetValues() => null;

        public virtual bool ValidateValues() => true;

        /// <summary>Shows the values of the configuration the page was given.</summary>
        public virtual void UpdateValuesBySaveConfig()
        {
        }

        public virtual Size GetControlSize() => Size;
    }
}
