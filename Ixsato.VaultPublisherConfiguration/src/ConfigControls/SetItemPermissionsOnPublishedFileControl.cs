/*
 * Edits one on/off setting, EnableSecurityFilesOfItems, through a single checkbox. The control
 * works on a copy: it clones the passed configuration into TempConfig and shows the saved value in
 * the checkbox. Every checkbox change is written to that copy, which GetValues hands out. The
 * passed configuration itself is never changed here.
 */
using System;

using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Properties;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls;

public partial class SetItemPermissionsOnPublishedFileControl : BaseConfigControl
{
    public SetItemPermissionsOnPublishedFileControl(PublisherConfigurationCore vpcCore, SetItemPermissionsOnPublishedFileConfiguration config)
        : base(vpcCore)
    {
        Config = config;

        // TempConfig must exist before UpdateValuesBySaveConfig runs, because setting Checked to a
        // new value raises CheckedChanged, and its handler writes into TempConfig.
        InitializeComponents();

        UpdateValuesBySaveConfig();
    }
    private void InitializeComponents()
    {
        try
        {
            InitializeComponent();
            DisplayName = "SetItem permissions on published file control";
            BaseControl = this;

            // The clone keeps checkbox edits away from the saved configuration. With no saved
            // configuration, a new default object is edited instead.
            if (Config is not null)
            {
                TempConfig = (SetItemPermissionsOnPublishedFileConfiguration)Config.Clone();
            }
            else
            {
                TempConfig = new SetItemPermissionsOnPublishedFileConfiguration();
            }
        }
        catch (Exception ex)
        {
            Messages.ShowErrorMessageBox(string.Format(Resources.CommonControls_InitializeComponents,
                                                                              DisplayName, ex.Message));
        }
    }
    public sealed override void UpdateValuesBySaveConfig()
    {
        try
        {
            // Without a saved configuration, the checkbox keeps its designer state.
            if (Config is not null)
            {
                chbEnableSecurityFilesOfItems.Checked = Config.EnableSecurityFilesOfItems;
            }
        }
        catch (Exception ex)
        {
            Messages.ShowErrorMessageBox(string.Format(Resources.CommonControls_UpdateValuesBySaveConfig,
                                                                                                GetType().Name,
                                                                      global::System.Reflection.MethodBase.GetCurrentMethod()!.Name,
                                                                       DisplayName,
                                                                       ex.Message));
        }
    }
    public sealed override object GetValues()
    {
        try
        {
            // Returns the working copy itself, not a fresh copy, so later checkbox changes also
            // show up in an object already returned.
            return TempConfig;
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format(Resources.CommonControls_UnableGetValues, 
                                                                           DisplayName,
                                                                           GetType().Name,
                                                                           global::System.Reflection.MethodBase.GetCurrentMethod()!.Name,
                                                                           ex.Message));
        }
    }
    public sealed override bool ValidateValues()
    {
        try
        {
            // A single checkbox has nothing to check, so the values are always valid.
            return true;
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format(Resources.CommonControls_UnableValidateValues, 
                                                                            GetType().Name,
                                                                            global::System.Reflection.MethodBase.GetCurrentMethod()!.Name,
                                                                            DisplayName,
                                                                            ex.Message));
        }
    }
    private void CheckBoxEnableSecurityFilesOfItems_CheckedChanged(object? sender, EventArgs e)
    {
        // Copies the checkbox state into the working copy on every change, including a change
        // caused by UpdateValuesBySaveConfig.
        try
        { TempConfig.EnableSecurityFilesOfItems = chbEnableSecurityFilesOfItems.Checked; }
        catch (Exception ex)
        {
            Messages.ShowErrorMessageBox(string.Format(Resources.PublishToVaultSettingControl_ErrorDuringChangeValueForEnableTakeFilePermissionsFromItem, ex.Message));
        }
    }

    /// <summary>
    /// Configuration given to the constructor; it may be null and is only read.
    /// </summary>
    private SetItemPermissionsOnPublishedFileConfiguration? Config { get; set; }
    private SetItemPermissionsOnPublishedFileConfiguration TempConfig { get; set; }
}
