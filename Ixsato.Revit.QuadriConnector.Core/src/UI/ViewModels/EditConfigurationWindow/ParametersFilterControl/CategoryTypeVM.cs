/*
 * Builds one category-type node of the filter tree and fills it with a CategoryVM for each
 * matching category. Categories are gathered from every document of the context and reduced to one
 * per name. They are then kept only when MatchesCategoryType accepts them for this node's
 * CategoryType. The node header and its ICompareHeader text are both the enum name of that type.
 */
using Ixsato.Revit.QuadriConnector.Core.UI.ObjectModel;
using Ixsato.Revit.QuadriConnector.Resources.Strings;
using Autodesk.Revit.DB;
using System;
using System.Linq;
using Ixsato.Quadri.TaskConnector.Model;
using Ixsato.Core.Collections.Generic;
using Ixsato.Core.Extensions;

namespace Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.EditConfigurationWindow.ParametersFilterControl
{
    public class CategoryTypeVM : TreeCheckItem, ICompareHeader
    {
        #region Fields

        private readonly EditConfigurationContext _context;
        private Autodesk.Revit.DB.CategoryType _categoryType;


        #endregion

        #region Constructors

        public CategoryTypeVM(EditConfigurationContext context, Autodesk.Revit.DB.CategoryType categoryType)
        {
            _context = context;
            CategoryType = categoryType;
            _initializeCategory();
        }

        #endregion
        #region ICompareHeader
        string ICompareHeader.Header => CategoryType.ToString();
        #endregion
        #region Properties
        public Autodesk.Revit.DB.CategoryType CategoryType { get => _categoryType; private set => _categoryType = value; }
        #endregion
        #region Methods

        /// <summary>
        /// This runs from the TreeCheckItem constructor, before this class sets _context and
        /// CategoryType, so it must not touch either of them.
        /// </summary>
        protected override IChildItemObservableCollection<TreeCheckItem, TreeCheckItem> InitItemCollection()
            => new ChildItemObservableCollection<TreeCheckItem, TreeCheckItem>(nameof(TreeCheckItem.Parent), nameof(CategoryTypeVM.CompareHeader));

        #region Private
        private void _initializeCategory()
        {
            _header = CategoryType.ToString();
            // Deduplicating by Name means that a category present in several documents yields a
            // single child node.
            var cats = _context.Documents.SelectMany(rdi => rdi.Categories).DistinctBy(c => c.Name);
            foreach (var item in cats.Where(MatchesCategoryType))
            {
                _items.Add(new CategoryVM(_context, item));
            }
            this.AfterChecked += CategoryTypeVM_AfterCheckedChanged;
            this.ParentChanged += CategoryTypeVM_ParentChanged;
        }

        private void CategoryTypeVM_ParentChanged(object sender, PropertyChangedEventArgs<TreeCheckItem> e)
        {
        }

        private void CategoryTypeVM_AfterCheckedChanged(object sender, AfterCheckEventArgs e)
        {
        }

        private bool MatchesCategoryType(Category c)
        {
            // Annotation and Invalid nodes take only their own type. Model nodes also take
            // AnalyticalModel categories whose Id passes SeemsIntegerNumber. AnalyticalModel nodes
            // take only the categories whose Id text after its last '-' is alphabetic. Any other
            // CategoryType value matches nothing.
            switch (CategoryType)
            {
                case Autodesk.Revit.DB.CategoryType.Model:
                    return c.CategoryType == Autodesk.Revit.DB.CategoryType.Model
                        || (c.Id.SeemsIntegerNumber() && c.CategoryType == Autodesk.Revit.DB.CategoryType.AnalyticalModel);

                case Autodesk.Revit.DB.CategoryType.Annotation:
                    return c.CategoryType == Autodesk.Revit.DB.CategoryType.Annotation;

                case Autodesk.Revit.DB.CategoryType.AnalyticalModel:
                    // The reverse, take-until-'-', reverse chain extracts the text after the last
                    // '-': for an Id string "x-Ab" it keeps "Ab", which is alphabetic. When there
                    // is no '-', the whole string is tested.
                    return c.CategoryType == Autodesk.Revit.DB.CategoryType.AnalyticalModel
                        && c.Id.ToString().ReverseString().TakeWhile(x => !(x == '-')).Reverse().ToArray().IsAlphabetic();
                case Autodesk.Revit.DB.CategoryType.Invalid:
                    return c.CategoryType == Autodesk.Revit.DB.CategoryType.Invalid;
                default:
                    return false;
            }
        }
        #endregion
        #endregion
    }
}
