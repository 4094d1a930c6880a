/*
 * Lets the user pick a file property from a drop-down list and hands it to the owner as an
 * InventorPropertyInfo marked BomPropertyType.VaultProperty. The constructor that takes a
 * configuration stores it and the core object, clones the configuration into TempSpecificConfig
 * and fills the list from the core's property service for the file entity class. Pressing Add
 * builds the property info from the selected entry and passes it to OnValueChangedVaultProperty;
 * the control keeps no record of what was added. The parameterless constructor only lays out the
 * controls and leaves the list empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.PropertiesSelector;
using Ixsato.VaultPublisherConfiguration.Properties;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    public class VaultPropertiesControl : BaseConfigControl
    {
        /// <summary>
        /// VPCCore is set before InitializeConmponents because InitializeVaultProperties reads its
        /// property service; if it is missing, the fill fails and the error appears in a message
        /// box.
        /// </summary>
        public VaultPropertiesControl(InventorBomSpecificConfiguration configuration, PublisherConfigurationCore vpcCore)
        {
            Config = configuration;
            VPCCore = vpcCore;
            InitializeConmponents();
            UpdateValuesBySaveConfig();
        }

        /// <summary>
        /// Builds only the layout, with no configuration, core object or list entries.
        /// </summary>
        public VaultPropertiesControl()
        {
            InitializeComponent();
        }

        private void InitializeConmponents()
        {
            try
            {
                InitializeComponent();

                // A null configuration becomes a default InventorBomSpecificConfiguration, so the
                // clone branch below is the one taken.
                if (Config == null)
                {
                    Config = new InventorBomSpecificConfiguration();
                }

                TempSpecificConfig = Config != null
                    ? Config.Clone() as InventorBomSpecificConfiguration
                    : new InventorBomSpecificConfiguration();

                // Errors from filling the list are rethrown there and reported by the catch below
                // with the control's display name.
                InitializeVaultProperties();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.CommonControls_InitializeComponents,
                    DisplayName,
                    ex.Message),
                    "",
                    MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Bindes the items of a combobox with the all vault properties.
        /// </summary>
        private void InitializeVaultProperties()
        {
            try
            {
                // The list is cleared first so calling this again does not duplicate entries.
                cbVaultProperties.Items.Clear();
                // Only properties of the file entity class are offered.
                var propertiesCollection = VPCCore.VaultPropertiesServices.GetPropertyCollectionByClassId(EntityClassIds.File);

                // With no properties the list stays empty and nothing is selected, so Add has no
                // selection to read.
                if(propertiesCollection != null && propertiesCollection.Any())
                {
                    cbVaultProperties.Items.AddRange(propertiesCollection.ToArray());
                    // The first property is preselected so Add works without the user opening the
                    // list.
                    cbVaultProperties.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.ErrorWhileFillingTheControlWithAListOfProperties,
                GetType().Name,
                MethodBase.GetCurrentMethod().Name,
                ex.Message));
            }
        }

        /// <summary>
        /// Update the values of the control bases on the values from the SaveConfig.
        /// </summary>
        public sealed override void UpdateValuesBySaveConfig()
        {
        }

        /// <summary>
        /// The action which is use if the value in the control has changed.
        /// </summary>
        public Action<InventorPropertyInfo> OnValueChangedVaultProperty { get; set; }

        /// <summary>
        /// The control which contains the common specific settings.
        /// </summary>
        private InventorCommonSpecificConfigurationControl CommonSpecificConfigurationCtrl { get; set; }

        private InventorPropertyInfo InventorPropertyInfo { get; set; }

        private List<InventorPropertyInfo> InventorPropertyInfoList { get; set; }

        /// <summary>
        /// This property is used to buffer the changes made.
        /// </summary>
        public InventorBomSpecificConfiguration TempSpecificConfig { get; private set; }

        /// <summary>
        /// Configuration of the control.
        /// </summary>
        public InventorBomSpecificConfiguration Config { get; private set; }

        /// <summary>
        /// The output value of the control.
        /// </summary>
        public object ValueChangedInventorProperty { get; private set; }

        private void cbVaultProperties_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void lsbBomColumns_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void lsbBomColumns_DataSourceChanged(object sender, EventArgs e)
        {
        }


        private void btnAddVaultProperty_Click(object sender, EventArgs e)
        {
            try
            {
                // The drop-down only allows listed entries, so the selection is either a loaded
                // entry or none; with none, reading VdfProperty throws and the catch below reports
                // it in a message box.
                var objItem = cbVaultProperties.SelectedItem as PropertyItemSettingConfiguration;
                // A new object is built on every click, so each Add passes a separate instance to
                // the owner.
                var curVpp = new InventorPropertyInfo
                {
                    PropertyDisplayName = objItem.VdfProperty.DisplayName,
                    PropertyName = objItem.VdfProperty.SystemName,
                    BomPropertyType = BomPropertyType.VaultProperty
                };

                // Nothing happens if no owner has set the callback, and the control itself does
                // not store the added property.
                OnValueChangedVaultProperty?.Invoke(curVpp);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format("{0}.\r\n{1}",
                    Resources.CommonControls_ErrorDuringChangeValueFor,
                    "Vault iProperties control",
                    ex.Message),
                    "",
                    MessageBoxButtons.OK);
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">Designates whether disposing is true or false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tplMain = new System.Windows.Forms.TableLayoutPanel();
            this.lblVaultProperty = new System.Windows.Forms.Label();
            this.cbVaultProperties = new System.Windows.Forms.ComboBox();
            this.btnAddVaultProperty = new System.Windows.Forms.Button();
            this.lblBomColumns = new System.Windows.Forms.Label();
            this.tplMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tplMain
            // 
            this.tplMain.ColumnCount = 3;
            this.tplMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tplMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tplMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tplMain.Controls.Add(this.lblVaultProperty, 0, 0);
            this.tplMain.Controls.Add(this.cbVaultProperties, 1, 0);
            this.tplMain.Controls.Add(this.btnAddVaultProperty, 2, 0);
            this.tplMain.Controls.Add(this.lblBomColumns, 0, 1);
            this.tplMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tplMain.Location = new System.Drawing.Point(0, 0);
            this.tplMain.Name = "tplMain";
            this.tplMain.RowCount = 2;
            this.tplMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tplMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tplMain.Size = new System.Drawing.Size(783, 48);
            this.tplMain.TabIndex = 4;
            // 
            // lblVaultProperty
            // 
            this.lblVaultProperty.AutoSize = true;
            this.lblVaultProperty.Location = new System.Drawing.Point(3, 0);
            this.lblVaultProperty.Name = "lblVaultProperty";
            this.lblVaultProperty.Size = new System.Drawing.Size(46, 13);
            this.lblVaultProperty.TabIndex = 0;
            this.lblVaultProperty.Text = "Property";
            // 
            // cbVaultProperties
            // 
            this.cbVaultProperties.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbVaultProperties.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbVaultProperties.FormattingEnabled = true;
            this.cbVaultProperties.Location = new System.Drawing.Point(103, 3);
            this.cbVaultProperties.Name = "cbVaultProperties";
            this.cbVaultProperties.Size = new System.Drawing.Size(577, 21);
            this.cbVaultProperties.TabIndex = 1;
            // 
            // btnAddVaultProperty
            // 
            this.btnAddVaultProperty.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnAddVaultProperty.Location = new System.Drawing.Point(686, 3);
            this.btnAddVaultProperty.Name = "btnAddVaultProperty";
            this.btnAddVaultProperty.Size = new System.Drawing.Size(94, 23);
            this.btnAddVaultProperty.TabIndex = 4;
            this.btnAddVaultProperty.Text = "Add";
            this.btnAddVaultProperty.UseVisualStyleBackColor = true;
            this.btnAddVaultProperty.Click += new System.EventHandler(this.btnAddVaultProperty_Click);
            // 
            // lblBomColumns
            // 
            this.lblBomColumns.AutoSize = true;
            this.lblBomColumns.Location = new System.Drawing.Point(3, 40);
            this.lblBomColumns.Name = "lblBomColumns";
            this.lblBomColumns.Size = new System.Drawing.Size(0, 13);
            this.lblBomColumns.TabIndex = 5;
            // 
            // VaultPropertiesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tplMain);
            this.Name = "VaultPropertiesControl";
            this.Size = new System.Drawing.Size(783, 48);
            this.tplMain.ResumeLayout(false);
            this.tplMain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
        private System.Windows.Forms.TableLayoutPanel tplMain;
        private System.Windows.Forms.Label lblVaultProperty;
        /// <summary>
        /// DropDownList style limits the choice to the properties loaded by
        /// InitializeVaultProperties.
        /// </summary>
        private System.Windows.Forms.ComboBox cbVaultProperties;
        /// <summary>
        /// Its Click handler passes the selected property to OnValueChangedVaultProperty.
        /// </summary>
        private System.Windows.Forms.Button btnAddVaultProperty;
        private System.Windows.Forms.Label lblBomColumns;
    }
}
