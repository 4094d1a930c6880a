/*
 * Edits how published files synchronize their category, lifecycle, lifecycle state, revision
 * scheme and revision index. All edits go to TempConfig, a clone of the passed configuration, and
 * GetValues hands TempConfig back. Construction fills the category combo and the revision index
 * combo, then restores the saved choices from Config by matching each item's text. Every selection
 * handler writes its choice into TempConfig and refills the combos below it, so a category choice
 * cascades to lifecycle and then to lifecycle state. Picking the file entity parameter means
 * BySourceEntity mode and picking a category object means ByCustomSettings mode; control
 * enablement follows that mode, the checkbox and the entity class.
 */
namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// SynchronizePublishedFilesControl.
    /// </summary>
    /// <seealso cref="Ixsato.VaultPublisherConfiguration.ConfigControls.BaseConfigControl" />
    public partial class SynchronizePublishedFilesControl : BaseConfigControl
    {
        /// <summary>
        /// Saved configuration given to the constructor; UpdateValuesBySaveConfig reads from it,
        /// and the handlers write only to TempConfig's properties.
        /// </summary>
        private CentralConfig.SynchronizePublishedFilesConfiguration Config { get; set; }

        /// <summary>
        /// Working copy that the selection handlers update and GetValues returns. It must exist
        /// before any combo selection is set, because setting SelectedIndex fires handlers that
        /// write to it.
        /// </summary>
        private CentralConfig.SynchronizePublishedFilesConfiguration TempConfig { get; set; }
        /// <summary>
        /// Clones of the behaviour service categories that are publishable and assigned to files;
        /// these clones are the objects shown in the category combo.
        /// </summary>
        private List<CentralConfig.CategoryItemSettingConfiguration> Categories { get; set; }
        /// <summary>
        /// Choices for the revision index combo: File always, followed by Item when the control is
        /// built for the Item entity class.
        /// </summary>
        private List<CentralConfig.EntityParameter> EntityParameters { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SynchronizePublishedFilesControl" /> class.
        /// </summary>
        /// <param name="vpcCore">PublisherConfigurationCore object.</param>
        /// <param name="config">SynchronizePublishedFilesConfiguration object.</param>
        /// <param name="entityClassId">EntityClassId object.</param>
        public SynchronizePublishedFilesControl(PublisherConfigurationCore vpcCore, CentralConfig.SynchronizePublishedFilesConfiguration config, Enums.EntityClassIds entityClassId) : base(vpcCore)
        {
            // EntityClassId must be set before InitializeComponents, because
            // InitializeEntityParameters and InitializeRevisionIndexCombobox both read it.
            Config = config;
            EntityClassId = entityClassId;
            InitializeComponents();
            // Runs after the combos are filled, so the saved selections can be found among their
            // items.
            UpdateValuesBySaveConfig();
        }

        private void InitializeComponents()
        {
            try
            {
                this.InitializeComponent();
                DisplayName = "Synchronize lifecycle status and revisions control";

                BaseControl = this;

                // The list is rebuilt from the behaviour service on every construction and keeps
                // only entries that pass both the publishable check and the File assignment check.
                Categories = [];
                VPCCore.BehaviourServices.Categories.ForEach(c =>
                {
                    if (VPCCore.IsEntityClassIdPublishable(c.Assignment) && c.Assignment == Enums.EntityClassIds.File)
                        Categories.Add((CentralConfig.CategoryItemSettingConfiguration)c.Clone());
                });

                // Has to run before the combos are filled, because InitializeCategoriesCombobox
                // selects index 0 and the resulting handler writes to TempConfig.
                InitializeTemporaryConfig();

                // Has to run before InitializeRevisionIndexCombobox, which copies EntityParameters
                // into the combo.
                InitializeEntityParameters();

                InitializeCategoriesCombobox();

                InitializeRevisionIndexCombobox();
            }
            catch (Exception ex)
            {
                // Errors are shown rather than rethrown, so the constructor goes on to
                // UpdateValuesBySaveConfig even when a step here fails, and the steps after the
                // failing one are skipped.
                Messages.ShowErrorMessageBox(string.Format(Properties.Resources.CommonControls_InitializeComponents, DisplayName, ex.Message));
            }
        }

        private void InitializeTemporaryConfig()
        {
            // With no saved configuration, editing starts from a new default configuration object.
            TempConfig = Config != null ? (CentralConfig.SynchronizePublishedFilesConfiguration)Config.Clone() : new();
        }

        private void InitializeEntityParameters()
        {
            // File is always present at index 0; InitializeRevisionIndexCombobox depends on this
            // order when it picks an index.
            EntityParameters = [new(Enums.EntityClassIds.File)];
            if (EntityClassId == Enums.EntityClassIds.Item)
            {
                EntityParameters.Add(new(Enums.EntityClassIds.Item));
            }
        }

        private void InitializeCategoriesCombobox()
        {
            try
            {
                // The first entry is a file entity parameter that stands for synchronizing by the
                // source entity; the clones of the categories follow it.
                cbSelectCategory.Items.Clear();
                cbSelectCategory.Items.Add(new CentralConfig.EntityParameter(Enums.EntityClassIds.File));

                if (Categories is not null)
                {
                    string errMsg = string.Empty;

                    // A category that fails to be added does not stop the loop; the error text is
                    // kept and shown once after the loop ends.
                    Categories.ForEach(c =>
                    {
                        try
                        {
                            cbSelectCategory.Items.Add(c);
                        }
                        catch (Exception ex)
                        {
                            errMsg = string.Join("\r\n", string.Format(Properties.Resources.CategoryRulesSettingControl_UnableAddRowToDatagridForCategory, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, c, ex.Message));
                        }
                    });

                    if (!string.IsNullOrWhiteSpace(errMsg))
                    {
                        Messages.ShowErrorMessageBox(errMsg);
                    }

                    // Selecting index 0 fires ComboBoxSelectCategory_SelectedIndexChanged. With
                    // the entity parameter selected, TempConfig is set to BySourceEntity until
                    // UpdateValuesBySaveConfig restores the saved choice.
                    if (cbSelectCategory.Items.Count > 0)
                    {
                        cbSelectCategory.SelectedIndex = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // The wrapped exception reaches the catch in InitializeComponents and is shown
                // there.
                throw new Exception(string.Format(Properties.Resources.CommonControls_UnableSetValueInCombobox, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, Properties.Resources.CommonControls_FileAttachment, ex.Message));
            }
        }

        /// <summary>
        /// The list follows EntityParameters, so it holds File, or File then Item when the class is
        /// Item.
        /// </summary>
        private void InitializeRevisionIndexCombobox()
        {
            EntityParameters.ForEach(ep =>
            {
                cbRevisionIndex.Items.Add(ep);
            });

            int selectIndex = 0;
            // With the Item class, index 1 is the Item entry that InitializeEntityParameters
            // added. Otherwise index 0, File, is the only entry, so the chosen index is always
            // within range.
            if(EntityClassId == Enums.EntityClassIds.Item)
            {
                selectIndex = 1;
            }

            if (cbRevisionIndex.Items.Count > 0)
            {
                // This fires ComboBoxRevisionIndex_SelectedIndexChanged, which stores the default
                // choice in TempConfig.
                cbRevisionIndex.SelectedIndex = selectIndex;
            }
        }

        /// <summary>
        /// Updates the values by save configuration.
        /// </summary>
        public sealed override void UpdateValuesBySaveConfig()
        {
            try
            {
                // Restoring only sets combo selections. The selection handlers then write the
                // restored values back into TempConfig. The call order matters: category first,
                // since its handler refills the lifecycle and revision scheme combos, and
                // lifecycle before lifecycle state, since the lifecycle handler refills the state
                // combo.
                var cfg = Config;
                if (cfg is not null)
                {
                    // Setting Checked fires CheckedChanged only when the value actually changes;
                    // LoadControl applies enablement again on Load for the case where it does not
                    // fire.
                    chbSynchronizeLifecycleRevisions.Checked = cfg.EnableSynchronizeLifecycleRevisions;

                    UpdateCategoryValues(cfg);

                    UpdateLifecycleValues(cfg);

                    UpdateLifecycleStateValues(cfg);

                    UpdateRevisionSchemeValues(cfg);

                    UpdateRevisionIndexValues(cfg);
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Properties.Resources.CommonControls_UpdateValuesBySaveConfig, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, this.DisplayName, ex.Message));
            }
        }

        private void UpdateRevisionIndexValues(CentralConfig.SynchronizePublishedFilesConfiguration cfg)
        {
            // FindStringExact compares against each item's text, which is its ToString result
            // because the designer sets no DisplayMember. A value with no match gives -1, which
            // clears the selection; the handler then returns early on the null item, and
            // TempConfig keeps the default chosen at initialization.
            if (cbRevisionIndex?.Items is not null && cbRevisionIndex.Items.Count > 0 && cfg.SynchronizeRevisionIndexBySourceEntity is not null)
            {
                cbRevisionIndex.SelectedIndex = cbRevisionIndex.FindStringExact(cfg.SynchronizeRevisionIndexBySourceEntity.ToString());
            }
        }

        private void UpdateRevisionSchemeValues(CentralConfig.SynchronizePublishedFilesConfiguration cfg)
        {
            // Only the two listed methods are handled; any other SynchronizeMethod leaves the
            // selection made by the category handler.
            switch (cfg.SynchronizeMethod)
            {
                case Enums.SynchronizeMethods.BySourceEntity:
                    // If the saved choice was by source entity, the combo holds a single file
                    // entity parameter, so the saved value's text matches it.
                    if (cfg.SynchronizeRevisionSchemeBySourceEntity is not null)
                    {
                        cbSelectRevisionScheme.SelectedIndex = cbSelectRevisionScheme.FindStringExact(cfg.SynchronizeRevisionSchemeBySourceEntity.ToString());
                    }
                    break;
                case Enums.SynchronizeMethods.ByCustomSettings:
                    // If the trailing file entity option had been saved in custom mode, this value
                    // is null, so the step is skipped and the first entry picked by the category
                    // handler stays selected.
                    if (cfg.SynchronizeRevisionScheme is not null)
                    {
                        // The scheme is found by revision definition Id in the saved category's
                        // list, and its text is then matched in the combo. When no scheme matches,
                        // the text of the by-source-entity value is tried instead.
                        CentralConfig.VaultRevisionScheme rs = cfg.SynchronizeCategory?.RevisionSchemes.Find(r => r.RevisionDefinition.Id.Equals(cfg.SynchronizeRevisionScheme?.RevisionDefinition?.Id));
                        cbSelectRevisionScheme.SelectedIndex = cbSelectRevisionScheme.FindStringExact(rs is not null ? rs.ToString() : cfg.SynchronizeRevisionSchemeBySourceEntity?.ToString());
                    }
                    break;
            }
        }

        private void UpdateLifecycleStateValues(CentralConfig.SynchronizePublishedFilesConfiguration cfg)
        {
            switch (cfg.SynchronizeMethod)
            {
                case Enums.SynchronizeMethods.BySourceEntity:
                    if (cfg.SynchronizeLifecycleStateBySourceEntity is not null)
                    {
                        cbSelectLifecycleState.SelectedIndex = cbSelectLifecycleState.FindStringExact(cfg.SynchronizeLifecycleStateBySourceEntity.ToString());
                    }
                    break;
                case Enums.SynchronizeMethods.ByCustomSettings:
                    if (cfg.SynchronizeLifecycleState is not null)
                    {
                        // Two lookups are needed: first the saved lifecycle by its definition Id
                        // within the saved category, then the saved state by its Id within that
                        // lifecycle. If either lookup finds nothing, the by-source-entity value's
                        // text is used.
                        CentralConfig.VaultLifecycle lf = cfg.SynchronizeCategory?.LifeCycles.Find(lf => lf.LifecycleDefinition.Id.Equals(cfg.SynchronizeLifecycle?.LifecycleDefinition?.Id));
                        CentralConfig.VaultLifecycleState lfs = lf?.LifecycleStates.Find(lfs => lfs.LifeCycleState.Id.Equals(cfg.SynchronizeLifecycleState?.LifeCycleState?.Id));
                        cbSelectLifecycleState.SelectedIndex = cbSelectLifecycleState.FindStringExact(lfs is not null ? lfs.ToString() : cfg.SynchronizeLifecycleStateBySourceEntity?.ToString());
                    }
                    break;
            }
        }

        private void UpdateLifecycleValues(CentralConfig.SynchronizePublishedFilesConfiguration cfg)
        {
            switch (cfg.SynchronizeMethod)
            {
                case Enums.SynchronizeMethods.BySourceEntity:
                    if (cfg.SynchronizeLifecycleBySourceEntity is not null)
                    {
                        cbSelectLifecyle.SelectedIndex = cbSelectLifecyle.FindStringExact(cfg.SynchronizeLifecycleBySourceEntity.ToString());
                    }
                    break;
                case Enums.SynchronizeMethods.ByCustomSettings:
                    if (cfg.SynchronizeLifecycle is not null)
                    {
                        // Matches by lifecycle definition Id, in the same way as the revision
                        // scheme lookup. Selecting the match fires the lifecycle handler, which
                        // refills the state combo before UpdateLifecycleStateValues runs.
                        CentralConfig.VaultLifecycle lf = cfg.SynchronizeCategory?.LifeCycles.Find(lf => lf.LifecycleDefinition.Id.Equals(cfg.SynchronizeLifecycle?.LifecycleDefinition?.Id));
                        cbSelectLifecyle.SelectedIndex = cbSelectLifecyle.FindStringExact(lf is not null ? lf.ToString() : cfg.SynchronizeLifecycleBySourceEntity?.ToString());
                    }
                    break;
            }
        }

        private void UpdateCategoryValues(CentralConfig.SynchronizePublishedFilesConfiguration cfg)
        {
            // In BySourceEntity mode the saved entity parameter's text matches the combo's first
            // entry. In custom mode the saved category's text is matched against the cloned
            // categories. Either selection fires the category handler, which refills the dependent
            // combos.
            if (cbSelectCategory?.Items is not null && cbSelectCategory.Items.Count > 0)
            {
                switch (cfg.SynchronizeMethod)
                {
                    case Enums.SynchronizeMethods.BySourceEntity:
                        if (cfg.SynchronizeCategoryBySourceEntity is not null)
                        {
                            cbSelectCategory.SelectedIndex = cbSelectCategory.FindStringExact(cfg.SynchronizeCategoryBySourceEntity.ToString());
                        }
                        break;
                    case Enums.SynchronizeMethods.ByCustomSettings:
                        if (cfg.SynchronizeCategory is not null)
                        {
                            cbSelectCategory.SelectedIndex = cbSelectCategory.FindStringExact(cfg.SynchronizeCategory.ToString());
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Gets the values.
        /// </summary>
        /// <returns>A SynchronizePublishedFilesConfiguration object.</returns>
        public sealed override object GetValues()
        {
            try
            {
                // The working copy is returned, not Config, so every change made through the
                // combos and the checkbox is included.
                return TempConfig;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Properties.Resources.CommonControls_UnableGetValues, DisplayName, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Validates the values.
        /// </summary>
        /// <returns>Validation result as boolean value.</returns>
        public sealed override bool ValidateValues()
        {
            try
            {
                ResultItems.Clear();
                return !ResultItems.Exists(ri => ri.Result > Results.Success);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Properties.Resources.CommonControls_UnableValidateValues, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, this.DisplayName, ex.Message));
            }
        }

        /// <summary>
        /// Loads the control.
        /// </summary>
        /// <param name="sender">
        /// The source of this event.
        /// </param>
        /// <param name="e">
        /// The e event argument.
        /// </param>
        private void LoadControl(object sender, EventArgs e)
        {
            try
            {
               // Applies enablement from TempConfig once the control loads, since CheckedChanged
               // may not have fired during construction.
               SetControlsByEnableSynchronize(TempConfig.EnableSynchronizeLifecycleRevisions);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Properties.Resources.LoadErrorOfControl, this.DisplayName, ex.Message), this.DisplayName);
            }
        }

        /// <summary>
        /// Checkboxes the synchronize lifecycle revisions checked changed.
        /// </summary>
        /// <param name="sender">
        /// The source of this event.
        /// </param>
        /// <param name="e">
        /// The e event argument.
        /// </param>
        private void CheckBoxSynchronizeLifecycleRevisions_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
               bool chb = chbSynchronizeLifecycleRevisions.Checked;
               // The flag must be written before SetControlsByEnableSynchronize, because the
               // enablement methods read it from TempConfig.
               TempConfig.EnableSynchronizeLifecycleRevisions = chb;
               SetControlsByEnableSynchronize(chb);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format("", ex.Message));
            }
        }

        /// <summary>
        /// Comboboxes the select category selected index changed.
        /// </summary>
        /// <param name="sender">
        /// The source of this event.
        /// </param>
        /// <param name="e">
        /// The e event argument.
        /// </param>
        private void ComboBoxSelectCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The dependent lists are emptied first so options from the previously selected
                // category do not remain. If the selection was cleared, for example by an
                // unmatched FindStringExact, they stay empty.
                cbSelectLifecyle.Items.Clear();
                cbSelectRevisionScheme.Items.Clear();
                cbSelectLifecycleState.Items.Clear();

                if (cbSelectCategory.SelectedItem is null)
                {
                    return;
                }

                switch (cbSelectCategory.SelectedItem)
                {
                    case CentralConfig.CategoryItemSettingConfiguration cbValue:

                        // A category object means custom settings: the category is stored and its
                        // by-source-entity counterpart is set to null, so only one of the pair is
                        // set.
                        TempConfig.SynchronizeMethod = Enums.SynchronizeMethods.ByCustomSettings;
                        TempConfig.SynchronizeCategory = cbValue;
                        TempConfig.SynchronizeCategoryBySourceEntity = null;

                        // With no lifecycles, the lifecycle combo stays empty and no lifecycle
                        // handler runs. The lifecycle and state are instead reset to empty,
                        // non-null objects, and the by-source-entity values are cleared.
                        if (!cbValue.LifeCycles.Any())
                        {
                            TempConfig.SynchronizeLifecycleBySourceEntity = null;
                            TempConfig.SynchronizeLifecycleStateBySourceEntity = null;

                            if (TempConfig.SynchronizeLifecycle is null)
                            {
                                TempConfig.SynchronizeLifecycle = new();
                            }
                            else
                            {
                                TempConfig.SynchronizeLifecycle.Clear();
                            }

                            if (TempConfig.SynchronizeLifecycleState is null)
                            {
                                TempConfig.SynchronizeLifecycleState = new();
                            }
                            else
                            {
                                TempConfig.SynchronizeLifecycleState.Clear();
                            }
                        }
                        else
                        {
                            // Example: a category with two lifecycles gives three items, L1, L2
                            // and a trailing file entity parameter. Selecting index 0 below picks
                            // L1, and the lifecycle handler then lists L1's states.
                            cbValue.LifeCycles.ForEach(l =>
                            {
                                cbSelectLifecyle.Items.Add(l);
                            });

                            cbSelectLifecyle.Items.Add(new CentralConfig.EntityParameter(Enums.EntityClassIds.File));
                        }

                        // Handled in the same way as lifecycles: no schemes gives an empty,
                        // non-null scheme; otherwise the schemes are listed, followed by a file
                        // entity option.
                        if (!cbValue.RevisionSchemes.Any())
                        {
                            TempConfig.SynchronizeRevisionSchemeBySourceEntity = null;

                            if (TempConfig.SynchronizeRevisionScheme is null)
                            {
                                TempConfig.SynchronizeRevisionScheme = new();
                            }
                            else
                            {
                                TempConfig.SynchronizeRevisionScheme?.Clear();
                            }
                        }
                        else
                        {
                            cbValue.RevisionSchemes.ForEach(r =>
                            {
                                cbSelectRevisionScheme.Items.Add(r);
                            });
                            cbSelectRevisionScheme.Items.Add(new CentralConfig.EntityParameter(Enums.EntityClassIds.File));
                        }

                        break;
                    case CentralConfig.EntityParameter epValue:

                        // In source entity mode both dependent combos hold only the file entity
                        // option; the lifecycle handler then supplies the single state option.
                        TempConfig.SynchronizeMethod = Enums.SynchronizeMethods.BySourceEntity;
                        TempConfig.SynchronizeCategory = null;
                        TempConfig.SynchronizeCategoryBySourceEntity = epValue;

                        cbSelectLifecyle.Items.Add(new CentralConfig.EntityParameter(Enums.EntityClassIds.File));
                        cbSelectRevisionScheme.Items.Add(new CentralConfig.EntityParameter(Enums.EntityClassIds.File));
                        break;
                }

                // Setting index 0 fires the lifecycle and revision scheme handlers, so TempConfig
                // gets their first options and the state combo is filled.
                if (cbSelectLifecyle.Items.Count > 0)
                {
                    cbSelectLifecyle.SelectedIndex = 0;
                }

                if (cbSelectRevisionScheme.Items.Count > 0)
                {
                    cbSelectRevisionScheme.SelectedIndex = 0;
                }

                // Runs after TempConfig.SynchronizeCategory has been updated above, since
                // enablement depends on it.
                SetControlsBySourceEntitySynchronizeOrCustomChoose();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format("", ex.Message));
            }
        }

        /// <summary>
        /// Comboboxes the select lifecyle selected index changed.
        /// </summary>
        /// <param name="sender">
        /// The source of this event.
        /// </param>
        /// <param name="e">
        /// The e event argument.
        /// </param>
        private void ComboBoxSelectLifecyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The state list depends on the lifecycle, so it is rebuilt on every change. A
                // lifecycle with no states leaves the combo empty and TempConfig's state
                // unchanged.
                cbSelectLifecycleState.Items.Clear();

                if (cbSelectLifecyle.SelectedItem is null)
                {
                    return;
                }

                switch (cbSelectLifecyle.SelectedItem)
                {
                    case CentralConfig.VaultLifecycle cbValue:

                        // Storing the lifecycle nulls its by-source-entity counterpart, and the
                        // entity branch below does the reverse, so at most one of the pair is set.
                        TempConfig.SynchronizeLifecycle = cbValue;
                        TempConfig.SynchronizeLifecycleBySourceEntity = null;

                        cbValue.LifecycleStates.ForEach(l =>
                        {
                            cbSelectLifecycleState.Items.Add(l);
                        });
                        break;
                    case CentralConfig.EntityParameter epValue:

                        TempConfig.SynchronizeLifecycle = null;
                        TempConfig.SynchronizeLifecycleBySourceEntity = epValue;

                        cbSelectLifecycleState.Items.Add(new CentralConfig.EntityParameter(Enums.EntityClassIds.File));
                        break;
                }

                // Selecting the first state fires
                // ComboBoxSelectLifecycleState_SelectedIndexChanged, so TempConfig always receives
                // a state whenever the list is not empty.
                if (cbSelectLifecycleState.Items.Count > 0)
                {
                    cbSelectLifecycleState.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Properties.Resources.PublishToVaultSettingControl_ErrorDuringChangeValueForSelectHowToAttachPublishedFileToOriginalFile, ex.Message));
            }
        }


        /// <summary>
        /// Comboboxes the select lifecycle selected index changed.
        /// </summary>
        /// <param name="sender">
        /// The source of this event.
        /// </param>
        /// <param name="e">
        /// The e event argument.
        /// </param>
        private void ComboBoxSelectLifecycleState_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cbSelectLifecycleState.SelectedItem is null)
                {
                    return;
                }

                switch (cbSelectLifecycleState.SelectedItem)
                {
                    case CentralConfig.VaultLifecycleState cbValue:

                        // Same exclusive pairing as for the lifecycle: a state object clears the
                        // by-source-entity state, and an entity parameter clears the state object.
                        TempConfig.SynchronizeLifecycleState = cbValue;
                        TempConfig.SynchronizeLifecycleStateBySourceEntity = null;
                        break;
                    case CentralConfig.EntityParameter epValue:

                        TempConfig.SynchronizeLifecycleState = null;
                        TempConfig.SynchronizeLifecycleStateBySourceEntity = epValue;
                        break;
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Properties.Resources.PublishToVaultSettingControl_ErrorDuringChangeValueForSelectHowToAttachPublishedFileToOriginalFile, ex.Message));
            }
        }

        /// <summary>
        /// Comboboxes the select revision scheme selected index changed.
        /// </summary>
        /// <param name="sender">
        /// The source of this event.
        /// </param>
        /// <param name="e">
        /// The e event argument.
        /// </param>
        private void ComboBoxSelectRevisionScheme_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cbSelectRevisionScheme.SelectedItem is null)
                {
                    return;
                }

                switch (cbSelectRevisionScheme.SelectedItem)
                {
                    case CentralConfig.VaultRevisionScheme cbValue:

                        // Same exclusive pairing: either a revision scheme object or a
                        // by-source-entity parameter is kept, never both.
                        TempConfig.SynchronizeRevisionScheme = cbValue;
                        TempConfig.SynchronizeRevisionSchemeBySourceEntity = null;
                        break;
                    case CentralConfig.EntityParameter epValue:

                        TempConfig.SynchronizeRevisionScheme = null;
                        TempConfig.SynchronizeRevisionSchemeBySourceEntity = epValue;
                        break;
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Properties.Resources.PublishToVaultSettingControl_ErrorDuringChangeValueForSelectHowToAttachPublishedFileToItems, ex.Message));
            }
        }

        /// <summary>
        /// Comboboxes the revision index selected index changed.
        /// </summary>
        /// <param name="sender">
        /// The source of this event.
        /// </param>
        /// <param name="e">
        /// The e event argument.
        /// </param>
        private void ComboBoxRevisionIndex_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cbRevisionIndex.SelectedItem is null)
                {
                    return; 
                }

                // The cast holds because this combo is filled only from EntityParameters.
                TempConfig.SynchronizeRevisionIndexBySourceEntity = (CentralConfig.EntityParameter)cbRevisionIndex.SelectedItem;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Properties.Resources.PublishToVaultSettingControl_ErrorDuringChangeValueForSelectHowToAttachPublishedFileToOriginalFile, ex.Message));
            }
        }

        private void SetControlsByEnableSynchronize(bool enable)
        {
            // Only the category controls follow the checkbox directly; the others also depend on
            // the chosen category or on the entity class.
            lbSelectCategory.Enabled = enable;
            cbSelectCategory.Enabled = enable;

            SetControlsBySourceEntitySynchronizeOrCustomChoose();
            SetRevisionIndexControl();
        }

        private void SetControlsBySourceEntitySynchronizeOrCustomChoose()
        {
            // Dependent controls are enabled only when a category object is selected (custom mode)
            // and synchronization is on. In source entity mode they stay disabled, showing their
            // single file entity option.
            bool enable = TempConfig.SynchronizeCategory is not null && TempConfig.EnableSynchronizeLifecycleRevisions;
            lbSelectLifecyle.Enabled = enable;
            cbSelectLifecyle.Enabled = enable;

            lbSelectLifecycleState.Enabled = enable;
            cbSelectLifecycleState.Enabled = enable;
            lbSelectRevisionScheme.Enabled = enable;
            cbSelectRevisionScheme.Enabled = enable;

            lbRevisionIndex.Enabled = enable;
            cbRevisionIndex.Enabled = enable;
            // This call sets the revision index controls again, so their final state comes from
            // SetRevisionIndexControl and not from the two lines above.
            SetRevisionIndexControl();
        }

        private void SetRevisionIndexControl()
        {
            // The revision index choice applies only to the Item entity class. For File it stays
            // disabled at the File entry, whatever category is selected.
            bool enable = EntityClassId == Enums.EntityClassIds.Item && TempConfig.EnableSynchronizeLifecycleRevisions;
            lbRevisionIndex.Enabled = enable;
            cbRevisionIndex.Enabled = enable;
        }
    }
}
