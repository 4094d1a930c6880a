/*
 * Lets the user choose whether the 3D export covers the model or a set of definition zones, and
 * which zones are included. Two radio buttons hold the export choice. The Export3DType property
 * reads and writes that choice and reports changes through this control's own PropertyChanged
 * event. Assigning EditConfigurationContext copies the context's definition-zone view model into
 * the read-only DefinitionZonesFilter property. It also wires the select-all and unselect-all
 * buttons to commands that act on that model's items, so those buttons get their commands only
 * once a context has been assigned.
 */
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Windows;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Controls;
using Ixsato.Revit.QuadriConnector.Core.DB;
using Ixsato.Revit.QuadriConnector.Core.UI.ViewModels;
using Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.EditConfigurationWindow;
using DefinitionZonesVM = Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.EditConfigurationWindow.CuttingModelControl.DefinitionZonesVM;


namespace Ixsato.Revit.QuadriConnector.Core.UI.Controls.EditConfigurationWindow
{
    /// <summary>
    /// Interaction logic for CuttingModelControl.xaml
    /// </summary>
    
    
    public partial class CuttingModelControl : UserControl, INotifyPropertyChanged
    {
        #region Attributes

        /// <summary>
        /// Registered with a change callback, so every new context rebuilds the zone filter and the
        /// two button commands.
        /// </summary>
        static readonly DependencyProperty EditConfigurationContextProperty = DependencyProperty.Register(
           "EditConfigurationContext", typeof(EditConfigurationContext), typeof(CuttingModelControl), new PropertyMetadata(default(EditConfigurationContext), EditConfigurationContextPropertyChanged));

        /// <summary>
        /// Backing delegate for the explicit PropertyChanged accessors; it stays null while nobody
        /// subscribes.
        /// </summary>
        private PropertyChangedEventHandler propertyChangedHandler;
        CuttingModelControl control;
        private RadioButton rbn_ExportModel;
        private RadioButton rbn_ExportDefinitionZones;

     
        public CuttingModelControl()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Read-only registration: only this class holds the key and can set the value, while
        /// bindings read it through DefinitionZonesFilterProperty.
        /// </summary>
        private static readonly DependencyPropertyKey DefinitionZonesFilterPropertyKey =
                    DependencyProperty.RegisterReadOnly("DefinitionZonesFilter", typeof(DefinitionZonesVM), typeof(CuttingModelControl), new PropertyMetadata(default(DefinitionZonesVM)));

        public static readonly DependencyProperty DefinitionZonesFilterProperty = DefinitionZonesFilterPropertyKey.DependencyProperty;

        #endregion
        #region Properties

        public EditConfigurationContext EditConfigurationContext
        {
            get => (EditConfigurationContext) this.GetValue(EditConfigurationContextProperty);
            set => this.SetValue(EditConfigurationContextProperty, value);
        }

        /// <summary>
        /// Mirrors the checked state of the model radio button.
        /// </summary>
        public bool IsExportModel
        {
            get => (bool) this.rbn_ExportModel?.IsChecked;
            set => this.rbn_ExportModel.IsChecked = value;
        }


        public bool IsExportZoneDef
        {
            get => (bool) this.rbn_ExportDefinitionZones.IsChecked;
            set => this.rbn_ExportDefinitionZones.IsChecked = value;
        }

        /// <summary>
        /// Folds the two radio buttons into one export type. Model wins if both report checked, and
        /// null is returned when neither is checked.
        /// </summary>
        public Export3DType Export3DType
        {
            get
            {
                if(this.IsExportModel)
                    return Export3DType.Model;

                if(this.IsExportZoneDef)
                    return Export3DType.DefinitionZone;

                return null;
            }
            set
            {
                // Each flag is set from its own comparison, so a value that matches neither type
                // unchecks both. For example, DefinitionZone sets false here and true on the next
                // line, and the getter then returns DefinitionZone.
                this.IsExportModel   = Equals(value, Export3DType.Model);
                this.IsExportZoneDef = Equals(value, Export3DType.DefinitionZone);
                // Raised after both buttons are updated, so listeners read the settled value.
                this.OnPropertyChanged(nameof(Export3DType));
            }
        }


        public DefinitionZonesVM DefinitionZonesFilter
        {
            get => (DefinitionZonesVM) this.GetValue(DefinitionZonesFilterProperty);
            private set => this.SetValue(DefinitionZonesFilterPropertyKey, value);
        }
      
        #endregion

        #region Events

        /// <summary>
        /// Runs on every context assignment. It replaces the filter and creates new commands,
        /// discarding the ones made for the previous context.
        /// </summary>
        private static void EditConfigurationContextPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            CuttingModelControl c = (CuttingModelControl) d;

            c.DefinitionZonesFilter = c.EditConfigurationContext.DefinitionZonesVMs;

            // Unchecks every checked zone item. ToList is needed because ForEach is a List method,
            // and it also fixes the set of items before any of them change. The can-execute test
            // always returns true.
            RelayCommand btnUnSelectZoneDef = new RelayCommand((x) => c.DefinitionZonesFilter.GetAllItems().Where(y => y.IsChecked == true).ToList().ForEach(y => y.IsChecked = false), (x) => true);
            // Counterpart to the command above: it checks every item whose IsChecked is false.
            RelayCommand btnSelectZoneDef   = new RelayCommand((x) => c.DefinitionZonesFilter.GetAllItems().Where(y => y.IsChecked == false).ToList().ForEach(y => y.IsChecked = true), (x) => true);

            c.btnUnselectAllZoneDef.Command = btnUnSelectZoneDef;
            c.btnSelectAllZoneDef.Command = btnSelectZoneDef;
        }

        #endregion

        #region INPC

        public event PropertyChangedEventHandler PropertyChanged
        {
            add => this.propertyChangedHandler += value;
            remove => this.propertyChangedHandler -= value;
        }

        /// <summary>
        /// Raises one PropertyChanged event per name, in the order given, and does nothing when
        /// there are no subscribers.
        /// </summary>
        private void OnPropertyChanged(params string[] propertiesNames)
        {
            if (this.propertyChangedHandler == null)
                return;

            foreach (string propertyName in propertiesNames)
            {
                this.propertyChangedHandler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
