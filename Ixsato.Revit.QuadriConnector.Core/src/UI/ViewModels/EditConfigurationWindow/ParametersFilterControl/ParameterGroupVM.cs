/*
 * Represents one parameter group type, under an application-type node, as a check-tree node that
 * holds ParameterVM children. The constructor first collects the group's parameters from the
 * document. It then creates a ParameterVM for each serialized parameter of the document that
 * matches one of them by name and passes ValidGroupParameters. When the node is given a parent, it
 * adds itself there unless a group with the same type id is already present. Every change to its
 * child collection raises PropertyChanged for Amount.
 */
using Ixsato.Core.Collections.Generic;
using Ixsato.Revit.DB;
using Ixsato.Revit.QuadriConnector.Core.DB;
using Ixsato.Revit.QuadriConnector.Core.UI.ObjectModel;
using Autodesk.Revit.DB;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.EditConfigurationWindow.ParametersFilterControl
{
    public class ParameterGroupVM : TreeCheckItem, ICompareHeader
    {
        #region Fields

        private readonly RevitDocumentInformation _documentInformation;
        /// <summary>
        /// Set from ParentChanged and read by _updateAscendentInfo.
        /// </summary>
        private ParameterApplicationTypeVM _parentParameterApplicationTypeVM = null!;
        private ForgeTypeId _ParameterGroupTypeId;
        private ReadOnlyCollection<Parameter>? _groupParameters;

        #endregion

        #region Constructors

        public ParameterGroupVM(RevitDocumentInformation documentInformation, ForgeTypeId parameterGroupTypeId,
            ParameterApplicationType parameterApplicationType)
        {
            ArgumentNullException.ThrowIfNull(documentInformation);
            _documentInformation = documentInformation;
            ParameterGroupTypeId = parameterGroupTypeId;
            _initializeGroupParameters(parameterApplicationType);
            _initializeParameterVM();
            ParentChanged += ParameterApplicationTypeVM_ParentChanged;
        }

        #endregion

        #region Properties

        public ForgeTypeId ParameterGroupTypeId
        {
            get => _ParameterGroupTypeId;
            private set => _ParameterGroupTypeId = value;
        }

        string ICompareHeader.Header => LabelUtils.GetLabelForGroup(ParameterGroupTypeId);
        public ReadOnlyCollection<Parameter>? GroupParameters
        {
            get => _groupParameters;
            private set => _groupParameters = value;
        }

        #endregion

        #region Public methods

        protected override IChildItemObservableCollection<TreeCheckItem, TreeCheckItem> InitItemCollection()
        {
            var collection = base.InitItemCollection();
            collection.CollectionChanged += delegate { OnPropertyChanged(nameof(Amount)); };
            return collection;
        }

        #endregion

        #region Private methods

        private void _updateAscendentInfo()
        {
            // Type ids are compared with ==, so a second node for the same group type is not added
            // to the parent.
            if (_parentParameterApplicationTypeVM.Collection!.OfType<ParameterGroupVM>().Any(p => p.ParameterGroupTypeId == ParameterGroupTypeId))
                return;

            var parent = _parentParameterApplicationTypeVM;
            parent.Add(this);
        }

        /// <summary>
        /// Group members come from the document's valid writable parameters of the node's
        /// application type.
        /// </summary>
        private void _initializeGroupParameters(ParameterApplicationType parameterApplicationType)
        {
            // Besides belonging to the application type, a parameter must pass
            // ParameterFilterHelper.Filter, be able to hold a value and belong to this node's
            // group type.
            GroupParameters = new ReadOnlyCollection<Parameter>(_documentInformation.Document!
                .GetInstanceValidWritableParameters()
                .Where(ParameterFilterHelper.Filter)
                .Where(p => p.CanHaveValue())
                .Where(_ => _.IsParameterGroupType(_documentInformation.Document!, ParameterGroupTypeId))
                .Where(_ => _.IsParameterApplicationType(_documentInformation.Document!, parameterApplicationType))
                .ToList());
        }

        private void _initializeParameterVM()
        {
            var serializedParameters = InformationHelper
                .GetSerializedParameters(_documentInformation)
                .Where(p => GroupParameters!.Any(p2 => p.Name == p2.Definition.Name))
                .Where(ParameterFilterHelper.ValidGroupParameters)
                .ToList();
            // For family documents, the name of the instance document's recent view is used, or
            // "Unknown" when there is no such view; the instance document is disposed after use.
            // Other documents use the active view's name.
            string viewName;
            if (_documentInformation.IsFamily)
            {
                using var doc = _documentInformation.GetInstanceDocument();
                var view = doc!.GetRecentView();
                viewName = view == null ? "Unknown" : view.Name;
            }
            else
            {
                viewName = _documentInformation.GetActiveView(true)!.Name;
            }
            foreach (var parameter in serializedParameters)
            {
                // Each ParameterVM wraps the first group member whose definition name equals the
                // serialized parameter's definition name; First throws if there is no such member.
                // The label is the document title for families and the view name otherwise.
                ParameterVM parameterVM = new(((DocumentId)_documentInformation.PersistentDocumentGuid)!.Value,
                    GroupParameters!.First(p => p.Definition.Name == parameter.Parameter!.Definition.Name),
                    _documentInformation.IsFamily ? _documentInformation.Title : viewName);

                Add(parameterVM);
            }
        }

        private void ParameterApplicationTypeVM_ParentChanged(object? sender, PropertyChangedEventArgs<TreeCheckItem> e)
        {
            _parentParameterApplicationTypeVM = (ParameterApplicationTypeVM)e.Current!;
            _updateAscendentInfo();
        }

        /// <summary>
        /// Filters ParameterGroups that should NOT be exported.
        /// To filter certain ParameterGroups you need to add them here.
        /// </summary>
        private bool _isExportableGroup(Parameter p)
        {
            // Returns false for the Identity Data, Analytical, Dimensions and Data groups, and
            // true for any other group id.
            return (p.Definition.GetGroupTypeId() is var id && id != GroupTypeId.IdentityData &&
                    id != GroupTypeId.Analytical && id != GroupTypeId.Dimensions &&
                    id != GroupTypeId.Data);
        }

        #endregion
    }
}
