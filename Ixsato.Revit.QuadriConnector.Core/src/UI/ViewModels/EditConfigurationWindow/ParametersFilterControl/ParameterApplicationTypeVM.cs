/*
 * Represents one parameter application type within a document as a check-tree node. The
 * constructor keeps the document's valid writable instance parameters that pass
 * ParameterFilterHelper.Filter and belong to this type. It then adds one ParameterGroupVM per
 * group type among those that can hold a value, sorted by group label. When the node is placed
 * under a DocumentVM, it reconciles that parent with the document nodes the category already
 * holds.
 */
using Ixsato.Revit.DB;
using Ixsato.Revit.QuadriConnector.Core.DB;
using Ixsato.Revit.QuadriConnector.Core.UI.ObjectModel;
using Autodesk.Revit.DB;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.EditConfigurationWindow.ParametersFilterControl
{
    public class ParameterApplicationTypeVM : TreeCheckItem, ICompareHeader
    {
        #region Fields

        private readonly RevitDocumentInformation _documentInformation;
        private DocumentVM _parentDocumentVM = null!;
        private ParameterApplicationType _parameterApplicationType;
        private ReadOnlyCollection<Parameter>? _parameters;

        #endregion

        #region Constructors

        public ParameterApplicationTypeVM(RevitDocumentInformation documentInformation,
            ParameterApplicationType parameterApplicationType)
        {
            ArgumentNullException.ThrowIfNull(documentInformation);
            _documentInformation = documentInformation;
            ParameterApplicationType = parameterApplicationType;
            _initializeParameters();
            _initializeParameterGroupVM();
            ParentChanged += ParameterApplicationTypeVM_ParentChanged;
        }

        #endregion

        #region Properties

        public ParameterApplicationType ParameterApplicationType
        {
            get => _parameterApplicationType;
            private set => _parameterApplicationType = value;
        }

        string ICompareHeader.Header => ParameterApplicationType.CastToEnumValue<ParameterApplicationType>()!.Value.Header();
        public ReadOnlyCollection<Parameter>? Parameters
        {
            get => _parameters;
            private set => _parameters = value;
        }

        #endregion

        #region Private methods

        private void _updateAscendentInfo()
        {
            // If the category already lists a DocumentVM for an equal document, that node becomes
            // the parent reference and nothing is added. Otherwise this node adds itself to the
            // given parent and looks the document up again, falling back to that parent.
            if (_parentDocumentVM.CategoryVM.ParametersFilter.Any(p => p.DocumentInformation == _documentInformation))
            {
                _parentDocumentVM = _parentDocumentVM.CategoryVM.ParametersFilter
                    .First(p => p.DocumentInformation == _documentInformation);
                return;
            }

            var parent = _parentDocumentVM;
            parent.Add(this);
            _parentDocumentVM = _parentDocumentVM.CategoryVM.ParametersFilter
                .FirstOrDefault(p => p.DocumentInformation == _documentInformation) ?? parent;
        }

        private void _initializeParameters()
        {
            Parameters = _documentInformation.Document!.GetInstanceValidWritableParameters();
            // Replaces the full list assigned on the previous line with the filtered one.
            Parameters = new ReadOnlyCollection<Parameter>(Parameters.Where(ParameterFilterHelper.Filter)
                .Where(_ => _.IsParameterApplicationType(_documentInformation.Document!, ParameterApplicationType))
                .ToList());
        }

        private void _initializeParameterGroupVM()
        {
            var parameterGroups = Parameters!
                .Where(p => p.CanHaveValue())
                .GroupBy(p => p.Definition.GetGroupTypeId())
                .OrderBy(g => LabelUtils.GetLabelForGroup(g.Key))
                .Select(g => g.Key);
            foreach (var parameterGroup in parameterGroups)
                Add(new ParameterGroupVM(_documentInformation, parameterGroup, ParameterApplicationType));
        }

        private void ParameterApplicationTypeVM_ParentChanged(object? sender, PropertyChangedEventArgs<TreeCheckItem> e)
        {
            // The cast throws InvalidCastException when the new parent is not a DocumentVM, and
            // e.Current is expected to be non-null.
            _parentDocumentVM = (DocumentVM)e.Current!;
            _updateAscendentInfo();
        }

        #endregion
    }
}
