/*
 * Shows the export settings (a models configuration, a reference point type and a delete-all flag)
 * and copies each choice into the bound ExportContext as soon as it changes. Assigning a non-null
 * ExportContext builds the configuration list from that context, lets the configuration service
 * update the items, and then selects one. Changing the selected configuration or reference point
 * writes the value into the context and rebuilds the coordinate text shown for the chosen point.
 * The reference point list is filled once in the constructor and stays fixed. ExportContext has to
 * be set before the other properties change, because their handlers write into it.
 */
using System;
using System.Linq;
using System.Windows;
using Ixsato.Core;
using Ixsato.Core.Collections.Generic;
using Ixsato.Revit.QuadriConnector.Core.DB;
using Ixsato.Revit.QuadriConnector.Core.Services;
using Ixsato.Revit.QuadriConnector.Core.UI.ViewModels;
using Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.ExportWindow;
using Autodesk.Revit.DB;

namespace Ixsato.Revit.QuadriConnector.Core.UI.Controls.ExportWindow
{
    public partial class ExportConfigurationControl
    {
        /// <summary>
        /// Resolved from App.ServiceProvider on the first non-null ExportContext. Until then it is
        /// null, and the change handler uses that null to tell a first assignment from a later one.
        /// </summary>
        private IModelsConfigurationService _modelsConfigurationService;

        public ExportConfigurationControl()
        {
            InitializeComponent();
            // Runs in the constructor so the reference point choices exist before any
            // ExportContext is bound.
            _initializeRefPointCOllection();
        }

        #region ExportContext

        /// <summary>
        /// The change callback on this property drives all the initialisation of the control; a
        /// null value is ignored.
        /// </summary>
        private static readonly DependencyProperty ExportContextProperty = DependencyProperty.Register(
            nameof(ExportContext),
            typeof(ExportContext),
            typeof(ExportConfigurationControl),
            new PropertyMetadata(ExportContextPropertyChanged));

        public ExportContext ExportContext
        {
            get => (ExportContext) GetValue(ExportContextProperty);
            set => SetValue(ExportContextProperty, value);
        }

        #endregion

        #region SelectedModelsConfigurationData

        /// <summary>
        /// Its change callback writes the selection into ExportContext and refreshes
        /// RefPointCoordinates. Both steps need a non-null selection and context.
        /// </summary>
        public static readonly DependencyProperty SelectedModelsConfigurationDataProperty =
            DependencyProperty.Register(
                nameof(SelectedModelsConfigurationData),
                typeof(ModelsConfigurationDataVM),
                typeof(ExportConfigurationControl),
                new PropertyMetadata(SelectedModelsConfigurationDataPropertyChanged));

        public ModelsConfigurationDataVM SelectedModelsConfigurationData
        {
            get => (ModelsConfigurationDataVM) GetValue(SelectedModelsConfigurationDataProperty);
            set => SetValue(SelectedModelsConfigurationDataProperty, value);
        }

        #endregion

        #region ModelsConfigurationDatas

        /// <summary>
        /// Read-only to outside code: only _initializeModelsConfigurationDatas sets it, and it
        /// replaces the whole collection on every non-null context assignment.
        /// </summary>
        private static readonly DependencyPropertyKey ModelsConfigurationDatasPropertyKey =
            DependencyProperty.RegisterReadOnly(
                nameof(ModelsConfigurationDatas),
                typeof(IReadOnlyObservableCollection<ModelsConfigurationDataVM>),
                typeof(ExportConfigurationControl),
                new PropertyMetadata(ModelsConfigurationDatasPropertyChanged));

        public static readonly DependencyProperty ModelsConfigurationDatasProperty =
            ModelsConfigurationDatasPropertyKey.DependencyProperty;

        public IReadOnlyObservableCollection<ModelsConfigurationDataVM> ModelsConfigurationDatas
        {
            get => (IReadOnlyObservableCollection<ModelsConfigurationDataVM>) GetValue(
                ModelsConfigurationDatasProperty);
            private set => SetValue(ModelsConfigurationDatasPropertyKey, value);
        }

        #endregion

        #region SelectedRefPoint

        public static readonly DependencyProperty SelectedRefPointProperty =
            DependencyProperty.Register(
                nameof(SelectedRefPoint),
                typeof(RefPointType),
                typeof(ExportConfigurationControl),
                new PropertyMetadata(SelectedRefPointPropertyChanged));

        public RefPointType SelectedRefPoint
        {
            get => (RefPointType) GetValue(SelectedRefPointProperty);
            set => SetValue(SelectedRefPointProperty, value);
        }

        #endregion

        #region RefPoints

        /// <summary>
        /// Holds the reference point types the user may choose from. It has no change callback
        /// because it is set only once.
        /// </summary>
        private static readonly DependencyPropertyKey RefPointCollectionPropertyKey =
            DependencyProperty.RegisterReadOnly(
                nameof(RefPointCollection),
                typeof(IReadOnlyObservableCollection<RefPointType>),
                typeof(ExportConfigurationControl),
                new PropertyMetadata(null));

        public static readonly DependencyProperty RefPointCollectionProperty =
            RefPointCollectionPropertyKey.DependencyProperty;

        public IReadOnlyObservableCollection<RefPointType> RefPointCollection
        {
            get => (IReadOnlyObservableCollection<RefPointType>) GetValue(RefPointCollectionProperty);
            private set => SetValue(RefPointCollectionPropertyKey, value);
        }

        #endregion

        #region RefPointCoordinates

        /// <summary>
        /// Display text built by _updateRefPointCoordinates whenever the selected configuration or
        /// reference point changes.
        /// </summary>
        private static readonly DependencyPropertyKey RefPointCoordinatesPropertyKey =
            DependencyProperty.RegisterReadOnly(
                nameof(RefPointCoordinates),
                typeof(string),
                typeof(ExportConfigurationControl),
                new PropertyMetadata(null));

        public static readonly DependencyProperty RefPointCoordinatesProperty =
            RefPointCoordinatesPropertyKey.DependencyProperty;

        public string RefPointCoordinates
        {
            get => (string) GetValue(RefPointCoordinatesProperty);
            private set => SetValue(RefPointCoordinatesPropertyKey, value);
        }

        #endregion

        #region DeleteAllElements

        /// <summary>
        /// Its change callback copies the flag into ExportContext.DeleteAllElements, so the context
        /// is updated only when the value actually changes.
        /// </summary>
        public static readonly DependencyProperty DeleteAllElementsProperty =
            DependencyProperty.Register(
                nameof(DeleteAllElements),
                typeof(bool),
                typeof(ExportConfigurationControl),
                new PropertyMetadata(DeleteAllElementsPropertyChanged));

        public bool DeleteAllElements
        {
            get => (bool) GetValue(DeleteAllElementsProperty);
            set => SetValue(DeleteAllElementsProperty, value);
        }

        #endregion

        /// <summary>
        /// The order matters: the list is copied from the context first, then the service updates
        /// those items, then the context receives the current selection. The last step is needed
        /// when the later selection equals the old one. In that case WPF raises no change callback,
        /// and this line is the only place that writes it into a newly assigned context.
        /// </summary>
        private void _initializeModelsConfigurationDatas()
        {
            // ModelsConfigurationDatas fill internal collection from the passed project data
            ModelsConfigurationDatas = new ObservableCollection<ModelsConfigurationDataVM>(ExportContext.ModelsConfigurationDatas);

            // Update colleciton from config file
            _modelsConfigurationService.UpdateData(ModelsConfigurationDatas);

            // Update ExportContext
            this._updateSelectedConfiguration_ExportContext();
        }

        private void _initializeRefPointCOllection()
        {
            // Filters RefPointType.RefPointTypes down to Internal and Project, in the order they
            // have in that source list.
            RefPointCollection = new ObservableCollection<RefPointType>(
                RefPointType.RefPointTypes.Where(p => p == RefPointType.Internal || p == RefPointType.Project));
        }

        /// <summary>
        /// The list must not be empty: if no item has IsSelected and the list has no items, First
        /// throws InvalidOperationException.
        /// </summary>
        private void _initilizeSelectedConfigurationData()
        {
            // If there is already one or more selected ConfigurationData in ModelsConfigurationDatas collection
            // set the first found item - else fall back to the first item in ModelsConfigurationDatas
            var modelsConfigurationData =
                ModelsConfigurationDatas.FirstOrDefault(i => i.IsSelected) ?? ModelsConfigurationDatas.First();
            // The assignment fires SelectedModelsConfigurationDataPropertyChanged only if the
            // value differs from the current one.
            SelectedModelsConfigurationData = modelsConfigurationData;
        }

        private void _updateSelectedConfiguration_ExportContext()
        {
            ExportContext.ModelsConfigurationDataSelected = SelectedModelsConfigurationData;
        }

        private void _updateSelectedRefPoint_ExportContext()
        {
            ExportContext.RefPointType = SelectedRefPoint;
        }

        private void _updateRefPointCoordinates()
        {
            string coordString;
            // Internal uses the configuration's own coordinates and margins. Any other value,
            // including a SelectedRefPoint that was never set, uses the project's reference point
            // position.
            if (SelectedRefPoint == RefPointType.Internal)
            {
                // The format "0.######" keeps up to six decimals and drops trailing zeros, so
                // 12.50 becomes "12.5" and 3.0 becomes "3". The margins use default number
                // formatting.
                coordString = $"N:{SelectedModelsConfigurationData.Northing:0.######} \u00b1{SelectedModelsConfigurationData.MarginToInternRefPointNorthing}"
                    + $" E:{SelectedModelsConfigurationData.Easting:0.######} \u00b1{SelectedModelsConfigurationData.MarginToInternRefPointEasting}"
                    + $" Z:{SelectedModelsConfigurationData.Elevation:0.######} \u00b1{SelectedModelsConfigurationData.MarginToInternRefPointElevation}";
            }
            else
            {
                if (ExportContext.ProjectInfo.RefPointPosition is not null)
                {
                    var refPointPosition = ExportContext.ProjectInfo.RefPointPosition;
                    // Maps Ordinate to N, Abscissa to E and Applicate to Z, converted to metres.
                    // The second line adds the two axis azimuths and the angle in degrees, and
                    // only the angle gets a degree sign.
                    coordString = $"N: {_formatValue(refPointPosition.Ordinate)}"
                        + $" E: {_formatValue(refPointPosition.Abscissa)}"
                        + $" Z: {_formatValue(refPointPosition.Applicate)}"
                        + $"{Environment.NewLine} U: {_formatValue(refPointPosition.XAxisAzimuth, UnitTypeId.Degrees)}"
                        + $" V: {_formatValue(refPointPosition.YAxisAzimuth, UnitTypeId.Degrees)}"
                        + $" α: {_formatValue(refPointPosition.Angle, UnitTypeId.Degrees)}\u00b0";
                }
                else
                {
                    // Shown when the project has no reference point position.
                    coordString = $"Not defined";
                }
            }

            RefPointCoordinates = coordString;
        }

        private void _updateDeleteAllElements_ExportContext()
        {
            ExportContext.DeleteAllElements = DeleteAllElements;
        }

        #region DependencyObject event handlers

        /// <summary>
        /// Static WPF callback, so the instance is recovered from d. A null context returns early
        /// and leaves the existing list and selection as they are.
        /// </summary>
        private static void ExportContextPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (ExportConfigurationControl) d;

            if (e.NewValue is null)
            {
                return;
            }

            if (control._modelsConfigurationService is null)
            {
                // The service is resolved only once, on the first non-null context. Later
                // assignments reuse it.
                control._modelsConfigurationService = App.ServiceProvider.GetService<IModelsConfigurationService>();
                control._initializeModelsConfigurationDatas();
            }

            // A later assignment of a context rebuilds the list from the new context, so the
            // list never shows configurations of an earlier context.
            else
            {
                control._initializeModelsConfigurationDatas();
            }

            // Runs on every non-null assignment and goes after the list is built, because it selects from
            // ModelsConfigurationDatas.
            control._initilizeSelectedConfigurationData();
        }

        /// <summary>
        /// The context is updated before the text is rebuilt. The text reads the new selection
        /// directly, so the two steps do not depend on each other.
        /// </summary>
        private static void SelectedModelsConfigurationDataPropertyChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var control = (ExportConfigurationControl) d;
            control._updateSelectedConfiguration_ExportContext();
            control._updateRefPointCoordinates();
        }

        private static void ModelsConfigurationDatasPropertyChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Writes the new reference point type into the context, then rebuilds the text so the
        /// display switches between configuration and project coordinates.
        /// </summary>
        private static void SelectedRefPointPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (ExportConfigurationControl) d;
            control._updateSelectedRefPoint_ExportContext();
            control._updateRefPointCoordinates();
        }

        private static void DeleteAllElementsPropertyChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var control = (ExportConfigurationControl) d;
            control._updateDeleteAllElements_ExportContext();
        }

        #endregion

        /// <summary>
        /// Converts from Revit internal units (feet for length, radians for angles) to the
        /// requested unit, defaulting to metres. For example, 10 ft gives 3.048 and becomes
        /// "3.048", and π/2 radians with UnitTypeId.Degrees becomes "90".
        /// </summary>
        private string _formatValue(double value, ForgeTypeId unitTypeId = null)
        {
            var convertedValue = UnitUtils.ConvertFromInternalUnits(value, unitTypeId ?? UnitTypeId.Meters);
            return $"{convertedValue:0.######}";
        }
    }
}
