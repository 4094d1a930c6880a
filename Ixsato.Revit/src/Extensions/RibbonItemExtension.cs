using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;

using Autodesk.Revit.UI;
using Autodesk.Windows;

using ComboBox = Autodesk.Revit.UI.ComboBox;
using RibbonItem = Autodesk.Revit.UI.RibbonItem;

namespace Ixsato.Revit.Extensions;

/// <summary>
/// A static class to extend RibbonItems.
/// </summary>
public static class RibbonItemExtension
{
  /// <summary>
  /// The reflected field is cached after the first lookup; it reads a non-public field and fails if
  /// that field does not exist.
  /// </summary>
  public static FieldInfo _getBaseRibbonItemFieldInfo;

  /// <summary>
  /// Get the internal RibbonItem.
  /// </summary>
  /// <param name="item">The Revit's RibbonItem.</param>
  /// <returns>The internal RibbonItem.</returns>
  public static Autodesk.Windows.RibbonItem GetBaseRibbonItem(this RibbonItem item)
  {
    if (_getBaseRibbonItemFieldInfo is null)
    {
      // The public wrapper keeps the AdWindows item in this private field.
      _getBaseRibbonItemFieldInfo = typeof(RibbonItem).GetField("m_RibbonItem", BindingFlags.Instance | BindingFlags.NonPublic);
    }
    object value = _getBaseRibbonItemFieldInfo.GetValue(item);
    return (Autodesk.Windows.RibbonItem)value;
  }

  /// <summary>
  /// Clears the Comboboxmembers.
  /// </summary>
  /// <param name="comboBox"></param>
  public static void Clear(this ComboBox comboBox)
  {
    // Both the name lookup and the visible item list are cleared so they stay consistent with each
    // other.
    Dictionary<string, ComboBoxMember> dictionary = comboBox.GetItemsNameDictionary();
    dictionary.Clear();
    ObservableCollection<object> collection = ((RibbonCombo)comboBox.GetBaseRibbonItem()).Items;
    collection.Clear();
  }

  /// <summary>
  /// Get the internal dictionary of items.
  /// </summary>
  /// <param name="comboBox"></param>
  public static Dictionary<string, ComboBoxMember> GetItemsNameDictionary(this ComboBox comboBox)
  {
    // This returns null when the private field is not present.
    FieldInfo fieldInfo = typeof(ComboBox).GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
        .FirstOrDefault(f => f.Name == "m_ItemsNameDictionary");
    if (fieldInfo is not null)
    {
      return fieldInfo.GetValue(comboBox) as Dictionary<string, ComboBoxMember>;
    }
    return null;
  }
}
