/*
 * Represents one document in the category tree, with one CategoryTypeVM child for model categories
 * and one for annotation categories. It offers four level-of-detail modes and starts from the
 * configuration's default LOD. When LodValue changes, the new value goes straight into the
 * configuration's DefaultLodValue. The change also arms a one-shot one-second timer, which later
 * copies the value to the top-level categories unless the mode keeps each category's own LOD.
 */
using System.ComponentModel;
using System.Linq;
using System.Threading;
using Ixsato.Core.Collections.Generic;
using Ixsato.Revit.QuadriConnector.Core.DB;
using Ixsato.Revit.QuadriConnector.Core.UI.ViewModels;
using Ixsato.Revit.QuadriConnector.Resources;
using Ixsato.Revit.QuadriConnector.Resources.Command.UI.Views.ConfigurationWindow;
using Autodesk.Revit.DB;

namespace Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.EditConfigurationWindow.ElementFilterControl
{
  public partial class DocumentCategoryVM : DocumentVM
  {
    #region Fields (1) 

    /// <summary>
    /// One-shot timer that delays copying LodValue to the categories; re-arming it restarts the
    /// delay.
    /// </summary>
    private readonly Timer _updateChildLodTimer;

    #endregion Fields 

    public DocumentCategoryVM(RevitDocumentInformation documentInformation)
      : base(documentInformation)
    {
      // Created disarmed, with Infinite due time and period. The PropertyChanged handler is
      // attached only after _initialize, so the initial LodValue assignment does not arm it.
      _updateChildLodTimer = new Timer(_ => _updateChildsLod(), null, Timeout.Infinite, Timeout.Infinite);
      _initialize();
      PropertyChanged += DocumentCategoryVM_PropertyChanged;
    }

    #region Methods (7) 

    // Protected Methods (1) 

    protected override void _initialize()
    {
      _initializeCategories();
      _initializeDocumentLodTypes();
      _initializeLevelOfDetail();
    }

    // Private Methods (6) 

    private void _initializeCategories()
    {
      IsExpanded = false;
      // Model categories come first, then annotation categories.
      _items.Add(new CategoryTypeVM(_documentInformation, CategoryType.Model));
      _items.Add(new CategoryTypeVM(_documentInformation, CategoryType.Annotation));
    }

    private void _initializeDocumentLodTypes()
    {
      var occ = new ObservableRangeCollection<DocumentLodTypeVM>();

      occ.Add(new DocumentLodTypeVM(DocumentLodType.LodDefinedInAllCategories));
      occ.Add(new DocumentLodTypeVM(DocumentLodType.OverrideLodDefinedInCategories));
      occ.Add(new DocumentLodTypeVM(DocumentLodType.ValueSelected));
      occ.Add(new DocumentLodTypeVM(DocumentLodType.Text));
      // Assigning DocumentLodTypes also selects the item matching the configuration's stored mode,
      // or the first item.
      var readOnlyOcc = new ReadOnlyObservableCollection<DocumentLodTypeVM>(occ);
      DocumentLodTypes = readOnlyOcc;
    }

    private void _initializeLevelOfDetail()
    {
      LodValue = ConfigurationManager.CurrentConfiguration.DefaultLodValue;
    }

    private void _updateChildsLod()
    {
      // With the LOD defined inside the categories, each category keeps its own.
      if (SelectedDocumentLodTypeEnum == DocumentLodType.LodDefinedInAllCategories)
        return;

      // Only the direct CategoryVM children of each type node receive the value; subcategories are
      // not reached. ToList takes snapshots, because the callback runs on a thread-pool thread.
      foreach (var categoryTypeVM in Items.ToList().OfType<CategoryTypeVM>())
      {
        foreach (var item in categoryTypeVM.Items.ToList().OfType<CategoryVM>())
          item.LodValue = LodValue;
      }
    }

    private void _updateConfigurationLevelOfDetail()
    {
      var configuration = ConfigurationManager.CurrentConfiguration;
      configuration.DefaultLodValue = LodValue;
    }

    private void DocumentCategoryVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == "LodValue")
      {
        _updateConfigurationLevelOfDetail();
        // Debounces edits. For example, three changes 300 ms apart give one update about one
        // second after the last.
        _updateChildLodTimer.Change(1000, Timeout.Infinite);
      }
    }

    #endregion Methods 
  }
}
