/*
 * Lets the user pick a reference point, group-by-task and level-of-detail options, and writes each
 * choice into the attached ImportContext through dependency property change callbacks. Each
 * callback calls small helpers, and each helper checks that a context is present and the value is
 * acceptable before writing, so unset or unaccepted values leave the context as it was. The
 * reference point list is built once in the constructor from the RefPointType enum. Selecting a
 * point also resets the coordinates text and switches IsExpertMode, which is true only for Custom.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Ixsato.Core.Collections.Generic;
using Ixsato.Revit.QuadriConnector.Core.DB;
using Ixsato.Revit.QuadriConnector.Core.Enums;
using Ixsato.Revit.QuadriConnector.Core.Services;
using Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.ImportWindow;

namespace Ixsato.Revit.QuadriConnector.Core.UI.Controls.ImportWindow
{
    /// <summary>
    /// Import configuration control
    /// </summary>
    /// <inheritdoc cref="UserControl"/>
    public partial class ImportConfigurationControl : UserControl
    {
        /// <summary>
        /// Registered without a default value, so the context starts null and every helper writes
        /// nothing until one is assigned; its callback then replays all three settings into the new
        /// context.
        /// </summary>
        private static readonly DependencyProperty ImportContextProperty = DependencyProperty.Register(
            nameof(ImportContext),
            typeof(ImportContext),
            typeof(ImportConfigurationControl),
            new PropertyMetadata(ImportContextPropertyChanged));

        /// <summary>
        /// Read-only registration: only this class can set the value, through the key that the
        /// private setter of RefPointTypeCollection uses.
        /// </summary>
        private static readonly DependencyPropertyKey RefPointCollectionPropertyKey = DependencyProperty.RegisterReadOnly(
            nameof(RefPointTypeCollection),
            typeof(IReadOnlyObservableCollection<RefPointType>),
            typeof(ImportConfigurationControl),
            new PropertyMetadata());

        /// <summary>
        /// Identifies the <see cref="RefPointCollectionProperty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty RefPointCollectionProperty = RefPointCollectionPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the <see cref="SelectedRefPointProperty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectedRefPointProperty = DependencyProperty.Register(
            nameof(SelectedRefPoint),
            typeof(RefPointType),
            typeof(ImportConfigurationControl),
            new PropertyMetadata(SelectedRefPointPropertyChanged));

        /// <summary>
        /// Read-only like the list above; the value is set only by _updateRefPointCoordinates.
        /// </summary>
        private static readonly DependencyPropertyKey RefPointCoordinatesPropertyKey = DependencyProperty.RegisterReadOnly(
            nameof(RefPointCoordinates),
            typeof(string),
            typeof(ImportConfigurationControl),
            new PropertyMetadata());

        /// <summary>
        /// Identifies the <see cref="RefPointCoordinatesProperty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty RefPointCoordinatesProperty = RefPointCoordinatesPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the <see cref="GroupByTaskProperty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty GroupByTaskProperty = DependencyProperty.Register(
            nameof(GroupByTask),
            typeof(bool?),
            typeof(ImportConfigurationControl),
            new PropertyMetadata(GroupByTaskPropertyChanged));

        /// <summary>
        /// Identifies the <see cref="LodValueProperty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty LodValueProperty = DependencyProperty.Register(
            nameof(LodValue),
            typeof(double),
            typeof(ImportConfigurationControl),
            new PropertyMetadata(LodValuePropertyChanged));

        /// <summary>
        /// Identifies the <see cref="IsExpertModeProperty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsExpertModeProperty = DependencyProperty.Register(
            nameof(IsExpertMode),
            typeof(bool),
            typeof(ImportConfigurationControl),
            new PropertyMetadata());

        private ImportConfigurationControl control;

        /// <summary>
        /// Import configuration control
        /// </summary>
        public ImportConfigurationControl()
        {
            InitializeComponent();

            // Runs after InitializeComponent and fills the list once; nothing in this class
            // rebuilds it afterwards.
            _initializeRefPointTypeCollection();
        }

        /// <summary>
        /// Import context
        /// </summary>
        public ImportContext ImportContext
        {
            get => (ImportContext)GetValue(ImportContextProperty);
            set => SetValue(ImportContextProperty, value);
        }

        /// <summary>
        /// RefPoint collection
        /// </summary>
        public IReadOnlyObservableCollection<RefPointType> RefPointTypeCollection
        {
            get => (IReadOnlyObservableCollection<RefPointType>)GetValue(RefPointCollectionProperty);
            private set => SetValue(RefPointCollectionPropertyKey, value);
        }

        /// <summary>
        /// Selected refpoint
        /// </summary>
        public RefPointType SelectedRefPoint
        {
            get => (RefPointType)GetValue(SelectedRefPointProperty);
            set => SetValue(SelectedRefPointProperty, value);
        }

        /// <summary>
        /// Coordinates of the refpoint
        /// </summary>
        public string RefPointCoordinates
        {
            get => (string)GetValue(RefPointCoordinatesProperty);
            private set => SetValue(RefPointCoordinatesPropertyKey, value);
        }

        /// <summary>
        /// GroupByTask
        /// </summary>
        public bool? GroupByTask
        {
            // Defaults to null, which counts as no choice: neither the checkbox helper nor the
            // context helper writes a null value.
            get => (bool?)GetValue(GroupByTaskProperty);
            set => SetValue(GroupByTaskProperty, value);
        }

        /// <summary>
        /// Lodvalue
        /// </summary>
        public double LodValue
        {
            // Starts at 0.0, the default for double, which is not an accepted level, so the
            // context's LodLevel is not written until a valid level is set.
            get => (double)GetValue(LodValueProperty);
            set => SetValue(LodValueProperty, value);
        }

        /// <summary>
        /// IsExpertMode
        /// </summary>
        public bool IsExpertMode
        {
            get => (bool)GetValue(IsExpertModeProperty);
            set => SetValue(IsExpertModeProperty, value);
        }

        /// <summary>
        /// Builds the list of selectable reference points from the enum, leaving out None so it
        /// cannot be chosen from the list.
        /// </summary>
        private void _initializeRefPointTypeCollection()
        {
            var collection = new ObservableCollection<RefPointType>();

            // Enum.GetValues returns the members sorted by their underlying values, so the list
            // follows that order with None filtered out.
            var refpoints = Enum.GetValues(typeof(RefPointType)).Cast<RefPointType>().Where(p => p != RefPointType.None);

            foreach (var refpoint in refpoints)
            {
                collection.Add(refpoint);
            }

            // Assigned through the private setter only after filling, so bindings receive the
            // complete list in one change.
            RefPointTypeCollection = collection;
        }

        private void _updateGroupByTask()
        {
            // A null GroupByTask leaves the checkbox in whatever state it already has; otherwise
            // the checkbox mirrors the value.
            if (GroupByTask != null)
            {
                chkbx_GroupTask.IsChecked = GroupByTask;
            }
        }

        private void _updateSelectedRefPoint_ImportContext()
        {
            // None is treated as no selection and is never written, so the context keeps its
            // earlier reference point.
            if (ImportContext != null && SelectedRefPoint != RefPointType.None)
            {
                ImportContext.SelectedRefPointType = SelectedRefPoint;
            }
        }

        private void _updateRefPointCoordinates()
        {
            // The coordinates text is fixed at "0,0,0" whichever reference point is selected.
            RefPointCoordinates = "0,0,0";
        }

        private void _updateGroupByTask_ImportContext()
        {
            // Comparing with true and false rules out null, so the cast to bool on the next line
            // cannot throw.
            if (ImportContext != null && (GroupByTask == true || GroupByTask == false))
            {
                ImportContext.IsGroupByTask = (bool)GroupByTask;
            }
        }

        private void _updateLodLevel_ImportContext()
        {
            // Only the exact levels 200, 300, 350 and 400 are accepted; for example 350.0 becomes
            // LodLevel 350, while 250 or the 0.0 default is ignored and the context keeps its
            // previous level.
            if (ImportContext != null && (LodValue == 200 || LodValue == 300 || LodValue == 350 || LodValue == 400))
            {
                ImportContext.LodLevel = (int)LodValue  ; 
            }
           
        }

        /// <summary>
        /// When a new context is attached, the current control values are pushed into it, so values
        /// set before the context still take effect. If the context is cleared to null, the helpers
        /// write nothing.
        /// </summary>
        private static void ImportContextPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ImportConfigurationControl control)
            {
                // The three writes are independent, each guarded by its own check, so their order
                // does not change the result.
                control._updateSelectedRefPoint_ImportContext();
                control._updateGroupByTask_ImportContext();
                control._updateLodLevel_ImportContext();
            }
        }

        /// <summary>
        /// WPF calls this only when the value actually changes, so reselecting the same point does
        /// not repeat these steps.
        /// </summary>
        private static void SelectedRefPointPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ImportConfigurationControl control)
            {
                control._updateSelectedRefPoint_ImportContext();
                control._updateRefPointCoordinates();
                // True only for Custom and false for every other reference point, including None.
                control.IsExpertMode = control.SelectedRefPoint == RefPointType.Custom;
            }
        }

        private static void GroupByTaskPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ImportConfigurationControl control)
            {
                control._updateGroupByTask_ImportContext();
            }
        }

        private static void LodValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ImportConfigurationControl control)
            {
                control._updateLodLevel_ImportContext();
            }
        }
    }
}
