/*
 * Edits the Eplan module's item link and file-name separator on a working copy of the given
 * specific configuration. InitializeComponents clones the configuration when it is an
 * EplanSpecificConfiguration and otherwise starts from a new default one, then builds the two
 * rows. UpdateValuesBySaveConfig fills the rows from the copy. GetValues writes them back into
 * that same copy and returns it, so the configuration passed in is never edited here.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Properties;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    /// <summary>
    /// The settings page of the Eplan module (items): how the published file is linked to the item, and
    /// the separator in Eplan file names. Edits go to a copy of the module's specific configuration
    /// (the defaults when it was given another type); GetValues writes the fields into the copy and
    /// returns it.
    /// </summary>
    public class EplanSpecificSettingControl : BaseConfigControl
    {
        private TableLayoutPanel tlpMain;
        private EnumComboBox2<ItemFileLinks> cbFileLinkToItem;
        private TextBox tbSeparator;

        public EplanSpecificSettingControl(PublisherConfigurationCore vpcCore, BaseSpecificConfiguration config, EntityClassIds entityClassId)
            : base(vpcCore)
        {
            Config = config;
            EntityClassId = entityClassId;
            InitializeComponents();
            UpdateValuesBySaveConfig();
        }

        private BaseSpecificConfiguration Config { get; }

        private EplanSpecificConfiguration TempSpecificConfig { get; set; }

        private void InitializeComponents()
        {
            try
            {
                // If Clone returns some other type, the as-cast gives null and the defaults are
                // used, as they are for a null or foreign config.
                TempSpecificConfig = (Config as EplanSpecificConfiguration)?.Clone() as EplanSpecificConfiguration ?? new EplanSpecificConfiguration();
                InitializeComponent();
                BaseControl = this;
                DisplayName = PublishModuleTypes.Eplan.GetDescription();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.CommonControls_InitializeComponents, DisplayName, ex.Message));
            }
        }

        public sealed override void UpdateValuesBySaveConfig()
        {
            try
            {
                cbFileLinkToItem.SelectedEnumValue = TempSpecificConfig.FileLinkToItem;
                // A zero char means no separator and is shown as an empty box, not as a control
                // character.
                tbSeparator.Text = TempSpecificConfig.Separator == default(char) ? string.Empty : TempSpecificConfig.Separator.ToString();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.CommonControls_UpdateValuesBySaveConfig, GetType().Name, MethodBase.GetCurrentMethod().Name, DisplayName, ex.Message));
            }
        }

        public sealed override object GetValues()
        {
            try
            {
                // If nothing is selected, SelectedEnumValue returns the enum's default, and that
                // default is stored.
                TempSpecificConfig.FileLinkToItem = cbFileLinkToItem.SelectedEnumValue;
                // The box holds at most one character. An empty box stores char zero, the same
                // value UpdateValuesBySaveConfig shows as empty, so "no separator" survives a save
                // and reload.
                TempSpecificConfig.Separator = tbSeparator.Text.Length > 0 ? tbSeparator.Text[0] : default(char);
                return TempSpecificConfig;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.CommonControls_UnableGetValues, DisplayName, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        private void InitializeComponent()
        {
            tlpMain = ConfigControlLayout.CreateTable();
            SuspendLayout();
            cbFileLinkToItem = ConfigControlLayout.AddRow(tlpMain, Resources.CommonControls_FileLinkToItem, ConfigControlLayout.EnumCombo<ItemFileLinks>(v => v.GetDescription()));
            tbSeparator = ConfigControlLayout.AddRow(tlpMain, Resources.CommonControls_Separator, new TextBox { MaxLength = 1 });
            ConfigControlLayout.Finish(tlpMain);
            Controls.Add(tlpMain);
            Name = nameof(EplanSpecificSettingControl);
            Size = new System.Drawing.Size(500, 400);
            ResumeLayout(false);
        }
    }
}
