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
        _header = _Workset.Name;

        // Reads the stored level of detail, then the stored tick.
        _initializeLodValue();
        _initializeIsChecked();
        _initAscendant();
        // Handlers are attached only after the tick is restored, so the restore itself does not
        // write back to the settings.
        AfterCheckedChanged += _worksetVM_AfterCheckedChanged;
        ParentChanged += _worksetVM_ParentChanged;
        PropertyChanged += _worksetVM_PropertyChanged;
    }

    /// <summary>
    /// The reading of the workset's level of detail, which is done when the node is made.
    /// </summary>
    public System.Threading.Tasks.Task LodTask { get; } = System.Threading.Tasks.Task.CompletedTask;

    public DocumentLodType DocumentLodType { get; set; }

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
            OnPropertyChanged(nameof(LodValue));
        }
    }

    private void _initAscendant()
    {
        ParentDocumentVM = GetParentItems().OfType<DocumentVM>().FirstOrDefault();
        _worksetVM_AscendantChanged(null, null);
    }

    /// <summary>
    /// The level of detail the document's model configuration holds for the workset, else the configuration's default.
    /// </summary>
    private void _initializeLodValue()
    {
        LodValue = _getStoredWorkset()?.LodValue ?? ConfigurationManager.CurrentConfiguration.DefaultLodValue;
    }

    /// <summary>
    /// A workset is checked when the document's model configuration exports it.
    /// </summary>
    private void _initializeIsChecked()
    {
        IsChecked = _getStoredWorkset() is not null;
    }

    private SerializableWorksetLod _getStoredWorkset() =>
        DocumentInformation.ModelConfiguration?.Worksets.FirstOrDefault(workset => workset.Id == _Workset.Id.IntegerValue);

    /// <summary>
    /// The exported worksets of the document are those its model configuration holds, each with its level of detail
    /// (the export reads them there); a visible "Dump" workset empties them.
    /// </summary>
    private void _updateConfiguration()
    {
        var worksets = ConfigurationManager.CurrentConfiguration.GetOrAddModelConfiguration(DocumentInformation.DocumentGuid).Worksets;
        var workset = worksets.FirstOrDefault(item => item.Id == _Workset.Id.IntegerValue);

        if(0 ==Workset.Name.CompareTo("Dump") && Visibility == Visibility.Visible)
        {
            worksets.Clear();
        }
        else if(IsChecked == true)
        {
            if(workset is null)
                worksets.Add(workset = new SerializableWorksetLod { Id = _Workset.Id.IntegerValue });
            workset.LodValue = LodValue;
        }
        else if(workset is not null)
        {
            worksets.Remove(workset);
        }
    }

    private void _worksetVM_AscendantChanged(object sender, System.EventArgs e)
    {
        ParentDocumentVM = GetParentItems().OfType<DocumentVM>().FirstOrDefault();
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
        if(e.PropertyName == nameof(LodValue))
        {
            _updateConfiguration();
        }
        else if(e.PropertyName == nameof(Visibility))
        {
            for(var index = 0; index < Items.Count; index++)
            {
                var treeCheckItem = Items[index];
                treeCheckItem.Visibility = Visibility;
            }

            if(Visibility != Visibility.Visible)
            {
                IsChecked = false;
            }
        }
    }
}
