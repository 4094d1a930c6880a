/*
 * Root nodes of the element-filter trees, one per tree kind, built from an
 * EditConfigurationContext. The base constructor calls _initialize before any derived constructor
 * body runs. Both concrete roots list the context's non-family documents by title and wrap each in
 * a category or workset document node. The document whose path equals the main document's path is
 * promoted. The category root then writes every category's state into the configuration.
 */
using System;
using System.Linq;
using Ixsato.Core.Collections.Generic;
using Ixsato.Revit.QuadriConnector.Core.UI.ObjectModel;
using Ixsato.Revit.QuadriConnector.Core.UI.ViewModels;
using Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.EditConfigurationWindow;
using Ixsato.Revit.QuadriConnector.Resources.Command.UI.Views.ConfigurationWindow;
using Autodesk.Revit.DB;

namespace Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.EditConfigurationWindow.ElementFilterControl
{
  public abstract class DocumentsVM : TreeCheckItem, ICompareHeader
  {
    #region Fields (1) 

    /// <summary>
    /// Set before _initialize runs, since the derived _initialize reads it.
    /// </summary>
    protected readonly EditConfigurationContext _context;

    #endregion Fields 

    #region Constructors (1) 

    protected DocumentsVM(EditConfigurationContext context)
      : base(TreeCheckState.Checked)
    {
      _context = context;
      _initialize();
    }

    #endregion Constructors 

    #region Methods (1) 

    // Protected Methods (1) 

    protected abstract void _initialize();

    #endregion Methods 
  }

  public partial class DocumentsCategoryVM : DocumentsVM
  {
    /// <summary>
    /// The documents already exist here, because the base constructor built them.
    /// </summary>
    public DocumentsCategoryVM(EditConfigurationContext context)
      : base(context)
    {
      // The configuration holds the categories as the tree shows them (all of them for a configuration that has no
      // model configuration yet).
      foreach (var category in GetChildItems().OfType<CategoryVM>().ToList())
        category._updateConfiguration();
    }

    #region Methods (1) 

    // Protected Methods (1) 

    protected override void _initialize()
    {
      DocumentVM selectedDocument = null;
      // A main document that has never been saved gives null here, and only documents with a path
      // are compared. An unsaved main document is therefore never promoted.
      var selectedDocumentPathName = _context.MainDocument
        .Document.HasPathName ? _context.MainDocument
        .Document.PathName : null;

      // Only project documents are listed (a title carries no extension), sorted by title.
      foreach (var item in _context.Documents
        .Where(d => !d.Document.IsFamilyDocument)
        .OrderBy(d => d.Document.Title))
      {
        var doc = new DocumentCategoryVM(item);
        if (item.Document.HasPathName)
        {
          if (item.Document.PathName == selectedDocumentPathName)
            selectedDocument = doc;
        }
        _items.Add(doc);
      }

      // Promote acts on the already sorted list, so the other documents keep title order.
      if (selectedDocument != null)
        _items.Promote(selectedDocument);
    }

    #endregion Methods 
  }

  public partial class DocumentsWorksetVM : DocumentsVM
  {
    public DocumentsWorksetVM(EditConfigurationContext context)
      : base(context)
    {
    }

    #region Methods (1) 

    // Protected Methods (1) 

    protected override void _initialize()
    {
      // Same selection as the category root, with workset document nodes.
      DocumentVM selectedDocument = null;
      var selectedDocumentPathName = _context.MainDocument
        .Document.HasPathName ? _context.MainDocument
        .Document.PathName : null;

      foreach (var item in _context.Documents
        .Where(d => !d.Document.IsFamilyDocument)
        .OrderBy(d => d.Document.Title))
      {
        var doc = new DocumentWorksetVM(item);
        if (item.Document.HasPathName)
        {
          if (item.Document.PathName == selectedDocumentPathName)
            selectedDocument = doc;
        }
        _items.Add(doc);
      }

      if (selectedDocument != null)
        _items.Promote(selectedDocument);
    }

    #endregion Methods 
  }
}
