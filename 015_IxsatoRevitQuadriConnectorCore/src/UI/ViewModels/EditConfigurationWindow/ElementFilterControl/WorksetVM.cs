using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Ixsato.Revit.QuadriConnector.Core.DB;
using Ixsato.Revit.QuadriConnector.Core.UI.ObjectModel;
using Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.EditConfigurationWindow.CuttingModelControl;
using Autodesk.Revit.DB;
using Binding = System.Windows.Data.Binding;


namespace Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.EditConfigurationWindow.ElementFilterControl;

/// <summary>
/// Tree node for one user workset of a document; its tick and level of detail are stored in the
/// last selected configuration.
/// </summary>
public class  WorksetVM
: TreeCheckItem
, ICompareHeader
, ICompareElementId
{
    private readonly Workset _Workset;
    private readonly RevitDocumentInformation _documentInformation;
    private DocumentVM _parentDocumentVM;


    public WorksetVM(RevitDocumentInformation documentInformation, WorksetId worksetId)
    {
        //This way we keep a link from the workset to the document (required when filtering a view to filter per document)
        _documentInformation = documentInformation;
        // The workset is looked up once here, so the node keeps describing that workset for its
        // whole life.
        _Workset = documentInformation.Document.GetWorksetTable().GetWorkset(worksetId);

        // Runs before the tick is restored, so at this point IsChecked and LodValue still hold
        // their defaults when written to the configuration.
        _updateConfiguration();
        _initializeIsChecked();
        _initAscendant();
        // Handlers are attached only after the tick is restored, so the restore itself does not
        // write back to the settings.
        AfterCheckedChanged += _worksetVM_AfterCheckedChanged;
        ParentChanged += _worksetVM_ParentChanged;
        PropertyChanged += _worksetVM_PropertyChanged;
    }

    public Workset Workset
    {
        get { return _Workset; }
    }

    public RevitDocumentInformation DocumentInformation
    {
        get { return _documentInformation; }
    }

    public DocumentVM ParentDocumentVM
    {
        get { return _parentDocumentVM; }
        private set
        {
            if(value == _parentDocumentVM) return;
            _parentDocumentVM = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Names are lower-cased so that sorting by header ignores case.
    /// </summary>
    string ICompareHeader.Header => Workset.Name.ToLower();
    long ICompareElementId.Id => Workset.Id.IntegerValue;

    private double _lodValue;

    public double LodValue
    {
        get { return _lodValue; }
        set
        {
            // No change notification is raised here, so a bound view does not see updates made in
            // code.
            if(value.Equals(_lodValue)) return;
            _lodValue = value;
        }
    }

    private void _initAscendant()
    {
        ParentDocumentVM = Ascendant as DocumentVM;
        _worksetVM_AscendantChanged(null, null);
    }

    private void _initializeLodValue()
    {
        var settings = Ixsato.Revit.QuadriConnector.Core.Properties.Settings.Default;
        // First throws when no configuration matches LastSelectedConfiguration, and again below
        // when the workset has no stored entry.
        var cmlt = settings.ConfigurationCollection.First(item => item.ConfigurationName == settings.LastSelectedConfiguration).CompleteModelLodType;

        LodValue = cmlt == null
                       ? DBExtensionFunctions.RevitDefaultLodValue
                       : cmlt.Workset.First(item => item.WorksetKey == Workset.UniqueId).Lod;
    }

    private void _initializeIsChecked()
    {
        // The stored tick is read only while the parent document is ticked; otherwise the workset
        // starts unticked.
        var item = ParentDocumentVM?.AscendantChecked == true 
                      ? Ixsato.Revit.QuadriConnector.Core.Properties.Settings.Default.ConfigurationCollection
                                       .First(config => config.ConfigurationName == Ixsato.Revit.QuadriConnector.Core.Properties.Settings.Default.LastSelectedConfiguration)
                                       .CompleteModelFilters
                                       .First(item => item.DocumentKey == DocumentInformation.DocumentKey)
                                       .WorksetFilter
                                       .FirstOrDefault(workset => workset.WorksetKey == _Workset.UniqueId)
                      : null;

        IsChecked = item?.IsChecked ?? false;
    }

    private void _updateConfiguration()
    {
        var settings = Ixsato.Revit.QuadriConnector.Core.Properties.Settings.Default;
        var configs = settings.ConfigurationCollection.First(item => item.ConfigurationName == settings.LastSelectedConfiguration);
        var filter = configs.CompleteModelFilters.First(item => item.DocumentKey == DocumentInformation.DocumentKey);
        // Creates the level-of-detail section with default geometry settings the first time it is
        // needed, so every workset has somewhere to store its value.
        var cm = configs.CompleteModelLodType ??
                 (configs.CompleteModelLodType = new SerializableCompleteModelLodType { GeometryType = Enums.ElementGeometryType.PREFERED_GEOMETRY_VALUE, SolidCategory = Enums.SolidCategory.SOLID, IsImportedInPlace = false });
        var workset = cm.Workset.FirstOrDefault(item => item.WorksetKey == _Workset.UniqueId) ?? cm.Workset.Add(DocumentInformation.DocumentKey.Uid, Workset.UniqueId.ToString());

        // A visible workset named exactly "Dump" unticks every workset of its document and the
        // document itself.
        if(0 ==Workset.Name.CompareTo("Dump") && IsVisible)
        {
            // ReSharper disable once ForCanBeConvertedToForeach
            for(var index = 0; index < filter.WorksetFilter.Count; index++)
            {
                var workset1 = filter.WorksetFilter[index];
                workset1.IsChecked = false;
            }

            filter.IsChecked = false;
        }
        else
        {
            // Workset ticks are only kept while their document is ticked; an unticked document
            // drops this workset's entry.
            filter = filter.IsChecked ? filter : null;
            if(filter != null && IsChecked)
            {
                filter!.WorksetFilter.Add(true, _Workset.UniqueId);
            }
            else
            {
                var workset1 = filter?.WorksetFilter.FirstOrDefault(item => item.WorksetKey == _Workset.UniqueId);
                if(workset1 != null)
                    filter.WorksetFilter.Remove(workset1);
            }
        }

        // Writes the level of detail into the configuration that is active right now.
        workset.Lod = LodValue; //Actualizar el valor del lod de la configuración activa
        settings.Save();
    }

    private void _worksetVM_AscendantChanged(object sender, System.EventArgs e)
    {
        // Visibility follows the parent's AscendantChecked, so the node is hidden while any level
        // above it is unticked.
        var binding = new Binding("AscendantChecked")
        {
            Source = Ascendant,
            Mode = BindingMode.OneWay,
            Converter = Ixsato.Revit.QuadriConnector.Core.UI.Converter.BooleanAndConverter.Instance
        };

        BindingOperations.SetBinding(this, IsVisibleProperty, binding);
    }

    private void _worksetVM_ParentChanged(object sender, PropertyChangedEventArgs<TreeCheckItem> e)
    {
        ParentDocumentVM = e?.NewValue as DocumentVM;
    }

    private void _worksetVM_AfterCheckedChanged(object sender, CheckItem.AfterCheckEventArgs e)
    {
        _updateConfiguration();
    }

    private void _worksetVM_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // Pushes visibility down to the children, and a hidden workset loses its local tick so it
        // falls back to its default.
        if(e.PropertyName == IsVisiblePropertyName)
        {
            // ReSharper disable once ForCanBeConvertedToForeach
            for(var index = 0; index < Items.Count; index++)
            {
                var treeCheckItem = Items[index];
                treeCheckItem.IsVisible = IsVisible;
            }

            if(!IsVisible)
            {
                ClearValue(IsCheckedProperty);
            }
        }
    }
}
