/*
 * Links Revit's UI ribbon panels to the underlying Autodesk.Windows ribbon objects by reflecting
 * on non-public members. The member lookups are cached in static fields on first use.
 * GetRibbonPanel goes the other way: it asks the application service for the panels of the tab and
 * picks the one whose underlying panel has the same Source.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using Ixsato.Core;
using Ixsato.Revit.Services;

using Autodesk.Revit.UI;
using Autodesk.Windows;

using RibbonItem = Autodesk.Revit.UI.RibbonItem;
using RibbonPanel = Autodesk.Revit.UI.RibbonPanel;

namespace Ixsato.Revit.Extensions;
/// <summary>
/// A static class to extend RibbonPanels.
/// </summary>
public static class RibbonPanelExtension
{
  /// <summary>
  /// Reflection handles are filled on the first call that needs them and reused afterwards.
  /// </summary>
  public static FieldInfo _getBaseRibbonPanelFieldInfo;
  public static MethodInfo _addItemToRowPanelMethodInfo;

  /// <summary>
  /// Get the internal RibbonPanel.
  /// </summary>
  /// <param name="panel"></param>
  public static Autodesk.Windows.RibbonPanel GetBaseRibbonPanel(this RibbonPanel panel)
  {
    if (_getBaseRibbonPanelFieldInfo is null)
    {
      _getBaseRibbonPanelFieldInfo = typeof(RibbonPanel).GetField("m_RibbonPanel", BindingFlags.Instance | BindingFlags.NonPublic);
    }
    object obj = _getBaseRibbonPanelFieldInfo.GetValue(panel);
    return (Autodesk.Windows.RibbonPanel)obj;
  }

  /// <summary>
  /// Gets the RevitRibbonPanel.
  /// </summary>
  /// <param name="panel"></param>
  public static RibbonPanel GetRibbonPanel(this Autodesk.Windows.RibbonPanel panel)
  {
    IRevitApplicationService revitService = Ixsato.Core.ServiceManager.GetService<IRevitApplicationService>();
    IEnumerable<RibbonPanel> ribbonPanels = revitService.UIApplication.GetRibbonPanels(panel.Tab.Name);
    // First throws if no panel of the tab matches, and matching is by Source rather than by object
    // identity.
    RibbonPanel result = ribbonPanels.First(p => p.GetBaseRibbonPanel().Source == panel.Source);
    return result;
  }

  /// <summary>
  /// Adds an item to the given rowpanel
  /// </summary>
  /// <param name="panel"></param>
  /// <param name="rowPanel"></param>
  /// <param name="item"></param>
  public static RibbonItem AddItemToRowPanel(this RibbonPanel panel, Autodesk.Windows.RibbonRowPanel rowPanel, RibbonItemData item)
  {
    if (_addItemToRowPanelMethodInfo is null)
    {
      _addItemToRowPanelMethodInfo = typeof(RibbonPanel).GetMethod("addItemToRowPanel", BindingFlags.NonPublic | BindingFlags.Instance);
    }
    // The row panel and item data are passed as the arguments of the non-public method, and its
    // return value is cast to Revit's RibbonItem.
    object result = _addItemToRowPanelMethodInfo.Invoke(panel, [rowPanel, item]);
    return (RibbonItem)result;
  }
}
