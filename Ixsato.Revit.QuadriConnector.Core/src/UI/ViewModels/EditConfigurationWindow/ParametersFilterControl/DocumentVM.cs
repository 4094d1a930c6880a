/*
 * Represents one Revit document under a category as a check-tree node. The constructor reads the
 * document's valid writable instance parameters and adds a ParameterVM for each one that passes
 * ValidInstanceParameter. Checking or unchecking the node copies its state to every direct child.
 */
using Ixsato.Core.Collections.Generic;
using Ixsato.Revit.QuadriConnector.Core.DB;
using Ixsato.Revit.QuadriConnector.Core.UI.ObjectModel;
using Autodesk.Revit.DB;
using System.Collections.ObjectModel;
using System.Linq;

namespace Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.EditConfigurationWindow.ParametersFilterControl
{
    public class DocumentVM : TreeCheckItem, IChildItem<CategoryVM>, ICompareHeader
    {
        #region Fields

        private RevitDocumentInformation _documentInformation;
        /// <summary>
        /// Set through IChildItem&lt;CategoryVM&gt;.Parent; CategoryVM returns the same reference.
        /// </summary>
        private CategoryVM _categoryParent = null!;
        private ReadOnlyCollection<Parameter>? _documentParameters;

        #endregion

        #region Constructors

        public DocumentVM(RevitDocumentInformation documentInformation)
        {
            DocumentInformation = documentInformation;
            _initializeDocumentParameters();
            _initializeParameterApplicationType();
            AfterChecked += DocumentVM_AfterCheckedChanged;
        }

        #endregion

        #region Properties

        public RevitDocumentInformation DocumentInformation
        {
            get => _documentInformation;
            private set => _documentInformation = value;
        }

        /// <summary>
        /// Family documents get a trailing " {F}" marker, so a family titled Door shows as "Door
        /// {F}".
        /// </summary>
        string ICompareHeader.Header => $"{DocumentInformation.Title}{(DocumentInformation.IsFamily ? " {F}" : "")}";
        CategoryVM IChildItem<CategoryVM>.Parent { get => _categoryParent; set => _categoryParent = value; }
        public CategoryVM CategoryVM => _categoryParent;
        public ReadOnlyCollection<Parameter>? DocumentParameters
        {
            get => _documentParameters;
            private set => _documentParameters = value;
        }

        #endregion

        #region Private methods

        private void _initializeDocumentParameters()
        {
            DocumentParameters = DocumentInformation.Document!.GetInstanceValidWritableParameters();
        }

        /// <summary>
        /// Called from the constructor. _updateParentCategory returns at once while no parent
        /// category is set, and the ParentChanged subscription covers later parent assignments.
        /// </summary>
        private void _initializeParameterApplicationType()
        {
            _updateParentCategory();
            _updateConfiguration();
            ParentChanged += (_, _) => OnCategoruParentChanged();
        }

        private void _updateParentCategory()
        {
            var parent = _categoryParent;
            if (parent == null)
                return;
            // If the parent's list already holds a node whose DocumentInformation equals this one
            // by ==, nothing is added, so each document appears once.
            if (parent.ParametersFilter.Any(p => p.DocumentInformation == DocumentInformation))
                return;

            parent.ParametersFilter.Add(this);
            // Raises PropertyChanged for Parent whenever the parent category reports any property
            // change while its Amount is above zero.
            _categoryParent.PropertyChanged += (sender, _) =>
            {
                if (sender is not CategoryVM { Amount: > 0 } propertyChange) return;
                OnPropertyChanged(nameof(Parent));
            };
        }

        private void _updateConfiguration()
        {
            if (DocumentParameters == null)
                return;

            foreach (var p in DocumentParameters.Where(ParameterExportHelper.ValidInstanceParameter))
            {
                ParameterVM pVM = new(DocumentInformation.PersistentDocumentGuid, p);
                Add(pVM);
            }
        }

        private void OnCategoruParentChanged()
        {
            // No notification is raised while the parent has no items.
            if (Parent.Amount == 0) return;
            OnPropertyChanged(nameof(Parent));
        }

        private void DocumentVM_AfterCheckedChanged(object? sender, CheckItem.AfterCheckEventArgs e)
        {
            if (sender is not DocumentVM dvm) return;
            // Copies this node's state, including null, to each direct child; nothing happens when
            // there are no children.
            if (dvm.Collection == null || dvm.Amount == 0) return;
            foreach (var child in dvm.Collection)
            {
                child.IsChecked = dvm.IsChecked;
            }
        }

        #endregion
    }
}
