/*
 * Abstract base for a document node in the element-filter trees, showing the document title and
 * starting checked. The selected LOD mode is not kept in a field. It lives in the current
 * configuration's DocumentLodType, and the enum and list-item properties keep each other in step.
 * Derived classes must assign DocumentLodTypes, which picks the item matching the stored mode.
 * Whenever a document is attached to a parent, every DocumentVM sibling gets its LodValue reset
 * from the configuration.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Ixsato.Core.Collections.Generic;
using Ixsato.Revit.QuadriConnector.Core.DB;
using Ixsato.Revit.QuadriConnector.Core.UI.ObjectModel;
using Ixsato.Revit.QuadriConnector.Core.UI.ViewModels;
using Ixsato.Revit.QuadriConnector.Core.Utilities;
using Ixsato.Revit.QuadriConnector.Quadri;
using Ixsato.Revit.QuadriConnector.Resources;
using Ixsato.Revit.QuadriConnector.Resources.Command.UI.Views.ConfigurationWindow;
using Autodesk.Revit.DB;


namespace Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.EditConfigurationWindow.ElementFilterControl
{
  public abstract class DocumentVM : TreeCheckItem, ICompareHeader
  {
    /// <summary>
    /// Shared with derived classes, which read the document, worksets and LOD data from it.
    /// </summary>
    protected readonly RevitDocumentInformation _documentInformation;
    private DocumentLodTypeVM _selectedDocumentLodType;
    private ReadOnlyObservableCollection<DocumentLodTypeVM> _documentLodType;
    private double _lodValue;

    public DocumentVM(RevitDocumentInformation documentInformation)
      : base(TreeCheckState.Checked)
    {
      _documentInformation = documentInformation;
      _header = documentInformation.DocumentTitle;
      ParentChanged += DocumentVM_ParentChanged;
    }

    /// <summary>
    /// Setting a new mode writes it to the configuration and then selects the matching list item.
    /// If the list has no such item, the first item is selected, which writes that item's mode back
    /// instead.
    /// </summary>
    public DocumentLodType SelectedDocumentLodTypeEnum
    {
      get { return ConfigurationManager.CurrentConfiguration.DocumentLodType; }
      set
      {
        if (ConfigurationManager.CurrentConfiguration.DocumentLodType == value)
          return;

        ConfigurationManager.CurrentConfiguration.DocumentLodType = value;

        if (DocumentLodTypes == null)
          return;

        SelectedDocumentLodType = DocumentLodTypes.FirstOrDefault(dlt =>
          dlt.DocumentLodType == value) ?? DocumentLodTypes.First();
      }
    }

    /// <summary>
    /// The Equals guard on the item and the equality check on the enum end the mutual updates after
    /// one round.
    /// </summary>
    public DocumentLodTypeVM SelectedDocumentLodType
    {
      get { return _selectedDocumentLodType; }
      set
      {
        if (_selectedDocumentLodType == value)
          return;
        _selectedDocumentLodType = value;
        SelectedDocumentLodTypeEnum = value.DocumentLodType;
        OnPropertyChanged(nameof(SelectedDocumentLodType));
      }
    }

    public ReadOnlyObservableCollection<DocumentLodTypeVM> DocumentLodTypes
    {
      get { return _documentLodType; }
      protected set
      {
        _documentLodType = value;
        // If the stored mode is missing from the list, the first entry is taken and its mode
        // replaces the stored one. For example, a workset document given
        // OverrideLodDefinedInCategories falls back to LodDefinedInAllCategories.
        SelectedDocumentLodType = value.FirstOrDefault(
          dlt => SelectedDocumentLodTypeEnum == dlt.DocumentLodType) ?? value.First();
      }
    }

    public double LodValue
    {
      get { return _lodValue; }
      set
      {
        // No PropertyChanged notification is raised when the value is equal.
        if (LodValue.Equals(value))
          return;
        _lodValue = value;
        OnPropertyChanged(nameof(LodValue));
      }
    }

    protected abstract void _initialize();

    private void DocumentVM_ParentChanged(object sender, PropertyChangedEventArgs<TreeCheckItem> e)
    {
      if (Parent == null)
        return;

      // Every DocumentVM under the same parent, this one included, is reset. In ValueSelected mode
      // it gets DefaultLodValue, and in any other mode it gets 0.
      foreach (var item in Parent.Items.OfType<DocumentVM>())
      {
        item.LodValue = item.SelectedDocumentLodTypeEnum
          == DocumentLodType.ValueSelected
          ? ConfigurationManager.CurrentConfiguration.DefaultLodValue
          : 0;
      }
    }
  }
}
