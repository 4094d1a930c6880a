/*
 * Models one Revit category or subcategory as a tri-state tree node. The constructor builds the
 * node's subcategory children, its initial check state from the configuration and its level of
 * detail from the document information. Each change is then mirrored into the current
 * configuration by _updateConfiguration. A checked category is added to the document's model
 * configuration with its LodValue, and an unchecked one is removed. While the element filter is
 * off, it also rewrites DefaultElementFilter. A check change also flows down to all descendant
 * CategoryVMs and up to the nearest CategoryTypeVM, whose state is recomputed from its direct
 * children. The static IsCheckedCategory decides which categories appear at all and how they
 * start.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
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
  public partial class CategoryVM : TreeCheckItem, ICompareHeader, ICompareElementId
  {
    #region Fields (4) 

    private readonly Category _category;
    private readonly RevitDocumentInformation _documentInformation;
    /// <summary>
    /// Nearest DocumentCategoryVM or DocumentWorksetVM ancestor, found by _initAscendant and looked
    /// up again whenever an ancestor changes.
    /// </summary>
    private DocumentVM _parentDocumentVM;
    private double _lodValue;

    #endregion Fields 

    #region Constructors (1) 

    /// <summary>
    /// Children, check state and LOD are set before any handler is attached. Because of that, the
    /// initial IsChecked and LodValue assignments do not call _updateConfiguration.
    /// </summary>
    public CategoryVM(RevitDocumentInformation documentInformation, Category category)
      : base(TreeCheckState.Checked)
    {
      _documentInformation = documentInformation;
      _category = category;
      _header = category.Name;
      _initializeSubCategory();
      _initializeIsChecked();
      _initializeLodValue();
      _initAscendant();

      // register events
      ParentChanged += CategoryVM_ParentChanged;
      AscendantChanged += CategoryVM_AscendantChanged;
      AfterCheckedChanged += CategoryVM_AfterCheckedChanged;
      PropertyChanged += CategoryVM_PropertyChanged;
      Items.CollectionChanged += Items_CollectionChanged;
    }

    #endregion Constructors 

    #region Properties (4) 

    public Category Category
    {
      get { return _category; }
    }

    public RevitDocumentInformation DocumentInformation
    {
      get { return _documentInformation; }
    }

    public DocumentVM ParentDocumentVM
    {
      get { return _parentDocumentVM; }
      private set { _parentDocumentVM = value; }
    }

    string ICompareHeader.Header
    {
      get { return _category.Name; }
    }

    /// <summary>
    /// Uses the ElementId's IntegerValue, widened to long.
    /// </summary>
    long ICompareElementId.Id
    {
      get { return _category.Id.IntegerValue; }
    }

    /// <summary>
    /// A PropertyChanged notification is raised only on a real change; for example, setting 2.0
    /// over 2.0 does nothing. This class's own PropertyChanged handler reacts to the notification
    /// by writing the LOD into the configuration.
    /// </summary>
    public double LodValue
    {
      get { return _lodValue; }
      set
      {
        if (LodValue.Equals(value))
          return;
        _lodValue = value;
        OnPropertyChanged(nameof(LodValue));
      }
    }

    #endregion Properties 

    #region Methods (12) 

    // Protected Methods (1) 

    protected override IChildItemObservableCollection<TreeCheckItem, TreeCheckItem> InitItemCollection()
    {
      var collection = (TreeCheckItemObservableCollection<TreeCheckItem, TreeCheckItem>)
        base.InitItemCollection();
      collection.SetAllowEqualsItem(false);
      return collection;
    }

    // Private Methods (11) 

    private void _initAscendant()
    {
      // Walks up from the direct parent and stops at the first document-level ancestor. It leaves
      // ParentDocumentVM unchanged when there is no parent or no such ancestor.
      var parent = Parent;
      while (parent != null)
      {
        var parentDocument = parent as DocumentCategoryVM;
        if (parentDocument != null)
        {
          ParentDocumentVM = parentDocument;
          break;
        }

        var parentWorksetDocument = parent as DocumentWorksetVM;
        if (parentWorksetDocument != null)
        {
          ParentDocumentVM = parentWorksetDocument;
          break;
        }
        parent = parent.Parent;
      }
    }

    private void _initializeSubCategory()
    {
      // Subcategories are sorted by name and skip any whose status is No. Each one is itself a
      // CategoryVM, so nested subcategories are built recursively.
      foreach (Category subCategory in _category.SubCategories.Cast<Category>()
        .OrderBy(c => c.Name))
      {
        if (IsCheckedCategory(subCategory) == ElementFilterType.No)
          continue;

        var subCategoryItem = new CategoryVM(_documentInformation,
          subCategory);
        _items.Add(subCategoryItem);
      }
    }

    private void _initializeLodValue()
    {
      // The cast throws InvalidCastException if the document information does not implement
      // ICategoryInformation.
      _lodValue = ((ICategoryInformation) _documentInformation)
        .GetCategoryLod(Category);
    }

    private void _initializeIsChecked()
    {
      var parameterFilterIsActivate = ConfigurationManager.CurrentConfiguration.ParameterFilterIsActivate;
      var checkItemStatus = IsCheckedCategory(Category);
      // With the parameter filter active, only All starts checked. Without it, anything but No
      // starts checked. For example, Yes gives unchecked in the first case and checked in the
      // second.
      IsChecked = parameterFilterIsActivate
        ? checkItemStatus == ElementFilterType.All
        : checkItemStatus != ElementFilterType.No;
    }

    /// <summary>
    /// Whether the current configuration exports the category: without the element filter, as its default says;
    /// with it, when a model configuration holds the category, or when it has no model configuration yet.
    /// </summary>
    public static ElementFilterType IsCheckedCategory(Category category) =>
      IsCheckedCategory(ConfigurationManager.CurrentConfiguration, category);

    /// <summary>
    /// The same rule for a given configuration (the export's).
    /// </summary>
    public static ElementFilterType IsCheckedCategory(ModelsConfigurationData configuration, Category category)
    {
      // With the element filter off, every category gets the same answer, the configuration's
      // DefaultElementFilter.
      if (configuration.ElementFilterIsActivate == false)
        return configuration.DefaultElementFilter;

      // This branch yields only Yes or No, never All. The category is matched by comparing each
      // stored Id with the category's ElementId value.
      return configuration.ModelsConfiguration.Count == 0 || configuration.ModelsConfiguration.Any(m => m.Categories.Any(c => c.Id == category.Id.Value))
        ? ElementFilterType.Yes
        : ElementFilterType.No;
    }

    /// <summary>
    /// The search skips non-CategoryTypeVM ancestors, so a subcategory reaches its grandparent type
    /// node. The tri-state is then judged from that node's top-level categories, not from this
    /// node's siblings.
    /// </summary>
    private void _updateParentCategoryTypeVM()
    {
      CategoryTypeVM categoryTypeVM = null;
      var parent = Parent;
      while (parent != null)
      {
        categoryTypeVM = parent as CategoryTypeVM;
        if (categoryTypeVM != null)
          break;
        parent = parent.Parent;
      }

      if (categoryTypeVM != null)
      {
        // The cast assumes every child of a category type node is a CategoryVM.
        var items = categoryTypeVM.Items.Cast<CategoryVM>();
        switch (IsChecked)
        {
          case true:
            // A null child counts as not fully checked here, so true plus null children gives
            // null.
            if (items.Any(i => i.IsChecked != true))
              // At least one element was not checked.
              categoryTypeVM.IsChecked = null;
            else
              // All elements have been checked.
              categoryTypeVM.IsChecked = true;
            break;
          case false:
            if (items.Any(i => i.IsChecked != false))
              // At least one element has been checked
              categoryTypeVM.IsChecked = null;
            else
              categoryTypeVM.IsChecked = false;
            break;
          case null:
            categoryTypeVM.IsChecked = null;
            break;
        }
      }
    }

    /// <summary>
    /// Depth-first: each child takes this node's state first and then passes it on to its own
    /// children.
    /// </summary>
    private void _updateChildsCategoryVM()
    {
      foreach (var item in Items.OfType<CategoryVM>())
      {
        _updateChildCategoryVM(item);
        item._updateChildsCategoryVM();
      }
    }

    private void _updateChildCategoryVM(CategoryVM categoryVM)
    {
      // A null state leaves children unchanged, so an indeterminate node never overwrites its
      // descendants.
      if (IsChecked.HasValue)
        categoryVM.IsChecked = IsChecked;
    }

    /// <summary>
    /// Children whose state differs from this node are written first, so their entries are settled
    /// before this category's own entry.
    /// </summary>
    internal void _updateConfiguration()
    {
      foreach (var item in Items.Cast<CategoryVM>()
        .Where(c => c.IsChecked != IsChecked))
        item._updateConfiguration();

      var configuration = ConfigurationManager.CurrentConfiguration;
      // With the element filter off, true writes All, while false and null both write No.
      if (configuration.ElementFilterIsActivate == false)
        configuration.DefaultElementFilter = IsChecked.GetValueOrDefault(false)
          ? ElementFilterType.All
          : ElementFilterType.No;

      // The exported categories of the document are those its model configuration holds, each with its level
      // of detail (the export reads them there).
      var categories = configuration.GetOrAddModelConfiguration(_documentInformation.DocumentGuid).Categories;
      var id = _category.Id.Value;
      var categoryFilter = categories.FirstOrDefault(f => f.Id == id);
      // A null state counts as unchecked and removes the entry. A checked category with no entry
      // gets a new one, for example {Id, LodValue = 300}. An existing entry only has its LOD
      // updated.
      if (IsChecked.GetValueOrDefault(false) == false)
        categories.Remove(categoryFilter);
      else if (categoryFilter is null)
        categories.Add(new SerializableCategoryLod { Id = id, LodValue = LodValue });
      else
        categoryFilter.LodValue = LodValue;
    }

    private void CategoryVM_AscendantChanged(object sender, EventArgs e)
    {
      _initAscendant();
    }

    /// <summary>
    /// Runs only while the element filter is active and only when the new parent is a CategoryVM
    /// from another document.
    /// </summary>
    private void CategoryVM_ParentChanged(object sender, PropertyChangedEventArgs<TreeCheckItem> e)
    {
      if (ConfigurationManager.CurrentConfiguration.ElementFilterIsActivate == false)
        return;

      var item = e.NewValue as CategoryVM;
      if (item == null)
        return;

      if (Equals(item.DocumentInformation, DocumentInformation))
        return;

      switch (item.IsChecked)
      {
        // Takes the checked state only if the new parent's document already holds this category in
        // its model configuration; otherwise nothing changes.
        case true:
          var id = _category.Id.Value;
          var categoryFilter = item.DocumentInformation.ModelConfiguration?.Categories.FirstOrDefault(f => f.Id == id);
          if (categoryFilter is not null)
          {
            IsChecked = true;
            _updateConfiguration();
          }
          break;

        case false:
          if (IsChecked == true)
            IsChecked = false;
          _updateConfiguration();
          break;

        case null:
          _updateConfiguration();
          break;
      }
    }

    /// <summary>
    /// With the element filter off, the configuration is written once here and again after the
    /// check state spreads. The parent type node is recomputed before the descendants change.
    /// </summary>
    private void CategoryVM_AfterCheckedChanged(object sender, CheckItem.AfterCheckEventArgs e)
    {
      if (ConfigurationManager.CurrentConfiguration.ElementFilterIsActivate == false)
        _updateConfiguration();

      _updateParentCategoryTypeVM();

      switch (IsChecked)
      {
        case true:
          _updateChildsCategoryVM();
          _updateConfiguration();
          break;
        case false:
          _updateChildsCategoryVM();
          _updateConfiguration();
          break;
        case null:
          _updateChildsCategoryVM();
          _updateConfiguration();
          break;
      }
    }

    /// <summary>
    /// With the element filter off, any property change rewrites the configuration. With it on,
    /// only a LodValue change does.
    /// </summary>
    private void CategoryVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // A new level of detail is kept in the configuration too.
      if (ConfigurationManager.CurrentConfiguration.ElementFilterIsActivate == false || e.PropertyName == nameof(LodValue))
        _updateConfiguration();
    }

    /// <summary>
    /// Changes to the child list touch the configuration only while the element filter is off.
    /// </summary>
    private void Items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      if (ConfigurationManager.CurrentConfiguration.ElementFilterIsActivate == false)
        _updateConfiguration();
    }

    #endregion Methods 
  }
}
