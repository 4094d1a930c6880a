/*
 * Represents one document in the workset tree, with one WorksetVM child per workset sorted by name
 * and three LOD modes. The starting LOD is read from the document by the configured field name,
 * with the configuration's default as fallback. A LodValue change arms a one-second one-shot
 * timer. When the timer fires, it waits until every workset's LOD task has completed, re-arming
 * each second. It then pushes this node's check state, LOD and mode to every workset.
 */
using System.ComponentModel;
using System.Linq;
using System.Threading;
using Ixsato.Core.Collections.Generic;
using Ixsato.Revit.QuadriConnector.Core.DB;
using Ixsato.Revit.QuadriConnector.Core.UI.ObjectModel;
using Ixsato.Revit.QuadriConnector.Core.UI.ViewModels;
using Ixsato.Revit.QuadriConnector.Resources;
using Ixsato.Revit.QuadriConnector.Resources.Command.UI.Views.ConfigurationWindow;
using Autodesk.Revit.DB;

using AsyncResult = Ixsato.Revit.QuadriConnector.Resources.Command.UI.Views.ConfigurationWindow.AsyncResult;

namespace Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.EditConfigurationWindow.ElementFilterControl
{
  public partial class DocumentWorksetVM : DocumentVM
  {
    #region Fields (1) 

    /// <summary>
    /// One-shot timer for pushing state to the worksets; it is also re-armed while their LOD tasks
    /// are still running.
    /// </summary>
    private readonly Timer _updateChildLodTimer;

    #endregion Fields 

    /// <summary>
    /// The timer is created before _initialize, and PropertyChanged is hooked after it, so building
    /// the node does not arm the timer.
    /// </summary>
    public DocumentWorksetVM(RevitDocumentInformation documentInformation)
      : base(documentInformation)
    {
      _updateChildLodTimer = new Timer(_ => _updateChildsLod(), null, Timeout.Infinite, Timeout.Infinite);
      // The document passes its check state to its worksets itself (_updateChildsLod), so each workset starts as
      // the configuration holds it.
      AddRangesByPassChildType(typeof(WorksetVM));
      _initialize();
      PropertyChanged += DocumentCategoryVM_PropertyChanged;
    }

    #region Methods (10) 

    // Protected Methods (2) 

    protected override IChildItemObservableCollection<TreeCheckItem, TreeCheckItem> InitItemCollection()
    {
      // The cast throws InvalidCastException if the base returns another collection type.
      var collection = (TreeCheckItemObservableCollection<TreeCheckItem, TreeCheckItem>)
        base.InitItemCollection();
      collection.SetAllowEqualsItem(false);
      return collection;
    }

    protected override void _initialize()
    {
      // initialize...
      _initializeWorksets();
      _initializeDocumentLodTypes();
      _initializeLevelOfDetail();
    }

    private void _initializeWorksets()
    {
      IsExpanded = false;
      foreach (var ws in _documentInformation.Worksets.OrderBy(w => w.Name))
        _items.Add(new WorksetVM(_documentInformation,
          ws.Id));
    }

    private void _initializeDocumentLodTypes()
    {
      var occ = new ObservableRangeCollection<DocumentLodTypeVM>();

      occ.Add(new DocumentLodTypeVM(DocumentLodType.LodDefinedInAllCategories));
      // There is no override-in-categories mode here, so a configuration that stores it falls back
      // to the first entry when DocumentLodTypes is assigned.
      occ.Add(new DocumentLodTypeVM(DocumentLodType.ValueSelected));
      occ.Add(new DocumentLodTypeVM(DocumentLodType.Text));
      var readOnlyOcc = new ReadOnlyObservableCollection<DocumentLodTypeVM>(occ);
      DocumentLodTypes = readOnlyOcc;
    }

    private void _initializeLevelOfDetail()
    {
      var fieldName = ConfigurationManager.CurrentConfiguration.FieldName;
      int value;
      var result = _documentInformation.GetWorksetLodValueSafe(fieldName,
        out value);
      // Any result other than AsyncResult.OK, including a missing field, falls back to
      // DefaultLodValue.
      LodValue = result == AsyncResult.OK ? value :
        ConfigurationManager.CurrentConfiguration.DefaultLodValue;
    }

    protected void _updateChildsLod()
    {
      // Polls: while any WorksetVM's LodTask is still running, the timer is re-armed for one
      // second and nothing is pushed yet.
      if (Items.OfType<WorksetVM>().Any(r =>
        !r.LodTask.IsCompleted))
      {
        _updateChildLodTimer.Change(1000, Timeout.Infinite);
        return;
      }

      foreach (var item in Items.ToList().OfType<WorksetVM>())
      {
        // A null state keeps each workset's own check state.
        switch (IsChecked)
        {
          case true:
            item.IsChecked = true;
            break;
          case false:
            item.IsChecked = false;
            break;
          case null:
            break;
        }

        // With the LOD defined inside the categories, each workset keeps its own.
        if (SelectedDocumentLodTypeEnum != DocumentLodType.LodDefinedInAllCategories)
          item.LodValue = LodValue;
        // The mode is pushed in every mode, even when the LOD value is not.
        item.DocumentLodType = SelectedDocumentLodTypeEnum;
      }
    }

    private void _updateConfiguration_LevelOfDetailType()
    {
      var configuration = ConfigurationManager.CurrentConfiguration;
      configuration.DocumentLodType = SelectedDocumentLodTypeEnum;
    }

    private void _updateConfigurationLevelOfDetail()
    {
      var configuration = ConfigurationManager.CurrentConfiguration;
      configuration.DefaultLodValue = LodValue;
    }

    /// <summary>
    /// LodValue changes only arm the timer. The DefaultLodValue write used by the category variant
    /// is not made here.
    /// </summary>
    private void DocumentCategoryVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == "LodValue")
        _updateChildLodTimer.Change(1000, Timeout.Infinite);
      // A notification named SelectedDocumentLodTypeEnum copies the mode into the configuration.
      if (e.PropertyName == "SelectedDocumentLodTypeEnum")
        _updateConfiguration_LevelOfDetailType();
    }

    #endregion Methods 
  }
}
