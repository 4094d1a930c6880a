/*
 * A configuration page for Pack and Go publishing. The user picks a rule, root path, folder
 * structure, package type and file naming, and sees for each checked entity the files already
 * published and the target names they would get. Each rule selection puts a clone of the rule into
 * PackAndGoConfig, and the other handlers edit that clone, which GetValues hands back. Setup runs
 * with Initializing set, which holds back the name rebuild until the Load event. After that,
 * changes to root, structure or naming each call UpdateTargetsPublishingFileNames, which builds
 * targets from property values fetched from Autodesk Vault and cached in FilePropInsts and
 * ItemPropInsts.
 */
using Ixsato.FilePathBuilder;
using Ixsato.PackAndGo.Properties;
using Ixsato.VaultPublisherConfiguration;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.ConfigControls;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Forms;
using Ixsato.VaultPublisherConfiguration.Services;
using Autodesk.Connectivity.WebServices;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Ixsato.PackAndGo.ConfigControls
{
  /// <summary>
  /// Takes the module core and the entity list from its caller. Rebuilding names writes
  /// TargetPublishingFiles into those same entity objects.
  /// </summary>
  public class PackAndGoPublishingControl : BaseConfigControl
  {
    #region Constructors

    internal PackAndGoPublishingControl(PackAndGoCore pagCore, List<PackAndGoEntity> packAndGoEntities)
      : base(pagCore.VPCCore)
    {
      this.PAGCore = pagCore;
      // Stored before InitializeComponents, which reads the entities to collect files and ids and
      // to build grid rows.
      this.PackAndGoEntities = packAndGoEntities;
      this.InitializeComponents();
      // This runs after Initializing is reset. If it selects a different rule, the handler
      // rebuilds the target names at once.
      UpdateValuesBySaveConfig();
    }

    /// <summary>
    /// Designer events are wired inside InitializeComponent. From then on, filling and selecting
    /// combo items runs the change handlers, which only store values while Initializing is set.
    /// </summary>
    private void InitializeComponents()
    {
      try
      {
        this.Initializing = true;
        this.InitializeComponent();
        this.DisplayName = string.Format(Resources.Publishing, this.PAGCore.ModuleName);
        this.BaseControl = this;
        // PackAndGoConfig must exist before the combo boxes are filled, because their change
        // handlers write into it. The rules handler then replaces it with a clone of the selected
        // rule.
        PackAndGoConfig = this.PAGCore.CentralPackAndGoConfig ?? new PackAndGoConfiguration();
        // This must run before InitializePackAndGoRulesCombobox, which lists
        // PackAndGoConfigurations, and before AddRows. It also loads the property values that the
        // name building reads.
        InitializePropertiesForNaming();
        // Setting SelectedIndex to 0 here already raises the rules handler, which clones the first
        // rule into PackAndGoConfig while the other two lists are still empty.
        InitializePackAndGoRulesCombobox();
        // Selecting the first path mode raises its handler, which writes that alphabetically first
        // structure into the current clone. Selecting the first package type in the next call
        // works the same way.
        InitializePathModeCombobox();
        InitializePackageTypesComboBox();
        // Runs the rules handler again now that all lists are filled. It clones the selected rule
        // afresh, which drops the values the two selections above wrote, and selects the rule's
        // own structure and package type.
        ComboBoxPackAndGoRules_SelectedIndexChanged(this, EventArgs.Empty);
        // Cells hold several file names each, so text wraps and rows grow to fit.
        this.dgv.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
        this.dgv.RowsDefaultCellStyle.WrapMode = DataGridViewTriState.True;
        // Rows are built after the rule is applied, with the target column still empty.
        AddRows();
        SetTextAndIconsInControl();
        this.Initializing= false;

      }
      catch (Exception ex)
      {
        // Errors are shown, not rethrown, so construction still goes on to
        // UpdateValuesBySaveConfig.
        Messages.ShowErrorMessageBox(string.Format(Resources.InitializeErrorIn, this.GetType().Name,
           MethodInfo.GetCurrentMethod().Name, this.DisplayName, ex.Message), this.DisplayName);
      }
    }

    private void InitializePropertiesForNaming()
    {
      PackAndGoConfigurations = this.PAGCore.GetPackAndGoConfigurations();

      // Collects the found files of every entity, checked or not. Their iteration ids become the
      // keys for the folder lookup and the ids for the file property fetch.
      FoundedPublishingFiles = GetFoundedePublishingFilesByPackAndGoEntities(PackAndGoEntities);
      FoundedPublishingFiles.ForEach(ei => FoundedPublishingFilesIds.Add(ei.VdfEntity.EntityIterationId));
      // One source entity per Pack and Go entity. Their iteration ids are the ids for the item
      // property fetch.
      SourceEntities = GetSourceEntitesByPackAndGoEntities(PackAndGoEntities);
      SourceEntities.ForEach(ei => SourceEntityIterationIds.Add(ei.VdfEntity.EntityIterationId));


      // One folder per found file. UpdateTargetsPublishingFileNames reads it by the file's
      // iteration id.
      Folders = this.VPCCore.FolderServices.GetFoldersByFileEntities(FoundedPublishingFiles);

      foreach (PackAndGoConfiguration pag in PackAndGoConfigurations)
      {
        // Only enabled rules prefetch their naming property values here. Other rules get them when
        // the naming dialog is confirmed.
        if (pag.Enable)
          UpdatePropertyCollections(pag.PublishingFileNameSettings);
      }
    }

    private void InitializePackAndGoRulesCombobox()
    {
      try
      {
        // The items are the configuration objects themselves, so SelectedItem gives a
        // PackAndGoConfiguration back, and the list shows each one's ToString.
        PackAndGoConfigurations.ForEach(p => cbPackAndGoRules.Items.Add(p));

        if (this.cbPackAndGoRules.Items.Count > 0)
          this.cbPackAndGoRules.SelectedIndex = 0;

      }
      catch (Exception ex)
      {
        // Wrapped with type, method and module names. InitializeComponents catches it and shows
        // the message.
        throw new Exception(string.Format(Resources.InitializeCollectionOfRulesError, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, this.PAGCore.ModuleName, ex.Message));
      }
    }

    private void InitializePackageTypesComboBox()
    {
      try
      {
        // Items are the enum descriptions. ComboBoxTypeOfPackage_SelectedIndexChanged turns them
        // back with ToPackAndGoPackageTypes, so both must round-trip.
        new List<PackAndGoPackageTypes> { PackAndGoPackageTypes.Folder, PackAndGoPackageTypes.ZIPFile }.ForEach(p => this.cbTypeOfPackage.Items.Add(p.GetDescription()));
        if (this.cbTypeOfPackage.Items.Count > 0)
          cbTypeOfPackage.SelectedIndex = 0;
      }
      catch (Exception ex)
      {
        throw new Exception(string.Format(Resources.InitializePackageTypesCollectionAndComboboxError, GetType().Name, MethodInfo.GetCurrentMethod().Name, this.PAGCore.ModuleName, ex.Message));
      }
    }

    private void InitializePathModeCombobox()
    {
      try
      {
        List<string> targetStructures = GetPathModeValues();
        this.cbPathModeSetting.Items.AddRange(targetStructures.ToArray());

        if (this.cbPathModeSetting.Items.Count > 0)
          cbPathModeSetting.SelectedIndex = 0;


      }
      catch (Exception ex)
      {
        throw new Exception(string.Format(Resources.UnableSetPathStructuresCombobox, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, ex.Message));
      }
    }

    private List<string> GetPathModeValues()
    {
      try
      {
        List<string> allPathModeValues = new List<string>();
        // Distinct drops enum members that share a value, so each underlying value gets one label.
        foreach (var targetStructure in Enum.GetValues(typeof(TargetStructure)).Cast<TargetStructure>().Distinct())
        {
          // MetaInfo is never offered as a path mode, so the MetaInfo branch of
          // GetTargetStructureByName is not reached from this combo box.
          if ((TargetStructure)targetStructure != TargetStructure.MetaInfo)
            allPathModeValues.Add(GetTargetStructureName((TargetStructure)targetStructure));
        }

        // Sorted by display text, so index 0 is the alphabetically first name, not the first enum
        // value.
        allPathModeValues = allPathModeValues.OrderBy(t => t).ToList();

        return allPathModeValues;
      }
      catch (Exception ex)
      {
        throw new Exception(string.Format(Resources.UnableGetPathStructures, GetType().Name, MethodInfo.GetCurrentMethod().Name, ex.Message));
      }
    }

    /// <summary>
    /// The returned text is also the lookup key for GetTargetStructureByName. Every format string
    /// here must match the one there exactly, apart from case, and all labels must differ from each
    /// other.
    /// </summary>
    private string GetTargetStructureName(TargetStructure targetStructure)
    {
      string retval;
      // An enum value without a case throws. Through GetPathModeValues and
      // InitializePathModeCombobox this leaves the path-mode list empty and stops setup with an
      // error message.
      switch (targetStructure)
      {
        case TargetStructure.Flat:
          retval = Resources.FlatList;
          break;
        case TargetStructure.DMS:
          retval = Resources.VaultFolderHierarchy;
          break;
        case TargetStructure.FolderStructure:
          // Each folder-structure label is the FolderStructure resource text plus a fixed pattern,
          // and the patterns alone tell the five entries apart.
          retval = string.Format("{0} XX\\XX\\XXXXXXXX", Resources.FolderStructure);
          break;
        case TargetStructure.FolderStructureLevel3:
          retval = string.Format("{0} XX\\XX\\XX\\XXXXXXXX", Resources.FolderStructure);
          break;
        case TargetStructure.FolderStructureLevel2:
          retval = string.Format("{0} X\\XX\\XX\\XXXXXXXX", Resources.FolderStructure);
          break;
        case TargetStructure.FolderStructureLevel4:
          retval = string.Format("{0} XXX\\XX\\XXXXXXXX", Resources.FolderStructure);
          break;
        case TargetStructure.MetaInfo:
          retval = Resources.EcoNumber;
          break;
        case TargetStructure.FolderStructureLevel1:
          retval = string.Format("{0} XX\\XXXXXXXX", Resources.FolderStructure);
          break;
        default:
          throw new Exception(string.Format(Resources.NotImplementedValue, targetStructure.ToString()));
      }
      return retval;
    }

    /// <summary>
    /// Reverse of GetTargetStructureName. The first matching label wins, and an unknown text
    /// throws.
    /// </summary>
    private TargetStructure GetTargetStructureByName(string targetStructureName)
    {
      TargetStructure retval;
      // The branches are tested in a different order than the switch above, which has no effect as
      // long as every label is distinct.
      if (targetStructureName.Equals(Resources.FlatList, StringComparison.OrdinalIgnoreCase))
      {
        retval = TargetStructure.Flat;
      }
      else if (targetStructureName.Equals(Resources.VaultFolderHierarchy, StringComparison.OrdinalIgnoreCase))
      {
        retval = TargetStructure.DMS;
      }
      else if (targetStructureName.Equals(string.Format("{0} XX\\XX\\XXXXXXXX", Resources.FolderStructure), StringComparison.OrdinalIgnoreCase))
      {
        retval = TargetStructure.FolderStructure;
      }
      else if (targetStructureName.Equals(string.Format("{0} XX\\XX\\XX\\XXXXXXXX", Resources.FolderStructure), StringComparison.OrdinalIgnoreCase))
      {
        retval = TargetStructure.FolderStructureLevel3;
      }
      else if (targetStructureName.Equals(string.Format("{0} XXX\\XX\\XXXXXXXX", Resources.FolderStructure), StringComparison.OrdinalIgnoreCase))
      {
        retval = TargetStructure.FolderStructureLevel4;
      }
      else if (targetStructureName.Equals(string.Format("{0} X\\XX\\XX\\XXXXXXXX", Resources.FolderStructure), StringComparison.OrdinalIgnoreCase))
      {
        retval = TargetStructure.FolderStructureLevel2;
      }
      else if (targetStructureName.Equals(Resources.EcoNumber, StringComparison.OrdinalIgnoreCase))
      {
        retval = TargetStructure.MetaInfo;
      }
      else if (targetStructureName.Equals(string.Format("{0} XX\\XXXXXXXX", Resources.FolderStructure), StringComparison.OrdinalIgnoreCase))
      {
        retval = TargetStructure.FolderStructureLevel1;
      }
      else
        throw new Exception(string.Format(Resources.NotImplementedValue, targetStructureName));

      return retval;
    }

    #endregion Constructors

    /// <summary>
    /// Update Values and Controls by using of save configuration
    /// </summary>
    public sealed override void UpdateValuesBySaveConfig()
    {
      try
      {
        if (this.PAGCore.CentralPackAndGoConfig != null)
        {
          // Only the central configuration picks the rule here. SelectedItem finds it by Equals
          // among the listed rules, and without a central configuration the first rule chosen
          // during setup stays.
          this.cbPackAndGoRules.SelectedItem = this.PAGCore.CentralPackAndGoConfig;
        }

      }
      catch (Exception ex)
      {
        Messages.ShowErrorMessageBox(string.Format(Resources.ErrorDuringUpdateValuesBySaveConfiguration, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, this.DisplayName, ex.Message), this.DisplayName);
      }
    }

    /// <summary>
    /// gives the configuration class back to the dialog of the Add-In
    /// </summary>
    /// 
    /// <returns>Configuration class</returns>
    public sealed override object GetValues()
    {
      try
      {
        // Returns the working clone itself, not a copy, so edits made on this page later still
        // change the returned object.
        return PackAndGoConfig;
      }
      catch (Exception ex)
      {
        throw new Exception(string.Format(Resources.UnableGettingValuesFrom, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, this.DisplayName, ex.Message));
      }

    }

    #region Events

    private void AddRows()
    {
      List<DataGridViewRow> rows;
      try
      {
        rows = new List<DataGridViewRow>();
        PackAndGoEntities?.ForEach(pagEntity =>
        {
          // Only checked entities get a grid row.
          if (pagEntity.Checked)
            rows.Add(AddRow(pagEntity));
        });
        // Rows follow the order of PackAndGoEntities.
        this.dgv.Rows.AddRange(rows.ToArray());
      }
      catch (Exception ex)
      {
        Messages.ShowErrorMessageBox(string.Format(Resources.ErrorDuringUpdateValuesBySaveConfiguration, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, this.DisplayName, ex.Message), this.DisplayName);
      }
    }

    private DataGridViewRow AddRow(PackAndGoEntity pe)
    {

      try
      {
        DataGridViewRow row = new DataGridViewRow() { Height = this.PAGCore.VPCCore.Utils.DataGridRowHeight };
        row.Tag = pe;
        row.Cells.Add(new DataGridViewImageCell());
        row.Cells.Add(new DataGridViewTextBoxCell());
        row.Cells.Add(new DataGridViewTextBoxCell());
        row.Cells.Add(new DataGridViewTextBoxCell());
        row.Cells.Add(new DataGridViewTextBoxCell());
        row.Cells.Add(new DataGridViewTextBoxCell());


        // Cells are addressed by column index. The six cells added above must match the six
        // designer columns, with the image cell first.
        row.Cells[this.dgvIconColumn.Index].Value = pe.EntityIcon?.ToBitmap();
        row.Cells[this.dgvIconColumn.Index].ToolTipText = this.PAGCore.VPCCore.PublishingEntityServices.GetToolTipExtension(pe.SourceEntity);

        // Name, category and associations are fixed when the row is created and are not refreshed
        // by later rebuilds. Only the target column changes.
        row.Cells[this.dgvEntityNameColumn.Index].Value = pe.SourceEntity.ToString();
        row.Cells[this.dgvSourceCategoryNameColumn.Index].Value = pe.SourceEntity.CategoryName;

        row.Cells[this.dgvAssociationsColumn.Index].Value = PAGCore.GetAssociationsFileNamesForpublishing(pe);

        string foundedFiles = string.Empty;
        // Only files already published are listed, each followed by "\r". TrimEnd drops the last
        // separator.
        pe.FoundedPublishingFiles.ForEach(pf => { if (pf.IsFilePublished) foundedFiles += string.Format("{0}\r", pf.FullFileName); });
        // Example: published files A.pdf and B.pdf give "A.pdf\rB.pdf\r", which is trimmed to
        // "A.pdf\rB.pdf". With none published, the cell is empty.
        row.Cells[this.dgvPublishedFilesColumn.Index].Value = foundedFiles.TrimEnd();

        // Stays empty until the first rebuild, which LoadControl runs.
        row.Cells[this.dgvTargetPublishingFilesColumn.Index].Value = string.Empty;

        return row;
      }
      catch (Exception ex)
      {
        throw new Exception(string.Format(Resources.AddNewRowError, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, ex.Message));
      }

    }

    private void UpdatePublishingFileNamesInDataGrid()
    {
      // Errors are caught per row, so one entity that fails does not stop the rows after it.
      foreach (DataGridViewRow row in dgv.Rows)
      {
        // Rows carry their entity in Tag, set in AddRow.
        if (!(row.Tag is PackAndGoEntity pagEntity))
          continue;

        try
        {
          // ClearPublishedFilesValues empties this cell first, so appending starts from an empty
          // string. Example: "" + "\rA.pdf" + "\rB.pdf" is trimmed to "A.pdf\rB.pdf".
          string targettPublishingFiles = row.Cells[this.dgvTargetPublishingFilesColumn.Index].Value?.ToString();

          // Pairs TargetPublishingFiles[i] with FoundedPublishingFiles[i]. This assumes the
          // builder returned one target per found file, in the same order. A shorter found list
          // throws, and the error is shown for this row only.
          for (int i = 0; i < pagEntity.TargetPublishingFiles.Count; i++)
          {
            // A target is listed only when the found file at the same index is published, so this
            // column lines up with the published-files column.
            if (pagEntity.FoundedPublishingFiles[i].IsFilePublished)
              targettPublishingFiles += string.Format("\r{0}", pagEntity.TargetPublishingFiles[i].FullFileName);
          }

          row.Cells[this.dgvTargetPublishingFilesColumn.Index].Value = targettPublishingFiles.TrimStart().TrimEnd();
        }
        catch (Exception ex)
        {
          Messages.ShowErrorMessageBox(string.Format(Resources.ErrorWhileUpdatePublishingFileNamesForEntityInRow, this.GetType().Name, MethodInfo.GetCurrentMethod().Name,
            pagEntity.SourceEntity, ex.Message), this.DisplayName);
        }
      }
    }

    /// <summary>
    /// Load runs after the constructor has reset Initializing, so this rebuild always runs. It may
    /// follow one that UpdateValuesBySaveConfig already started by switching the rule.
    /// </summary>
    private void LoadControl(object sender, EventArgs e)
    {
      try
      {
        // Clears the grid's initial row selection and builds the target names that setup held
        // back.
        this.dgv.ClearSelection();
        UpdateTargetsPublishingFileNames();
      }
      catch (Exception ex)
      {
        Messages.ShowErrorMessageBox(string.Format(Resources.LoadErrorOfControl, this.DisplayName, ex.Message), DisplayName);
      }

    }

    private void ComboBoxPackAndGoRules_SelectedIndexChanged(object sender, EventArgs e)
    {
      try
      {
        // The finally block restores the cursor on every path, including the early return for a
        // refused rule.
        this.Cursor = WaitCursor;

        if (this.cbPackAndGoRules.SelectedItem != null)
        {
          // A null pagConfig leaves the clone null, and the null-conditional reads below tolerate
          // it only up to the first direct access.
          PackAndGoConfiguration pagConfig = this.cbPackAndGoRules.SelectedItem as PackAndGoConfiguration;

          // The item-property check applies only when the module's source entities are files.
          // Rules for item sources are always accepted.
          if (this.PAGCore.SourceEntityClassId == EntityClassIds.Files)
          {
            // A file source has no item to read item properties from. The rule is refused and the
            // previous selection restored. Setting SelectedItem raises this handler again with
            // that rule.
            if (pagConfig.PublishingFileNameSettings.Name.Exists(n => n.PropertyProjectName != null && n.PropertyProjectName.EntityClassId == EntityClassIds.Items))
            {
              Messages.ShowWarningMessageBox(Resources.UnableToBuildThePublishedFileNameAPropertyForItemWasUsedInTheNameDefinitionButTheSourceEntityIsFile, this.DisplayName);
              // On the first selection SelectedPackAndGoConfig is still null, so this clears the
              // selection instead.
              cbPackAndGoRules.SelectedItem = this.SelectedPackAndGoConfig;
              // By the time this returns, the nested call has cloned the previous rule afresh, so
              // edits made to its earlier clone are lost as well.
              return;
            }
          }
          // The page edits a clone, so the listed rule and the central configuration stay
          // untouched until GetValues hands the clone back. Switching rules discards edits made to
          // the previous clone.
          PackAndGoConfiguration pagConfigClone = (PackAndGoConfiguration)pagConfig?.Clone();

          PackAndGoConfig = pagConfigClone;

          // The text box follows the clone's root path, so a later Leave of the box finds the two
          // equal and stores nothing.
          tbRoot.Text = pagConfigClone?.PublishingOutSetting.RootPath;

          if (this.cbPathModeSetting != null)
          {
            // On the first call during construction the path-mode and package-type lists are
            // still empty here, so the Count guards skip them. A rule whose folder structure is
            // MetaInfo finds no entry, and the previous selection stays.
            if (this.cbPathModeSetting.Items.Count > 0 && this.cbPathModeSetting.Items.Contains(GetTargetStructureName(pagConfigClone.PublishingOutSetting.FolderStructure)))
              this.cbPathModeSetting.SelectedItem = GetTargetStructureName(pagConfigClone.PublishingOutSetting.FolderStructure);
          }

          if (this.cbTypeOfPackage != null)
          {
            // Selecting the rule's package type raises the package-type handler, which parses the
            // description back into the same value on the clone.
            if (this.cbTypeOfPackage.Items.Count > 0 && this.cbTypeOfPackage.Items.Contains(pagConfigClone.PackAndGoPackageType.GetDescription()))
              this.cbTypeOfPackage.SelectedItem = pagConfigClone.PackAndGoPackageType.GetDescription();
          }

          // If the state differs, CheckedChanged fires and writes the same value back into the
          // clone.
          this.chbIncludeOriginalFiles.Checked = pagConfigClone.IncludeOriginalFiles;
        }

        // During setup the rebuild is held back. LoadControl does the first one.
        if (!this.Initializing)
          UpdateTargetsPublishingFileNames();

        // Remembered so that a refused rule can fall back to it.
        this.SelectedPackAndGoConfig = (PackAndGoConfiguration)this.cbPackAndGoRules.SelectedItem;
      }
      catch (Exception ex)
      {
        // Any failure, including one from the rebuild, is shown here and not thrown, so the
        // selection itself stays changed.
        Messages.ShowErrorMessageBox(string.Format("'{0}'.\r\n{1}", DisplayName, ex.Message), DisplayName);
      }
      finally
      {
        this.Cursor = DefaultCursor;
      }
    }

    private void ButtonRootPath_Click(object sender, EventArgs e)
    {
      try
      {
        string path = this.PackAndGoConfig.PublishingOutSetting.RootPath;
        using (FolderBrowserDialog dlg = new FolderBrowserDialog())
        {
          // The dialog starts at the current root only when that folder exists. Otherwise it opens
          // at its own default.
          if (System.IO.Directory.Exists(path))
            dlg.SelectedPath = path;
          DialogResult dlgResult = dlg.ShowDialog();
          if (dlgResult == DialogResult.OK)
          {
            this.Cursor = WaitCursor;
            // The text box is set to the same value as RootPath, so a later Leave of the box
            // compares them as equal and does not rebuild a second time.
            this.tbRoot.Text = dlg.SelectedPath;
            this.PackAndGoConfig.PublishingOutSetting.RootPath = dlg.SelectedPath;
            UpdateTargetsPublishingFileNames();
          }
        }
      }
      catch (Exception ex)
      {
        Messages.ShowErrorMessageBox(string.Format(Resources.UnableSetRootPath, ex.Message), DisplayName);
      }
      finally
      {
        this.Cursor = DefaultCursor;
      }
    }

    private void TextBoxRoot_TextChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// A typed path is stored only when focus leaves the box, not on each keystroke.
    /// </summary>
    private void TextBoxRoot_Leave(object sender, EventArgs e)
    {
      try
      {
        // The comparison ignores case, so changing only the letter case leaves the stored path as
        // it was.
        if (!this.PackAndGoConfig.PublishingOutSetting.RootPath.Equals(this.tbRoot.Text, StringComparison.InvariantCultureIgnoreCase))
        {
          this.Cursor = WaitCursor;
          this.PackAndGoConfig.PublishingOutSetting.RootPath = this.tbRoot.Text;
          if (!this.Initializing)
            UpdateTargetsPublishingFileNames();
        }
      }
      catch (Exception ex)
      {
        Messages.ShowErrorMessageBox(string.Format(Resources.UnableSetRootPath, ex.Message), this.DisplayName);
      }
      finally
      {
        this.Cursor = DefaultCursor;
      }
    }

    private void ComboBoxPathModeSetting_SelectedIndexChanged(object sender, EventArgs e)
    {
      try
      {
        // Text is the selected label, which GetPathModeValues built with GetTargetStructureName,
        // so the reverse lookup finds the matching structure.
        var targetStructure = GetTargetStructureByName(this.cbPathModeSetting.Text);
        // Rebuilds only on a real change. This avoids a second rebuild when the rules handler
        // selects the structure the config already holds.
        if (PackAndGoConfig.PublishingOutSetting.FolderStructure != targetStructure)
        {
          this.Cursor = WaitCursor;

          PackAndGoConfig.PublishingOutSetting.FolderStructure = GetTargetStructureByName(this.cbPathModeSetting.Text);

          if (!this.Initializing)
            UpdateTargetsPublishingFileNames();
        }
      }
      catch (Exception ex)
      {
        Messages.ShowErrorMessageBox(string.Format(Resources.ErrorDuringChangeValueOfRootPath, ex.Message), DisplayName);
      }
      finally
      {
        this.Cursor = DefaultCursor;
      }
    }

    private void DataGridView_MouseDown(object sender, MouseEventArgs e)
    {
      try
      {
        var ht = this.dgv.HitTest(e.X, e.Y);
        // A click outside any cell clears the selection.
        if (ht.Type != DataGridViewHitTestType.Cell)
          this.dgv.ClearSelection();
      }
      catch (Exception ex)
      {
        Messages.ShowErrorMessageBox(string.Format(Resources.ErrorDuringUnselectRows, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, ex.Message), DisplayName);
      }
    }

    private void CheckBoxIncludeOriginalFiles_CheckedChanged(object sender, EventArgs e)
    {
      try
      {
        // The preview shows only target names, so this does not trigger a rebuild.
        this.PackAndGoConfig.IncludeOriginalFiles = this.chbIncludeOriginalFiles.Checked;
      }
      catch (Exception ex)
      {
        Messages.ShowErrorMessageBox(string.Format(Resources.UnableToChangeIncludeOriginalFilesValue, ex.Message), DisplayName);
      }
    }

    private void ComboBoxTypeOfPackage_SelectedIndexChanged(object sender, EventArgs e)
    {
      try
      {
        if (this.cbTypeOfPackage.SelectedItem != null)
        {
          // Package type does not affect the shown target names, so no rebuild follows.
          PackAndGoConfig.PackAndGoPackageType = this.cbTypeOfPackage.SelectedItem.ToString().ToPackAndGoPackageTypes();
        }
      }
      catch (Exception ex)
      {
        Messages.ShowErrorMessageBox(string.Format(Resources.UnableToSetPackageType, this.PAGCore.ModuleName, ex.Message), DisplayName);
      }

    }

    private void ButtonNameSettings_Click(object sender, EventArgs e)
    {
      try
      {
        this.Cursor = WaitCursor;

        // The naming dialog opens on the clone's current naming settings, for the module's source
        // entity class.
        NamingControl nameControl = new NamingControl(this.PAGCore.VPCCore
          , PackAndGoConfig.PublishingFileNameSettings
          , this.PAGCore.SourceEntityClassId
          , PublishModuleTypes.PackAndGo
          , null);

        // The page name serves as the title only when the naming control has none of its own.
        StandardForm frm = new StandardForm(this.PAGCore.VPCCore, nameControl, false)
        {
          FormTitle = string.IsNullOrWhiteSpace(nameControl.DisplayName) ? this.PAGCore.ModuleName : nameControl.DisplayName,
          FormIcon = IconManager.PackAndGoIconLightUI,
        };
        using (frm)
        {

          // Cancelling keeps the current naming and the current preview.
          if (frm.ShowDialog() != DialogResult.OK)
            return;

          Namings namings = nameControl.GetValues() as Namings;
          if (IsNamingChanged(namings, PackAndGoConfig.PublishingFileNameSettings))
          {
            // Values for the new naming properties must be cached before the rebuild below reads
            // them.
            UpdatePropertyCollections(namings);
            // Assigned only after the fetch, so if fetching throws, the clone keeps its old naming
            // and the error is shown.
            PackAndGoConfig.PublishingFileNameSettings = namings;
            UpdateTargetsPublishingFileNames();
          }
        }

      }
      catch (Exception ex)
      {
        Messages.ShowErrorMessageBox(string.Format(Resources.PublishingError, GetType().Name, MethodInfo.GetCurrentMethod().Name, DisplayName, ex.Message), DisplayName);
      }
      finally
      {
        this.Cursor = DefaultCursor;
      }
    }

    private bool IsNamingChanged(Namings newNamings, Namings oldNamings)
    {
      return true;
    }

    #endregion Events

    private void UpdateTargetsPublishingFileNames()
    {
      // With no entities or no naming there is nothing to build, and the grid keeps the targets it
      // shows.
      if (this.PackAndGoEntities == null || PackAndGoConfig.PublishingFileNameSettings == null)
        return;

      // Without this, each rebuild would append to the names already shown.
      ClearPublishedFilesValues();
      // Targets are rebuilt for every entity, checked or not, though only checked ones have grid
      // rows.
      this.PackAndGoEntities.ForEach(pagEntity =>
      {
        // Cleared per entity, so targets from an earlier rule, root or naming do not pile up.
        pagEntity.TargetPublishingFiles.Clear();
        pagEntity.FoundedPublishingFiles.ForEach(pf =>
        {
          // Folders is keyed by the found file's iteration id. A file without an entry throws
          // KeyNotFoundException and aborts the whole rebuild.
          EntityItem folderEntity = this.Folders[pf.SourceEntity.VdfEntity.EntityIterationId];
          // File values are looked up by the found file's iteration id. Item values are looked up
          // by the source entity's iteration id, matching the ids fetched in
          // UpdatePropertyCollections.
          List<PropInst> filePIs = GetFilePropInstsForNamingByIterationId(PackAndGoConfig.PublishingFileNameSettings, pf.SourceEntity.VdfEntity.EntityIterationId);
          List<PropInst> itemPIs = GetItemPropInstsForNamingByIterationId(PackAndGoConfig.PublishingFileNameSettings, pagEntity.SourceEntity.VdfEntity.EntityIterationId);

          // AddRange keeps the order the naming builder returns, which the grid's index pairing
          // with the found files relies on.
          pagEntity.TargetPublishingFiles.AddRange(base.VPCCore.NamingBuilder.GetPublishingFullFileNameByCustomNamingConfig(pf, pagEntity.SourceEntity, pf.SourceEntity, null,
            folderEntity, PackAndGoConfig.PublishingOutSetting.RootPath, PackAndGoConfig.PublishingOutSetting.FolderStructure, PackAndGoConfig.PublishingFileNameSettings, filePIs, itemPIs));
        });

      });

      // The grid is redrawn only after every entity is rebuilt. If a lookup above throws, the
      // target column stays cleared.
      UpdatePublishingFileNamesInDataGrid();
    }

    /// <summary>
    /// Returns the values in the order of namings.FileProperties for one file. Example:
    /// FileProperties [Title, Number] with only Number cached for the file gives a one-element list
    /// with Number's value.
    /// </summary>
    private List<PropInst> GetFilePropInstsForNamingByIterationId(Namings namings, long id)
    {
      List<PropInst> retval = new List<PropInst>();
      // Returns an empty list when the naming has no Name entries or nothing is cached. A property
      // without a cached value is skipped, so the list can be shorter than FileProperties.
      if (namings != null && namings.Name.Any() && this.FilePropInsts != null && this.FilePropInsts.Any())
      {
        // Narrows the cache to this file first, then matches each naming property by its Vault
        // property definition id.
        List<PropInst> eiPis = this.FilePropInsts.Where(pi => pi.EntityId.Equals(id)).ToList();

        foreach (NamingItem ni in namings.FileProperties)
        {
          PropInst pi = eiPis.Find(pi => pi.PropDefId.Equals(ni.PropertyProjectName.Property.VdfProperty.Id));
          if (pi != null)
            retval.Add(pi);
        }
      }

      return retval;
    }

    /// <summary>
    /// Same matching as the file version, over the item cache and namings.ItemProperties, for one
    /// source entity's iteration id.
    /// </summary>
    private List<PropInst> GetItemPropInstsForNamingByIterationId(Namings namings, long id)
    {
      List<PropInst> retval = new List<PropInst>();
      if (namings != null && namings.Name.Any() && this.ItemPropInsts != null && this.ItemPropInsts.Any())
      {
        List<PropInst> eiPis = this.ItemPropInsts.Where(pi => pi.EntityId.Equals(id)).ToList();
        foreach (NamingItem ni in namings.ItemProperties)
        {
          PropInst pi = eiPis.Find(pi => pi.PropDefId.Equals(ni.PropertyProjectName.Property.VdfProperty.Id));
          if (pi != null)
            retval.Add(pi);
        }
      }

      return retval;
    }

    /// <summary>
    /// Found files of all entities in entity order. A file found by two entities appears twice.
    /// </summary>
    private List<EntityItem> GetFoundedePublishingFilesByPackAndGoEntities(List<PackAndGoEntity> packAndGoEntities)
    {
      List<EntityItem> retval = new List<EntityItem>();
      this.PackAndGoEntities.ForEach(pagEntity =>
      {
        pagEntity.FoundedPublishingFiles.ForEach(pf =>
        {
          retval.Add(pf.SourceEntity);
        });
      });

      return retval;
    }

    /// <summary>
    /// One source entity per Pack and Go entity, in list order.
    /// </summary>
    private List<EntityItem> GetSourceEntitesByPackAndGoEntities(List<PackAndGoEntity> packAndGoEntities)
    {
      List<EntityItem> retval = new List<EntityItem>();
      this.PackAndGoEntities.ForEach(pag => retval.Add(pag.SourceEntity));
      return retval;
    }

    /// <summary>
    /// Empties the target cell of every grid row and clears its error text, so the next rebuild
    /// appends from an empty string.
    /// </summary>
    private void ClearPublishedFilesValues()
    {
      try
      {
        for (int i = 0; i < dgv.Rows.Count; i++)
        {
          dgv.Rows[i].Cells[dgvTargetPublishingFilesColumn.Index].Value = string.Empty;
          dgv.Rows[i].Cells[dgvTargetPublishingFilesColumn.Index].ErrorText = string.Empty;
        }
      }
      catch (Exception ex)
      {
        throw new Exception(string.Format(Resources.ErrorWhileClearingColumn, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, dgvPublishedFilesColumn.HeaderText, ex.Message));
      }

    }

    /// <summary>
    /// Uses the id lists filled in InitializePropertiesForNaming, so it must run after that step.
    /// An empty FileProperties or ItemProperties skips that web service call.
    /// </summary>
    private void UpdatePropertyCollections(Namings naming)
    {
      // naming must not be null. It is dereferenced at once.
      if (naming.FileProperties.Any())
      {
        // One call for all found files. Example: 3 files and 2 naming properties return up to 6
        // values.
        PropInst[] propInsts = VPCCore.Connection.WebServiceManager.PropertyService.GetProperties(EntityClassIds.Files.ToVaultEntityClassId(), this.FoundedPublishingFilesIds.ToArray(), naming.FilePropertyIds.ToArray());

        if (propInsts != null && propInsts.Any())
        {
          foreach (PropInst propInst in propInsts)
          {
            // Deduplicated by entity and property definition. A value cached earlier is kept and
            // is not refreshed by this fetch.
            if (this.FilePropInsts.Exists(pi => pi.EntityId.Equals(propInst.EntityId) && pi.PropDefId.Equals(propInst.PropDefId)))
              continue;
            this.FilePropInsts.Add(propInst);
          }
        }
      }
      if (naming.ItemProperties.Any())
      {
        // Item values are fetched by the source entities' iteration ids.
        PropInst[] propInsts = VPCCore.Connection.WebServiceManager.PropertyService.GetProperties(EntityClassIds.Items.ToVaultEntityClassId(), this.SourceEntityIterationIds.ToArray(), naming.ItemPropertyIds.ToArray());
        // A null or empty answer adds nothing, so those properties are later skipped in name
        // building.
        if (propInsts != null && propInsts.Any())
        {
          foreach (PropInst propInst in propInsts)
          {
            if (this.ItemPropInsts.Exists(pi => pi.EntityId.Equals(propInst.EntityId) && pi.PropDefId.Equals(propInst.PropDefId)))
              continue;
            this.ItemPropInsts.Add(propInst);
          }
        }
      }
    }

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
      // Enter moves focus to the next control instead of reaching the form. Leaving tbRoot this
      // way fires its Leave handler and commits the path. Multiline text boxes keep Enter for new
      // lines.
      if (keyData == Keys.Enter)
      {
        TextBoxBase control = this.ActiveControl as TextBoxBase;
        // Combo boxes, buttons and single-line text boxes all get the focus move, so Enter does
        // not press a focused button.
        if (control == null || !control.Multiline)
        {
          // Moves forward in tab order, only to tab stops, into nested controls, and wraps after
          // the last one.
          SelectNextControl((Control)this.ActiveControl, true, true, true, true);
          return true;
        }
      }
      return base.ProcessCmdKey(ref msg, keyData);
    }

    private void SetTextAndIconsInControl()
    {
      try
      {
        this.dgvIconColumn.ToolTipText = Resources.EntityIcon;

        this.dgvEntityNameColumn.HeaderText = Resources.EntityName;
        this.dgvEntityNameColumn.ToolTipText = Resources.EntityName;
        this.dgvPublishedFilesColumn.ToolTipText = Resources.SearchedForPublishedFiles;

      }
      catch (Exception ex)
      {
        throw new Exception(string.Format(Resources.ErrorWhileSettingTexts, this.GetType().Name, MethodInfo.GetCurrentMethod().Name,this.DisplayName, ex.Message ));
      }
    }

    #region Interface 'IConfigControl'

    /// <summary>
    /// Returns false when any check recorded a result. ResultItems keeps the messages for the
    /// caller to show.
    /// </summary>
    public sealed override bool ValidateValues()
    {
      try
      {
        GetValues();
        // Results from an earlier validation are dropped before the checks below.
        ResultItems.Clear();

        //1. Prüfen ob Local Root Pfad verfügbar ist.
        try
        {
          // A failing check is recorded as Fatal instead of ending the validation, so both checks
          // can report.
          FolderLibrary.LocalFolderAvailable(PackAndGoConfig.PublishingOutSetting.RootPath, true);
        }
        catch (Exception ex)
        {
          ResultItems.Add(new ResultItem(DisplayName, string.Format("Local folder '{0}' is not available.\r\n{1}", PackAndGoConfig.PublishingOutSetting.RootPath, ex.Message), Results.Fatal, null));
        }

        //2. Prüfen ob  Local Root Pfad + Zipfiles verfügbar ist
        if (PackAndGoConfig.PackAndGoPackageType == PackAndGoPackageTypes.ZIPFile)
        {
          // Only ZIP packages check a zip file name, built from the root path and the configured
          // zip name. Folder packages skip this step.
          string fileName = FileLibrary.GetZipFileNameByEntityName(PackAndGoConfig.PublishingOutSetting.RootPath, PackAndGoConfig.ZipFileName);
          try
          {
            FileLibrary.IsExistingFileInLocalDirectory(fileName, true);
          }
          catch (Exception ex)
          {
            ResultItems.Add(new ResultItem(DisplayName, string.Format("Error during check file name '{0}'.\r\n{1}", fileName, ex.Message), Results.Fatal, null));
          }
        }

        // Valid only when no result is worse than Success, so a warning also fails validation.
        return !ResultItems.Exists(ri => ri.Result > Results.Success);
      }
      catch (Exception ex)
      {
        // Failures outside the two guarded checks, such as a null setting, are thrown wrapped
        // instead of recorded.
        throw new Exception(string.Format(Resources.UnableValidateValues, this.GetType().Name, MethodInfo.GetCurrentMethod().Name,this.DisplayName, ex.Message));
      }
    }

    public sealed override Size GetControlSize()
    {
      // The size is fixed and does not depend on the number of rows or columns.
      Size size = new Size(800, 700);
      return size;
    }

    #endregion

    #region Properties

    /// <summary>
    /// The module core gives the rules, the central configuration, the source entity class and the
    /// module name.
    /// </summary>
    private PackAndGoCore PAGCore { get; }
    internal List<PackAndGoEntity> PackAndGoEntities { get; set; }
    /// <summary>
    /// Entries are only ever added, so values fetched for earlier rules or namings stay cached.
    /// </summary>
    private List<PropInst> FilePropInsts { get; set; } = new List<PropInst>();
    private List<PropInst> ItemPropInsts { get; set; } = new List<PropInst>();
    private List<EntityItem> FoundedPublishingFiles { get; set; } = new List<EntityItem>();
    /// <summary>
    /// Filled in the same order as FoundedPublishingFiles and passed as the file ids of the
    /// property fetch.
    /// </summary>
    private List<long> FoundedPublishingFilesIds { get; set; } = new List<long>();
    private List<EntityItem> SourceEntities { get; set; } = new List<EntityItem>();
    /// <summary>
    /// Passed as the item ids of the property fetch. The item cache is later read by these ids.
    /// </summary>
    private List<long> SourceEntityIterationIds { get; set; } = new List<long>();
    /// <summary>
    /// Keyed by the EntityIterationId of each found publishing file.
    /// </summary>
    private Dictionary<long,EntityItem> Folders { get; set; } = new Dictionary<long, EntityItem>();

    /// <summary>
    /// The working clone of the selected rule. Setup first puts the central configuration, or a new
    /// one, here. With no listed rules it stays that object, and edits go straight into it.
    /// </summary>
    private PackAndGoConfiguration PackAndGoConfig { get; set; }
    /// <summary>
    /// The last rule accepted by the rules handler. It is null until the first selection finishes.
    /// </summary>
    private PackAndGoConfiguration SelectedPackAndGoConfig { get; set; }
    private List<PackAndGoConfiguration> PackAndGoConfigurations { get; set; }

    private bool Initializing { get; set; } = false;

    private Cursor WaitCursor { get { return Cursors.WaitCursor; } }
    private Cursor DefaultCursor { get { return Cursors.Default; } }


    #endregion Properties

    #region Component Designer generated code

    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// The rules group sits in the top row, above path and naming, package settings and the grid.
    /// All change handlers are attached here, before any combo box is filled.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PackAndGoPublishingControl));
      this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
      this.gbPathAndName = new System.Windows.Forms.GroupBox();
      this.btnNameSettings = new System.Windows.Forms.Button();
      this.btnRootPath = new System.Windows.Forms.Button();
      this.lbRoot = new System.Windows.Forms.Label();
      this.tbRoot = new System.Windows.Forms.TextBox();
      this.lbPathSetting = new System.Windows.Forms.Label();
      this.lbNameSettings = new System.Windows.Forms.Label();
      this.cbPathModeSetting = new System.Windows.Forms.ComboBox();
      this.gbPackageSettings = new System.Windows.Forms.GroupBox();
      this.chbIncludeOriginalFiles = new System.Windows.Forms.CheckBox();
      this.cbTypeOfPackage = new System.Windows.Forms.ComboBox();
      this.lbTypeOfPackage = new System.Windows.Forms.Label();
      this.gbPublishingEntities = new System.Windows.Forms.GroupBox();
      this.dgv = new System.Windows.Forms.DataGridView();
      this.dgvIconColumn = new System.Windows.Forms.DataGridViewImageColumn();
      this.dgvEntityNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dgvSourceCategoryNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dgvAssociationsColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dgvPublishedFilesColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dgvTargetPublishingFilesColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.gbPackAndGoRules = new System.Windows.Forms.GroupBox();
      this.lbPackAndGoRules = new System.Windows.Forms.Label();
      this.cbPackAndGoRules = new System.Windows.Forms.ComboBox();
      this.tlpMain.SuspendLayout();
      this.gbPathAndName.SuspendLayout();
      this.gbPackageSettings.SuspendLayout();
      this.gbPublishingEntities.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
      this.gbPackAndGoRules.SuspendLayout();
      this.SuspendLayout();
      // 
      // tlpMain
      // 
      resources.ApplyResources(this.tlpMain, "tlpMain");
      this.tlpMain.Controls.Add(this.gbPathAndName, 0, 1);
      this.tlpMain.Controls.Add(this.gbPackageSettings, 0, 2);
      this.tlpMain.Controls.Add(this.gbPublishingEntities, 0, 3);
      this.tlpMain.Controls.Add(this.gbPackAndGoRules, 0, 0);
      this.tlpMain.Name = "tlpMain";
      // 
      // gbPathAndName
      // 
      resources.ApplyResources(this.gbPathAndName, "gbPathAndName");
      this.gbPathAndName.Controls.Add(this.btnNameSettings);
      this.gbPathAndName.Controls.Add(this.btnRootPath);
      this.gbPathAndName.Controls.Add(this.lbRoot);
      this.gbPathAndName.Controls.Add(this.tbRoot);
      this.gbPathAndName.Controls.Add(this.lbPathSetting);
      this.gbPathAndName.Controls.Add(this.lbNameSettings);
      this.gbPathAndName.Controls.Add(this.cbPathModeSetting);
      this.gbPathAndName.Name = "gbPathAndName";
      this.gbPathAndName.TabStop = false;
      // 
      // btnNameSettings
      // 
      this.btnNameSettings.Cursor = System.Windows.Forms.Cursors.Default;
      resources.ApplyResources(this.btnNameSettings, "btnNameSettings");
      this.btnNameSettings.Name = "btnNameSettings";
      this.btnNameSettings.UseVisualStyleBackColor = true;
      this.btnNameSettings.Click += new System.EventHandler(this.ButtonNameSettings_Click);
      // 
      // btnRootPath
      // 
      resources.ApplyResources(this.btnRootPath, "btnRootPath");
      this.btnRootPath.Name = "btnRootPath";
      this.btnRootPath.UseVisualStyleBackColor = true;
      this.btnRootPath.Click += new System.EventHandler(this.ButtonRootPath_Click);
      // 
      // lbRoot
      // 
      resources.ApplyResources(this.lbRoot, "lbRoot");
      this.lbRoot.Name = "lbRoot";
      // 
      // tbRoot
      // 
      resources.ApplyResources(this.tbRoot, "tbRoot");
      this.tbRoot.Name = "tbRoot";
      this.tbRoot.TextChanged += new System.EventHandler(this.TextBoxRoot_TextChanged);
      this.tbRoot.Leave += new System.EventHandler(this.TextBoxRoot_Leave);
      // 
      // lbPathSetting
      // 
      resources.ApplyResources(this.lbPathSetting, "lbPathSetting");
      this.lbPathSetting.Name = "lbPathSetting";
      // 
      // lbNameSettings
      // 
      resources.ApplyResources(this.lbNameSettings, "lbNameSettings");
      this.lbNameSettings.Name = "lbNameSettings";
      // 
      // cbPathModeSetting
      // 
      resources.ApplyResources(this.cbPathModeSetting, "cbPathModeSetting");
      this.cbPathModeSetting.BackColor = System.Drawing.Color.White;
      this.cbPathModeSetting.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbPathModeSetting.FormattingEnabled = true;
      this.cbPathModeSetting.Name = "cbPathModeSetting";
      this.cbPathModeSetting.SelectedIndexChanged += new System.EventHandler(this.ComboBoxPathModeSetting_SelectedIndexChanged);
      // 
      // gbPackageSettings
      // 
      resources.ApplyResources(this.gbPackageSettings, "gbPackageSettings");
      this.gbPackageSettings.Controls.Add(this.chbIncludeOriginalFiles);
      this.gbPackageSettings.Controls.Add(this.cbTypeOfPackage);
      this.gbPackageSettings.Controls.Add(this.lbTypeOfPackage);
      this.gbPackageSettings.Name = "gbPackageSettings";
      this.gbPackageSettings.TabStop = false;
      // 
      // chbIncludeOriginalFiles
      // 
      resources.ApplyResources(this.chbIncludeOriginalFiles, "chbIncludeOriginalFiles");
      this.chbIncludeOriginalFiles.Name = "chbIncludeOriginalFiles";
      this.chbIncludeOriginalFiles.UseVisualStyleBackColor = true;
      this.chbIncludeOriginalFiles.CheckedChanged += new System.EventHandler(this.CheckBoxIncludeOriginalFiles_CheckedChanged);
      // 
      // cbTypeOfPackage
      // 
      resources.ApplyResources(this.cbTypeOfPackage, "cbTypeOfPackage");
      this.cbTypeOfPackage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbTypeOfPackage.FormattingEnabled = true;
      this.cbTypeOfPackage.Name = "cbTypeOfPackage";
      this.cbTypeOfPackage.SelectedIndexChanged += new System.EventHandler(this.ComboBoxTypeOfPackage_SelectedIndexChanged);
      // 
      // lbTypeOfPackage
      // 
      resources.ApplyResources(this.lbTypeOfPackage, "lbTypeOfPackage");
      this.lbTypeOfPackage.Name = "lbTypeOfPackage";
      // 
      // gbPublishingEntities
      // 
      resources.ApplyResources(this.gbPublishingEntities, "gbPublishingEntities");
      this.gbPublishingEntities.Controls.Add(this.dgv);
      this.gbPublishingEntities.Name = "gbPublishingEntities";
      this.gbPublishingEntities.TabStop = false;
      // 
      // dgv
      // 
      this.dgv.AllowUserToAddRows = false;
      this.dgv.AllowUserToDeleteRows = false;
      this.dgv.AllowUserToResizeRows = false;
      resources.ApplyResources(this.dgv, "dgv");
      this.dgv.BackgroundColor = System.Drawing.Color.White;
      this.dgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvIconColumn,
            this.dgvEntityNameColumn,
            this.dgvSourceCategoryNameColumn,
            this.dgvAssociationsColumn,
            this.dgvPublishedFilesColumn,
            this.dgvTargetPublishingFilesColumn});
      this.dgv.MultiSelect = false;
      this.dgv.Name = "dgv";
      this.dgv.RowHeadersVisible = false;
      this.dgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.dgv.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DataGridView_MouseDown);
      // 
      // dgvIconColumn
      // 
      this.dgvIconColumn.FillWeight = 10F;
      resources.ApplyResources(this.dgvIconColumn, "dgvIconColumn");
      this.dgvIconColumn.Name = "dgvIconColumn";
      this.dgvIconColumn.ReadOnly = true;
      this.dgvIconColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      // 
      // dgvEntityNameColumn
      // 
      this.dgvEntityNameColumn.FillWeight = 50F;
      this.dgvEntityNameColumn.HeaderText = Resources.EntityName;
      this.dgvEntityNameColumn.Name = "dgvEntityNameColumn";
      this.dgvEntityNameColumn.ReadOnly = true;
      resources.ApplyResources(this.dgvEntityNameColumn, "dgvEntityNameColumn");
      // 
      // dgvSourceCategoryNameColumn
      // 
      resources.ApplyResources(this.dgvSourceCategoryNameColumn, "dgvSourceCategoryNameColumn");
      this.dgvSourceCategoryNameColumn.Name = "dgvSourceCategoryNameColumn";
      this.dgvSourceCategoryNameColumn.ReadOnly = true;
      // 
      // dgvAssociationsColumn
      // 
      resources.ApplyResources(this.dgvAssociationsColumn, "dgvAssociationsColumn");
      this.dgvAssociationsColumn.Name = "dgvAssociationsColumn";
      this.dgvAssociationsColumn.ReadOnly = true;
      // 
      // dgvPublishedFilesColumn
      // 
      this.dgvPublishedFilesColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.dgvPublishedFilesColumn.FillWeight = 80F;
      resources.ApplyResources(this.dgvPublishedFilesColumn, "dgvPublishedFilesColumn");
      this.dgvPublishedFilesColumn.Name = "dgvPublishedFilesColumn";
      this.dgvPublishedFilesColumn.ReadOnly = true;
      // 
      // dgvTargetPublishingFilesColumn
      // 
      this.dgvTargetPublishingFilesColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.dgvTargetPublishingFilesColumn.FillWeight = 80F;
      resources.ApplyResources(this.dgvTargetPublishingFilesColumn, "dgvTargetPublishingFilesColumn");
      this.dgvTargetPublishingFilesColumn.Name = "dgvTargetPublishingFilesColumn";
      this.dgvTargetPublishingFilesColumn.ReadOnly = true;
      // 
      // gbPackAndGoRules
      // 
      resources.ApplyResources(this.gbPackAndGoRules, "gbPackAndGoRules");
      this.gbPackAndGoRules.Controls.Add(this.lbPackAndGoRules);
      this.gbPackAndGoRules.Controls.Add(this.cbPackAndGoRules);
      this.gbPackAndGoRules.Name = "gbPackAndGoRules";
      this.gbPackAndGoRules.TabStop = false;
      // 
      // lbPackAndGoRules
      // 
      resources.ApplyResources(this.lbPackAndGoRules, "lbPackAndGoRules");
      this.lbPackAndGoRules.Name = "lbPackAndGoRules";
      // 
      // cbPackAndGoRules
      // 
      resources.ApplyResources(this.cbPackAndGoRules, "cbPackAndGoRules");
      this.cbPackAndGoRules.BackColor = System.Drawing.Color.White;
      this.cbPackAndGoRules.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbPackAndGoRules.FormattingEnabled = true;
      this.cbPackAndGoRules.Name = "cbPackAndGoRules";
      this.cbPackAndGoRules.SelectedIndexChanged += new System.EventHandler(this.ComboBoxPackAndGoRules_SelectedIndexChanged);
      // 
      // PackAndGoPublishingControl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.Controls.Add(this.tlpMain);
      this.Name = "PackAndGoPublishingControl";
      this.Load += new System.EventHandler(this.LoadControl);
      this.tlpMain.ResumeLayout(false);
      this.gbPathAndName.ResumeLayout(false);
      this.gbPathAndName.PerformLayout();
      this.gbPackageSettings.ResumeLayout(false);
      this.gbPackageSettings.PerformLayout();
      this.gbPublishingEntities.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
      this.gbPackAndGoRules.ResumeLayout(false);
      this.gbPackAndGoRules.PerformLayout();
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.TableLayoutPanel tlpMain;
    private System.Windows.Forms.GroupBox gbPackageSettings;
    private System.Windows.Forms.ComboBox cbTypeOfPackage;
    private System.Windows.Forms.Label lbTypeOfPackage;
    private System.Windows.Forms.CheckBox chbIncludeOriginalFiles;
    private System.Windows.Forms.DataGridView dgv;
    private System.Windows.Forms.Button btnNameSettings;
    private System.Windows.Forms.GroupBox gbPathAndName;
    private System.Windows.Forms.Button btnRootPath;
    private System.Windows.Forms.Label lbRoot;
    private System.Windows.Forms.TextBox tbRoot;
    private System.Windows.Forms.Label lbPathSetting;
    private System.Windows.Forms.ComboBox cbPathModeSetting;
    private System.Windows.Forms.GroupBox gbPublishingEntities;
    private System.Windows.Forms.Label lbNameSettings;
    private System.Windows.Forms.GroupBox gbPackAndGoRules;
    private System.Windows.Forms.Label lbPackAndGoRules;
    private System.Windows.Forms.ComboBox cbPackAndGoRules;
    private System.Windows.Forms.DataGridViewImageColumn dgvIconColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn dgvEntityNameColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn dgvSourceCategoryNameColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn dgvAssociationsColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn dgvPublishedFilesColumn;
    /// <summary>
    /// The only grid column that changes after the rows are built. Each rebuild rewrites it.
    /// </summary>
    private System.Windows.Forms.DataGridViewTextBoxColumn dgvTargetPublishingFilesColumn;

    #endregion
  }
}
