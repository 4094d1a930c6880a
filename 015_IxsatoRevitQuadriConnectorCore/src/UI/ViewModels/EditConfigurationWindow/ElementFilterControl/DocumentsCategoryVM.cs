using System;
using System.Linq;
using Ixsato.Core.Collections.Generic;
using Ixsato.Revit.QuadriConnector.Core.UI.ObjectModel;
using Ixsato.Revit.QuadriConnector.Core.UI.ViewModels;
using Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.EditConfigurationWindow;
using Ixsato.Revit.QuadriConnector.Resources.Command.UI.Views.ConfigurationWindow;
using Ixsato.UI.WPF.ViewModels;
using Autodesk.Revit.DB;

namespace Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.EditConfigurationWindow.ElementFilterControl
{
  /// <summary>
  /// Root node listing the open documents; subclasses fill Items in _initialize.
  /// </summary>
  public abstract class DocumentsVM : TreeCheckItem, ICompareHeader
  {
    #region Fields (1) 

    protected readonly EditConfigurationContext _context;

    #endregion Fields 

    #region Constructors (1) 

    protected DocumentsVM(EditConfigurationContext context)
      : base(TreeCheckState.Checked)
    {
      _context = context;
    }

    #endregion Constructors 

    #region Methods (1) 

    // Protected Methods (1) 

    protected abstract void _initialize();

    #endregion Methods 
  }

  public partial class DocumentsCategoryVM : DocumentsVM
  {
    #region Methods (1) 

    // Protected Methods (1) 

    protected override void _initialize()
    {
      DocumentVM selectedDocument = null;
      var selectedDocumentPathName = _context.RevitDocumentService.ActiveDocumentInformation
        .Document.HasPathName ? _context.RevitDocumentService.ActiveDocumentInformation
        .Document.PathName : null;

      // Only documents whose title ends in ".rvt" are listed, sorted by title; the comparison is
      // case-sensitive.
      foreach (var item in _context.RevitDocumentService.DocumentInformations
        .Where(d => d.Document.Title.EndsWith(".rvt"))
        .OrderBy(d => d.Document.Title))
      {
        var doc = new DocumentCategoryVM(item);
        if (item.Document.HasPathName)
        {
          // Documents without a path never match, so an unsaved active document is not promoted.
          if (item.Document.PathName == selectedDocumentPathName)
            selectedDocument = doc;
        }
        Items.Add(doc);
      }

      // Promote moves the active document's node in the list; when it is not found the order stays
      // alphabetical.
      if (selectedDocument != null)
        Items.Promote(selectedDocument);
    }

    #endregion Methods 
  }

  public partial class DocumentsWorksetVM : DocumentsVM
  {
    #region Methods (1) 

    // Protected Methods (1) 

    protected override void _initialize()
    {
      DocumentVM selectedDocument = null;
      var selectedDocumentPathName = _context.RevitDocumentService.ActiveDocumentInformation
        .Document.HasPathName ? _context.RevitDocumentService.ActiveDocumentInformation
        .Document.PathName : null;

      foreach (var item in _context.RevitDocumentService.DocumentInformations
        .Where(d => d.Document.Title.EndsWith(".rvt"))
        .OrderBy(d => d.Document.Title))
      {
        var doc = new DocumentWorksetVM(item);
        if (item.Document.HasPathName)
        {
          if (item.Document.PathName == selectedDocumentPathName)
            selectedDocument = doc;
        }
        Items.Add(doc);
      }

      if (selectedDocument != null)
        Items.Promote(selectedDocument);
    }

    #endregion Methods 
  }
}
