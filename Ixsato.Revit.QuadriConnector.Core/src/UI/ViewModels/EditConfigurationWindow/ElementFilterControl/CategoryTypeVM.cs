/*
 * Builds the tree node for one Revit category type and fills it with one CategoryVM child per
 * category of that type in the document. Categories whose IsCheckedCategory status is No are left
 * out, and the rest are sorted by name. The node starts unchecked and expanded. While the element
 * filter is active, checking or unchecking this node pushes the new state down to the children
 * that differ from it. CategoryVM recomputes this node's tri-state from its children in return.
 */
using System.Collections.Generic;
using System.Linq;
using Ixsato.Core.Collections.Generic;
using Ixsato.Revit.QuadriConnector.Core.DB;
using Ixsato.Revit.QuadriConnector.Core.UI.ObjectModel;
using Ixsato.Revit.QuadriConnector.Core.UI.ViewModels;
using Ixsato.Revit.QuadriConnector.Resources;
using Ixsato.Revit.QuadriConnector.Resources.Command.UI.Views.ConfigurationWindow;
using Autodesk.Revit.DB;
using Novapoint.Service.TaskConnector;
using Category = Autodesk.Revit.DB.Category;


namespace Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.EditConfigurationWindow.ElementFilterControl
{
  public class CategoryTypeVM : TreeCheckItem, ICompareHeader
  {
    /// <summary>
    /// Document whose Settings.Categories supply the children; it is handed unchanged to each
    /// CategoryVM.
    /// </summary>
    private readonly RevitDocumentInformation _documentInformation;
    #region Constructors (1) 

    /// <summary>
    /// The header is the category type's label. The children are built before the constructor
    /// returns, so the node is complete once it exists.
    /// </summary>
    public CategoryTypeVM(RevitDocumentInformation documentInformation, CategoryType categoryType)
      : base(TreeCheckState.UnChecked)
    {
      _documentInformation = documentInformation;
      CategoryType = categoryType;
      _header = categoryType.GetLabel();
      _initializeCategory();
    }

    #endregion Constructors 

    #region Properties (3) 

    public CategoryType CategoryType
    {
      get;
      private set;
    }

    string ICompareHeader.Header
    {
      get { return CategoryType.GetLabel(); }
    }

    #endregion Properties 

    #region Methods (4) 

    // Protected Methods (1) 

    protected override IChildItemObservableCollection<TreeCheckItem, TreeCheckItem> InitItemCollection()
    {
      // The cast throws InvalidCastException if the base returns another collection type.
      // SetAllowEqualsItem(false) is applied before the collection is handed back.
      var collection = (TreeCheckItemObservableCollection<TreeCheckItem, TreeCheckItem>)
        base.InitItemCollection();
      collection.SetAllowEqualsItem(false);
      return collection;
    }

    // Private Methods (3) 

    private void _initializeCategory()
    {
      // register events
      ParentChanged += CategoryTypeVM_ParentChanged;
      AfterCheckedChanged += CategoryTypeVM_AfterCheckedChanged;

      // initial state
      IsExpanded = true;

      // Categories whose saved status is No are omitted, sorted by name.
      foreach (var item in _documentInformation.Document.Settings.Categories
        .OfType<Category>().Where(c => c.CategoryType == CategoryType)
        .Where(c => CategoryVM.IsCheckedCategory(c) != ElementFilterType.No)
        .OrderBy(c => c.Name)
        )
      {

        // Each CategoryVM builds its own subcategory children in its constructor, so this loop
        // yields the whole category subtree.
        var categoryVM = new CategoryVM(_documentInformation, item);
        _items.Add(categoryVM);
      }
    }

    private void CategoryTypeVM_ParentChanged(object sender, PropertyChangedEventArgs<TreeCheckItem> e)
    {
      if (ConfigurationManager.CurrentConfiguration.ElementFilterIsActivate == false)
        return;
    }

    private void CategoryTypeVM_AfterCheckedChanged(object sender, CheckItem.AfterCheckEventArgs e)
    {
      if (ConfigurationManager.CurrentConfiguration.ElementFilterIsActivate == false)
        return;

      // When the node becomes true, every child that is false or null is set true. When it becomes
      // false, only children that are true are set false, so a null child stays null. For example,
      // children [true, null, false] with the node set false become [false, null, false]. A null
      // node leaves its children alone.
      switch (IsChecked)
      {
        case true:
          foreach (var item in Items.Cast<CategoryVM>()
            .Where(i => i.IsChecked.GetValueOrDefault(false) == false))
          {
            item.IsChecked = true;
          }
          break;
        case false:
          foreach (var item in Items.Cast<CategoryVM>()
            .Where(i => i.IsChecked.GetValueOrDefault(false) == true))
          {
            item.IsChecked = false;
          }
          break;
        case null:
          break;
      }
    }

    #endregion Methods 
  }
}
