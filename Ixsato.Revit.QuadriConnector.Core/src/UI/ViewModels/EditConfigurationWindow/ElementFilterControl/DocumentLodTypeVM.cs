/*
 * Turns each LOD mode into a display label and wraps one mode in a list item. The document nodes
 * build read-only lists of these items: four modes for the category tree and three for the workset
 * tree, which leaves out Override.
 */
using System;
using Ixsato.Core.Collections.Generic;
using Ixsato.Revit.QuadriConnector.Core.UI.ObjectModel;
using Ixsato.Revit.QuadriConnector.Core.UI.ViewModels;
using Ixsato.Revit.QuadriConnector.Resources;
using Ixsato.Revit.QuadriConnector.Resources.Command.UI.Views.ConfigurationWindow;

namespace Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.EditConfigurationWindow.ElementFilterControl
{
  /// <summary>
  /// Display labels for the LOD modes; an unknown value throws.
  /// </summary>
  public static class DocumentLodTypeExtension
  {
    public static string GetLabel(this DocumentLodType documentLodType)
    {
      switch (documentLodType)
      {
        case DocumentLodType.LodDefinedInAllCategories:
          return "LOD defined inside Categories";

        case DocumentLodType.OverrideLodDefinedInCategories:
          return "Override LOD for all Categories";

        case DocumentLodType.Text:
          return "Text writed inside Property";

        case DocumentLodType.ValueSelected:
          return "Number";

        default:
          throw new ArgumentOutOfRangeException("documentLodType");
      }
    }
  }

  /// <summary>
  /// Holds one mode, set once in the constructor and never changed, so the item raises no change
  /// notification for it.
  /// </summary>
  public class DocumentLodTypeVM : Item
  {
    private readonly DocumentLodType _documentLodType;

    public DocumentLodTypeVM(DocumentLodType documentLodType)
    {
      _documentLodType = documentLodType;
    }

    public DocumentLodType DocumentLodType { get { return _documentLodType; } }
  }
}
