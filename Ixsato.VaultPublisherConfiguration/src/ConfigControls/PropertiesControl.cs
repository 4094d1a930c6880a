/*
 * Lets the user pick an entity class, a Vault property of that class and a date format, and packs
 * the choices into a PropertyNamingItem returned by GetValues. The constructor loads the lists
 * first and then fills the combo boxes in a fixed order: entity type, then properties, then date
 * formats, then tooltips. Selecting index 0 in one combo box fires its SelectedIndexChanged
 * handler, so filling the entity types already loads the properties and selects the first property
 * through the handlers. The handlers keep the Selected* properties in step with the combo boxes,
 * and GetValues copies them into PropertyNaming when it is read.
 */
using System.Reflection;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Interfaces;
using Ixsato.VaultPublisherConfiguration.Properties;
using Autodesk.Connectivity.WebServices;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    public class PropertiesControl : UserControl, INamingExtension
    {
        private System.ComponentModel.IContainer components;
        private ComboBox cbProperties;
        private Label lbProperty;
        private ComboBox cbForEntity;
        private Label lbForEntity;
        private ComboBox cbDateFormat;
        private Label lbDateFormat;
        private TableLayoutPanel tlpMain;

        public PropertiesControl(PublisherConfigurationCore vpcCore, EntityItem entityItem,
            EntityClassIds entityClassId)
        {
            VPCCore = vpcCore;
            EntityItem = entityItem;
            EntityClassId = entityClassId;
            InitializeComponents();
        }

        private void InitializeComponents()
        {
            try
            {
                // The setup helpers rethrow their errors with their own text, so the first failure
                // skips all later steps and ends up in the one message box below.
                InitializeComponent();
                InitializeCollections();

                SetPropertyTypeCombobox();
                SetPropertiesCombobox();
                SetDatFormatCombobox();
                SetTextInForm();
            }
            catch (Exception e)
            {
                Messages.ShowErrorMessageBox(
                    string.Format(Resources.ErrorDuringInitializationOfControl,
                        GetType().Name,
                        MethodBase.GetCurrentMethod()!.Name,
                        DisplayName,
                        e.Message), string.Empty);
            }
        }

        private void InitializeCollections()
        {
            try
            {
                ConversionDateFormatItems = VPCCore.Utils.ConversionDateFormatItems;

                // File is always offered. Item is added only when the admin service reports a
                // Vault Professional edition and the control was created for Item entities.
                ClassIds = [EntityClassIds.File];
                
                if (VPCCore.AdminService.IsVaultPro && EntityClassId == EntityClassIds.Item)
                    ClassIds.Add(EntityClassIds.Item);

                PropertyValues = [];
                // Without an entity item or its VdfEntity, PropertyValues stays empty, and no
                // property value can be matched later.
                if (EntityItem is { VdfEntity: not null })
                    PropertyValues = VPCCore.VaultPropertiesServices.GetPropertyValuesByVdfEntity(EntityItem.VdfEntity);
            }
            catch (Exception e)
            {
                // Only the message text of the caught exception goes into the new one, which
                // InitializeComponents then reports.
                throw new Exception(string.Format(Resources.ErrorDuringListInitialization,
                    GetType().Name,
                    MethodBase.GetCurrentMethod()!.Name,
                    e.Message));
            }
        }

        private void ComboBoxPropertyType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The combo box holds description strings, so the selected text is mapped back to
                // an EntityClassIds value before the property list for that class is loaded.
                SelectedEntityClassId = cbForEntity.SelectedItem.ToString().ToEntityClassId();
                var properties = VPCCore.VaultPropertiesServices.GetPropertyCollectionByClassId(SelectedEntityClassId);
                cbProperties.Items.Clear();
                cbProperties.Items.AddRange(properties.ToArray());
                // Selecting the first property fires ComboBoxProperty_SelectedIndexChanged. Any
                // exception from this refill is shown in the message box below instead of being
                // passed on.
                cbProperties.SelectedIndex = 0;
            }
            catch (Exception exception)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.ErrorWhileSelectingAPropertyFilter,
                        GetType().Name,
                        MethodBase.GetCurrentMethod()!.Name,
                        exception.Message),
                    string.Empty);
            }
        }

        private void ComboBoxProperty_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The value is null when nothing is selected or the entry is not a
                // PropertyItemSettingConfiguration; both follow-up steps handle a null property.
                SelectedPropertyItem = cbProperties.SelectedItem as PropertyItemSettingConfiguration;

                SetPropertyValueControl();
                SetControlsByDateTimePropertyType();
            }
            catch (Exception exception)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.Errorselectingproperty, 
                        GetType().Name,
                        MethodBase.GetCurrentMethod()!.Name,
                        exception.Message),
                    string.Empty);
            }
        }

        private void ComboBoxDateFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                SelectedDateFormat = cbDateFormat.SelectedItem as DateFormatItem;
            }
            catch (Exception exception)
            {
                Messages.ShowErrorMessageBox(string.Format(
                        Resources.ErrorWhileSelectingDateFormat, GetType().Name, MethodBase.GetCurrentMethod()!.Name,
                        exception.Message),
                    string.Empty);
            }
        }

        private void SetPropertyTypeCombobox()
        {
            try
            {
                // The descriptions are added in ClassIds order. Selecting index 0 runs the
                // entity-type handler, which sets SelectedEntityClassId before
                // SetPropertiesCombobox reads it.
                ClassIds.ForEach(t => cbForEntity.Items.Add(t.GetDescription()));
                if (cbForEntity.Items.Count > 0)
                    cbForEntity.SelectedIndex = 0;
            }
            catch (Exception e)
            {
                throw new Exception(string.Format(Resources.ErrorWhenTheControlIsPopulatedWithAListOfCustomEntityFilters,
                    GetType().Name,
                    MethodBase.GetCurrentMethod()!.Name,
                    e.Message));
            }
        }

        private void SetPropertiesCombobox()
        {
            try
            {
                cbProperties.Items.Clear();
                // At this point SelectedEntityClassId comes from the handler that ran during
                // SetPropertyTypeCombobox, so the list matches the selected entity type.
                var properties = VPCCore.VaultPropertiesServices.GetPropertyCollectionByClassId(SelectedEntityClassId);
                if (properties != null && properties.Any())
                {
                    cbProperties.Items.AddRange(properties.ToArray());
                    cbProperties.SelectedIndex = 0;
                }
            }
            catch (Exception e)
            {
                throw new Exception(string.Format(Resources.ErrorWhileFillingTheControlWithAListOfProperties,
                    GetType().Name,
                    MethodBase.GetCurrentMethod()!.Name,
                    e.Message));
            }
        }

        private void SetDatFormatCombobox()
        {
            try
            {
                // A null or empty list leaves the combo box empty, and SelectedDateFormat stays
                // null.
                if (ConversionDateFormatItems != null && ConversionDateFormatItems.Any())
                {
                    cbDateFormat.Items.AddRange(ConversionDateFormatItems.ToArray());
                    cbDateFormat.SelectedIndex = 0;
                }
            }
            catch (Exception e)
            {
                throw new Exception(string.Format(
                    Resources.AnErrorOccurredWhileLoadingAControlWithAListOfDataFormats,
                    GetType().Name,
                    MethodBase.GetCurrentMethod()!.Name,
                    e.Message));
            }
        }

        private void UpdateEntityNameValue()
        {
            try
            {
                // The item is created on the first read of GetValues and reused afterwards, so
                // every later read returns the same object with its fields overwritten.
                if (PropertyNaming == null)
                {
                    PropertyNaming = new PropertyNamingItem();
                }

                PropertyNaming.EntityClassId = SelectedEntityClassId;
                PropertyNaming.Property = SelectedPropertyItem;
                PropertyNaming.DateFormat = SelectedDateFormat;
                // This stores the raw value of the matched property instance, or null when no
                // value was found for the selected property.
                PropertyNaming.PropertyValue = SelectedPropertyValue?.Val;
            }
            catch (Exception e)
            {
                throw new Exception(string.Format(
                    Resources.ErrorWhileGettingValuesFromTheVaultEntityNamingControl, GetType().Name,
                    MethodBase.GetCurrentMethod()!.Name, e.Message));
            }
        }

        private void SetTextInForm()
        {
            try
            {
                // The tooltips are registered on the ToolTip component shared through the core
                // object.
                VPCCore.ToolTips.SetToolTip(cbProperties,
                    Resources.SelectingAPropertyShowOnlyNonListProperties);
                VPCCore.ToolTips.SetToolTip(cbDateFormat,
                    Resources.SelectDateFormatIfPropertyIsDateType);
            }
            catch (Exception e)
            {
                throw new Exception(string.Format(Resources.ErrorWhileSettingTextsInThe, GetType().Name,
                    MethodBase.GetCurrentMethod()!.Name, DisplayName, e.Message));
            }
        }

        private void SetPropertyValueControl()
        {
            try
            {
                // The value is looked up only when the entity has values and a property is
                // selected; otherwise SelectedPropertyValue keeps what it held.
                if (PropertyValues != null && PropertyValues.Any() && SelectedPropertyItem != null)
                {
                    // Find matches each value's PropDefId to the property definition id and
                    // returns null when the entity has no value for that property.
                    SelectedPropertyValue =
                        PropertyValues.Find(i => i.PropDefId.Equals(SelectedPropertyItem.VdfProperty.Id));
                }
            }
            catch (Exception e)
            {
                throw new Exception(string.Format(Resources.CanNotFindValueOfProperty,
                    GetType().Name,
                    MethodBase.GetCurrentMethod()!.Name,
                    SelectedPropertyItem, e.Message));
            }
        }

        private void SetControlsByDateTimePropertyType()
        {
            var propertyType = IsPropertyItemDateTimeType;
            lbDateFormat.Enabled = propertyType;
            cbDateFormat.Enabled = propertyType;

            // When a Date property is selected, both date controls are enabled. When a non-date
            // property is selected, they are disabled and the selection goes back to the first
            // format. During construction the date list is still empty, which is why the count is
            // checked.
            if (!propertyType && cbDateFormat.Items.Count > 0)
            {
                cbDateFormat.SelectedIndex = 0;
            }
        }

        private bool IsPropertyItemDateTimeType
        {
            get
            {
                var returnValue = false;
                // The result is true only when a property is selected and its DataType is
                // PropertyTypes.Date.
                if (SelectedPropertyItem == null) return returnValue;
                if (SelectedPropertyItem.DataType == PropertyTypes.Date)
                    returnValue = true;
                return returnValue;
            }
        }

        private PublisherConfigurationCore VPCCore { get; }
        
        #region INamingExtension Member
        
        /// <summary>
        /// Each read refreshes PropertyNaming from the current selections before returning it.
        /// </summary>
        public object GetValues
        {
            get
            {
                UpdateEntityNameValue();
                return PropertyNaming;
            }
        }
        

        private PropertyNamingItem PropertyNaming { get; set; }
        #endregion

        internal List<DateFormatItem> ConversionDateFormatItems { get; set; }

        private List<EntityClassIds> ClassIds { get; set; }

        private PropertyItemSettingConfiguration SelectedPropertyItem { get; set; }

        private EntityClassIds SelectedEntityClassId { get; set; }

        private DateFormatItem SelectedDateFormat { get; set; }

        private PropertyItemSettingConfiguration PropertyItem { get; set; }
        
        private EntityItem EntityItem { get; set; }

        private List<PropInst> PropertyValues { get; set; }

        private PropInst SelectedPropertyValue { get; set; }

        private EntityClassIds EntityClassId { get; set; }

        /// <summary>
        /// DisplayName appears only in error messages here, and nothing in this class assigns it.
        /// </summary>
        public string DisplayName { get; set; }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertiesControl));
            cbProperties = new ComboBox();
            lbProperty = new Label();
            cbForEntity = new ComboBox();
            lbForEntity = new Label();
            cbDateFormat = new ComboBox();
            lbDateFormat = new Label();
            tlpMain = new TableLayoutPanel();
            tlpMain.SuspendLayout();
            SuspendLayout();
            // cbProperties
            resources.ApplyResources(cbProperties, "cbProperties");
            cbProperties.DropDownStyle = ComboBoxStyle.DropDownList;
            cbProperties.FormattingEnabled = true;
            cbProperties.Name = "cbProperties";
            cbProperties.SelectedIndexChanged += ComboBoxProperty_SelectedIndexChanged;
            // lbProperty
            resources.ApplyResources(lbProperty, "lbProperty");
            lbProperty.Name = "lbProperty";
            // cbForEntity
            resources.ApplyResources(cbForEntity, "cbForEntity");
            cbForEntity.DropDownStyle = ComboBoxStyle.DropDownList;
            cbForEntity.FormattingEnabled = true;
            cbForEntity.Name = "cbForEntity";
            cbForEntity.SelectedIndexChanged += ComboBoxPropertyType_SelectedIndexChanged;
            // lbForEntity
            resources.ApplyResources(lbForEntity, "lbForEntity");
            lbForEntity.Name = "lbForEntity";
            // cbDateFormat
            resources.ApplyResources(cbDateFormat, "cbDateFormat");
            cbDateFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            cbDateFormat.FormattingEnabled = true;
            cbDateFormat.Name = "cbDateFormat";
            cbDateFormat.SelectedIndexChanged += ComboBoxDateFormat_SelectedIndexChanged;
            // lbDateFormat
            resources.ApplyResources(lbDateFormat, "lbDateFormat");
            lbDateFormat.Name = "lbDateFormat";
            // tlpMain
            resources.ApplyResources(tlpMain, "tlpMain");
            tlpMain.Controls.Add(lbForEntity, 0, 0);
            tlpMain.Controls.Add(cbDateFormat, 1, 2);
            tlpMain.Controls.Add(lbProperty, 0, 1);
            tlpMain.Controls.Add(cbProperties, 1, 1);
            tlpMain.Controls.Add(cbForEntity, 1, 0);
            tlpMain.Controls.Add(lbDateFormat, 0, 2);
            tlpMain.Name = "tlpMain";
            // PropertiesControl
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(tlpMain);
            Name = "PropertiesControl";
            tlpMain.ResumeLayout(false);
            tlpMain.PerformLayout();
            ResumeLayout(false);
        }
    }
}
