/*
 * Binds the element-filter page of the configuration editor to an EditConfigurationContext. Its
 * flag and part-mode properties pass reads and writes straight through to the context. The filter
 * flags, expert mode and part mode also raise this control's own PropertyChanged after writing.
 * Assigning a context builds fresh category and workset view models from it and publishes them
 * through two read-only dependency properties for the view to bind to; a null context clears both.
 */
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using Ixsato.Revit.QuadriConnector.Core.DB;
using Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.EditConfigurationWindow;
using Autodesk.Revit.DB;
using DocumentsCategoryVM = Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.EditConfigurationWindow.ElementFilterControl.DocumentsCategoryVM;
using DocumentsWorksetVM = Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.EditConfigurationWindow.ElementFilterControl.DocumentsWorksetVM;

namespace Ixsato.Revit.QuadriConnector.Core.UI.Controls.EditConfigurationWindow
{
    /// <summary>
    /// Interaction logic for ElementFilterControl.xaml
    /// </summary>
   
    
    public partial class ElementFilterControl : UserControl, INotifyPropertyChanged
    {
        #region Attributes

        /// <summary>
        /// Assigning a new context builds the filter view models of its documents.
        /// </summary>
        static readonly DependencyProperty EditConfigurationContextProperty = DependencyProperty.Register("EditConfigurationContext", typeof(EditConfigurationContext), typeof(ElementFilterControl), new PropertyMetadata(default(EditConfigurationContext), EditConfigurationContextPropertyChanged));

        /// <summary>
        /// Backing delegate for the explicit PropertyChanged accessors; it stays null until someone
        /// subscribes.
        /// </summary>
        private PropertyChangedEventHandler propertyChangedHandler;

        ElementFilterControl  control;
   

        #endregion

        #region Constructors
        public ElementFilterControl()
        {
            InitializeComponent();
        }


        #endregion

        #region Properties
        public EditConfigurationContext EditConfigurationContext
        {
            get => (EditConfigurationContext)this.GetValue(EditConfigurationContextProperty);
            set => this.SetValue(EditConfigurationContextProperty, value);
        }

        /// <summary>
        /// Only this class holds the key and can write the category tree; bindings read it through
        /// the public DependencyProperty below.
        /// </summary>
        private static readonly DependencyPropertyKey       ElementFilterByCategoryPropertyKey =
            DependencyProperty.RegisterReadOnly("ElementFilterByCategory", typeof(DocumentsCategoryVM), typeof(ElementFilterControl), new PropertyMetadata(default(DocumentsCategoryVM)));

        public static readonly DependencyProperty ElementFilterByCategoryProperty = ElementFilterByCategoryPropertyKey.DependencyProperty;


        /// <summary>
        /// Read-only to callers; set when the context is assigned.
        /// </summary>
        public DocumentsCategoryVM ElementFilterByCategory
        {
            get => (DocumentsCategoryVM) this.GetValue(ElementFilterByCategoryProperty);
            private set => this.SetValue(ElementFilterByCategoryPropertyKey, value);
        }


        /// <summary>
        /// Same read-only pattern as the category tree, for the workset tree.
        /// </summary>
        private static readonly DependencyPropertyKey ElementFilterByWorksetPropertyKey =
            DependencyProperty.RegisterReadOnly("ElementFilterByWorkset", typeof(DocumentsWorksetVM), typeof(ElementFilterControl),
                                                new PropertyMetadata(default(DocumentsWorksetVM)));

        public static readonly DependencyProperty ElementFilterByWorksetProperty = ElementFilterByWorksetPropertyKey.DependencyProperty;


        public DocumentsWorksetVM ElementFilterByWorkset
        {
            get => (DocumentsWorksetVM) this.GetValue(ElementFilterByWorksetProperty);
            private set => this.SetValue(ElementFilterByWorksetPropertyKey, value);
        }

        /// <summary>
        /// Forwards to the context, then raises PropertyChanged under this property's name. The
        /// setter needs a context to be assigned.
        /// </summary>
        public bool IsElementFilterWithCategory
        {
            get => (bool) this.EditConfigurationContext?.IsElementFilterWithCategory;
            set
            {
                this.EditConfigurationContext.IsElementFilterWithCategory = value; 
                this.OnPropertyChanged(nameof(IsElementFilterWithCategory));
            }
        }

        /// <summary>
        /// Same pass-through and notification as the category flag, for filtering by workset.
        /// </summary>
        public bool IsElementFilterWithWorkset
        {
            get => (bool) this.EditConfigurationContext?.IsElementFilterWithWorkset;
            set
            {
                this.EditConfigurationContext.IsElementFilterWithWorkset = value; 
                this.OnPropertyChanged(nameof(IsElementFilterWithWorkset));
            }
        }
        

        /// <summary>
        /// Same pass-through and notification, for the context's expert-mode flag.
        /// </summary>
        public bool IsExpertMode
        {
            get => (bool) this.EditConfigurationContext?.IsExpertMode;
            set
            {
                this.EditConfigurationContext.IsExpertMode = value; 
                this.OnPropertyChanged(nameof(IsExpertMode));
            }
        }


        /// <summary>
        /// The setter raises a change only for ExportPartMode, not for IsPartBoth, even though
        /// IsPartBoth reads the same stored value.
        /// </summary>
        public ExportPartMode ExportPartMode
        {
            // A missing context yields the default mode.
            get => this.EditConfigurationContext?.ExportPartMode ?? ExportPartMode.Original;
            set
            {
                this.EditConfigurationContext.ExportPartMode = value;
                this.OnPropertyChanged(nameof(ExportPartMode));
            }
        }

        /// <summary>
        /// Straight pass-through to the context; this control raises no PropertyChanged for it.
        /// </summary>
        public bool IsPartOriginal
        {
            get => (bool) this.EditConfigurationContext?.IsPartOriginal;

            set => this.EditConfigurationContext.IsPartOriginal = value;
        }

        /// <summary>
        /// Same pass-through as IsPartOriginal, for the element part flag.
        /// </summary>
        public bool IsPartElement
        {
            get => (bool) this.EditConfigurationContext?.IsPartElement;

            set => this.EditConfigurationContext.IsPartElement = value;
        }
  
        /// <summary>
        /// Reads and writes the context's Both part mode.
        /// </summary>
        public bool IsPartBoth
        {
            // With no context, comparing null with Both gives false, so the getter returns false
            // instead of throwing.
            get => this.EditConfigurationContext?.ExportPartMode == ExportPartMode.Both;

            // Only true is acted on; setting false leaves the mode unchanged, so leaving Both
            // means setting another mode. Example: from Original, true sets Both and the getter
            // reads true; a later false keeps Both.
            set { if (value) this.EditConfigurationContext.ExportPartMode = ExportPartMode.Both; }
        }
        
        #endregion

        #region Events


        private static void EditConfigurationContextPropertyChanged( DependencyObject d, DependencyPropertyChangedEventArgs e )
        {
            // The filter trees of the documents of the new context.
            var control = (ElementFilterControl)d;
            // Reads the new value from the event arguments. Each assignment creates new view
            // models, replacing those built for the previous context.
            var context = (EditConfigurationContext)e.NewValue;
            control.ElementFilterByCategory = context is null ? null : new DocumentsCategoryVM(context);
            control.ElementFilterByWorkset = context is null ? null : new DocumentsWorksetVM(context);
        }

        #endregion

        #region Methods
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
        #endregion
    }
}
