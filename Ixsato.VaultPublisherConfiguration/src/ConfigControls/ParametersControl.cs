/*
 * Shows a single drop-down list of ParameterItem entries and tracks the one the user picks.
 * Assigning ParameterItems appends the list to the combo box. Any change of selection, whether by
 * the user or through SetSelectedIndex, reaches the SelectedIndexChanged handler, which keeps
 * SelectedItem up to date.
 */
using Ixsato.VaultPublisherConfiguration.CentralConfig;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    public class ParametersControl : UserControl
    {
        private List<ParameterItem> parameterItems;
        private System.ComponentModel.IContainer components;
        private ComboBox cbParameters;

        public ParametersControl()
        {
            InitializeComponent();
            // This runs after InitializeComponent because the setter calls FillCombobox, which
            // needs cbParameters to exist; with an empty list nothing is added.
            ParameterItems = [];
        }

        public void UpdateValuesBySaveConfig()
        {
        }

        public object GetValues()
        {
            return string.Empty;
        }

        private void FillCombobox()
        {
            // The pattern rejects both null and empty lists, so assigning either leaves the combo
            // box as it is.
            if (ParameterItems is { Count: > 0 })
            {
                cbParameters.Items.AddRange(ParameterItems.ToArray());
            }
        }

        private void cbParameters_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem becomes null when nothing is selected (index -1) or the selected entry
            // is not a ParameterItem.
            SelectedItem = cbParameters.SelectedItem as ParameterItem;
        }

        internal List<ParameterItem> ParameterItems
        {
            get => parameterItems;
            set
            {
                parameterItems = value;
                FillCombobox();
            }
        }

        internal ParameterItem SelectedItem { get; private set; }

        internal int SetSelectedIndex
        {
            set
            {
                var index = value;
                // Negative values and an empty list are ignored; with three items, setting 2
                // selects the third one and, through the change event, updates SelectedItem.
                if (index >= 0 && cbParameters.Items.Count > 0)
                    cbParameters.SelectedIndex = index;
            }
        }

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
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ParametersControl));
            cbParameters = new ComboBox();
            SuspendLayout();
            // cbParameters
            resources.ApplyResources(cbParameters, "cbParameters");
            cbParameters.DropDownStyle = ComboBoxStyle.DropDownList;
            cbParameters.FormattingEnabled = true;
            cbParameters.Name = "cbParameters";
            cbParameters.SelectedIndexChanged += cbParameters_SelectedIndexChanged;
            // ParametersControl
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(cbParameters);
            Name = "ParametersControl";
            ResumeLayout(false);
        }
    }
}
