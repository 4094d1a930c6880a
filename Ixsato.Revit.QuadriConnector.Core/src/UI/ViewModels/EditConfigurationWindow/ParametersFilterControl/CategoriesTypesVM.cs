/*
 * Builds the root node of the category filter tree. Its header comes from the string resources,
 * and it gets one CategoryTypeVM child for each category type of the main document only; each
 * child then fills itself from the shared EditConfigurationContext.
 */
using Ixsato.Quadri.TaskConnector.Model;
using Ixsato.Core.Collections.Generic;
using Ixsato.Revit.QuadriConnector.Core.UI.ObjectModel;
using Ixsato.Revit.QuadriConnector.Resources.Strings;

namespace Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.EditConfigurationWindow.ParametersFilterControl
{
    public class CategoriesTypesVM : TreeCheckItem, ICompareHeader
    {
        #region Fields
        
        private readonly EditConfigurationContext _context;


        #endregion

        #region Constructors

        public CategoriesTypesVM(EditConfigurationContext context)
        {
            _context = context;
            // This is turned off so that checking the root does not force every category type
            // below it to checked.
            UpdateChildCheck = false;
            _initializeCategoriesTypesVM();
            
        }

        #endregion
        #region Methods

        private void _initializeCategoriesTypesVM()
        {
            _header = StringResources.CategoriesConf;

            foreach (var item in _context.MainDocument.CategoryTypes)
            {
                var ct = new CategoryTypeVM(_context, item);
                this._items.Add(ct);

            }

        }

        #endregion


    }
}
