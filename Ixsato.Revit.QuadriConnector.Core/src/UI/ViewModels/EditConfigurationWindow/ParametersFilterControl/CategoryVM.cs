/*
 * Builds the check-tree node for one Revit category in the edit-configuration window and keeps the
 * check states of its descendants in step. The constructor fills, in order, the per-document
 * parameter configuration, the ParametersFilter list of document nodes, the sub-category children
 * and the initial check state read from the custom configuration. When the node's check changes
 * while it is not committed, four update passes run in a fixed order to reset and recompute the
 * descendants' checks. GetConfigurationParameters merges the stored configuration for one document
 * with parameters taken from the custom connector configuration.
 */
using Ixsato.Core.Collections.Generic;
using Ixsato.Revit.QuadriConnector.Core.DB;
using Ixsato.Revit.QuadriConnector.Core.UI.ObjectModel;
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.EditConfigurationWindow.ParametersFilterControl
{
    public class CategoryVM : TreeCheckItem, ICompareHeader, ICompareElementId
    {
        #region Fields

        /// <summary>
        /// Shared edit context that supplies the custom configuration and the exported documents
        /// read during construction.
        /// </summary>
        private readonly EditConfigurationContext _context;
        private readonly SerializableCategory _serializedCategory;
        /// <summary>
        /// Parameter configuration keyed by document GUID; set once by _initializeParameters and
        /// read by GetConfigurationParameters, which assumes it is non-null.
        /// </summary>
        private Dictionary<Guid, SerializableParameters>? _parameters;
        private readonly Category _category;
        /// <summary>
        /// Document nodes owned by this category as parent; filled by _initializeParametersFilter.
        /// </summary>
        private ChildItemObservableCollection<CategoryVM, DocumentVM>? _parametersFilter;

        #endregion

        #region Constructors

        /// <summary>
        /// Order matters here: sub-category nodes are added before _initializeCheckState so that
        /// its closing passes can read their states. The handlers are attached last, so the
        /// IsChecked assignments made during initialization do not trigger the update passes in
        /// CategoryVM_AfterCheckedChanged.
        /// </summary>
        public CategoryVM(EditConfigurationContext context, Category category)
        {
            _context = context;
            _category = category;
            _serializedCategory = new SerializableCategory(category);
            _initializeParameters();
            _initializeParametersFilter();
            _initializeSubCategory();
            _initializeCheckState();
            AfterChecked += CategoryVM_AfterCheckedChanged;
            PropertyChanged += CategoryVM_PropertyChanged;
            ParentChanged += CategoryVM_ParentChanged;
        }

        #endregion

        #region Properties

        public Category Category => _category;
        string ICompareHeader.Header => _category.Name;
        long ICompareElementId.Id => _category.Id.Value();
        /// <summary>
        /// Non-null after construction, because _initializeParametersFilter runs in the
        /// constructor.
        /// </summary>
        public ChildItemObservableCollection<CategoryVM, DocumentVM> ParametersFilter => _parametersFilter!;
        public bool ParametersFilterIsInit => true;

        #endregion

        #region Public methods

        /// <summary>
        /// Hooks CollectionChanged on the child collection so that every add or remove raises
        /// PropertyChanged for Amount; a parent change does the same through
        /// CategoryVM_ParentChanged.
        /// </summary>
        protected override IChildItemObservableCollection<TreeCheckItem, TreeCheckItem> InitItemCollection()
        {
            var collection = base.InitItemCollection();
            collection.CollectionChanged += Items_CollectionChanged;
            return collection;
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Returns null unless all of these hold: there is a stored entry for the document, and the
        /// edit object exists with both ConnectorParameterGroup and ConnectorConfiguration set and
        /// has a Parameter entry for this category. A stored entry on its own is therefore never
        /// returned. Otherwise the parameters recorded for this document are appended to the first
        /// document list of the cloned entry.
        /// </summary>
        internal SerializableParameters? GetConfigurationParameters(RevitDocumentInformation document)
        {
            // Implicit conversion to the document GUID used as the dictionary key.
            DocumentGuid key = document;
            // When no key matches, FirstOrDefault on a dictionary yields a default pair whose
            // Value is null, which the next line turns into a null result.
            var config = _parameters!.FirstOrDefault(kvp => kvp.Key == key);
            if (config.Value == null) return null;

            var value = config.Value.Clone();
            if (value == null) return null;

            // Check if we have any custom configuration
            if (_context.CustomConfiguration.EditConfigurationObject == null)
                return null;
            var configurationObject = _context.CustomConfiguration.EditConfigurationObject;
            // Check if we are on the parameter group configure window
            if (configurationObject.ConnectorParameterGroup == null)
                return null;
            // Check if we are on the custom configure window
            if (configurationObject.ConnectorConfiguration == null)
                return null;
            // Check if custom configuration has custom parameters configuration
            var customConfigParameters = (from param in configurationObject.ConnectorConfiguration
                                          where param.ConfigurationType == ConfigurationType.Parameter
                                          where param.CategoryGuid == Category.Id.Value()
                                          select param).ToList();
            if (customConfigParameters.Count == 0)
                return null;

            // If the categories are the same, only take the shared parameters
            if (customConfigParameters[0].SerializableParameters == null)
                return null;
            // Takes the first serialized parameter of this category whose document list has an
            // entry for the same document. Only the first configuration entry found above is
            // searched.
            var order = (from param in customConfigParameters[0].SerializableParameters
                         where param.CategoryGuid == Category.Id.Value()
                         where param.SerializableDocumentParameters != null
                         where param.SerializableDocumentParameters!.Select(spi => spi.DocumentGuid).Contains(key)
                         select param).FirstOrDefault();

            // Runs only when that document list has a positive Capacity. Parameters from every
            // entry for this document are appended, in order, to the first document list of the
            // result; indexing that list throws if the result has none.
            if (order?.SerializableDocumentParameters is { Capacity: > 0 } and var docParams)
            {
                foreach (var doc in docParams.Where(di => di.DocumentGuid == key))
                {
                    foreach (var param in doc.Parameters)
                        value.SerializableDocumentParameters[0].Parameters.Add(param);
                }
            }

            return value;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// When an edit object exists with ConnectorParameterGroup explicitly false, its
        /// SerializedParameters dictionary is used and kept if it already holds this category. In
        /// every other case, including a dictionary without the category, the map is rebuilt from
        /// each exported document. For each document, the first serialized-parameter pair the
        /// category reports is taken, pairs with a null value are dropped, and the rest are
        /// flattened into their document entries keyed by DocumentGuid. ToDictionary throws if two
        /// entries share a DocumentGuid.
        /// </summary>
        private void _initializeParameters()
        {
            var value = _context.CustomConfiguration.EditConfigurationObject;
            if (_context.CustomConfiguration.EditConfigurationObject != null &&
                value.ConnectorParameterGroup != null &&
                value.ConnectorParameterGroup == false)
            {
                _parameters = value.SerializedParameters;
                if (value.SerializedParameters!.ContainsKey(_serializedCategory)) return;
            }

            _parameters = _context.ExportInformation!.SerializedDocuments!
                .Select(RevitDocumentInformation.Cast)
                .Select(di =>
                {
                    // FirstOrDefault on an empty result gives a default pair whose Value is null;
                    // the next Where removes it.
                    return _category
                        .GetSerializedParameters(di)!
                        .FirstOrDefault();
                })
                .Where(kvp => kvp.Value != null)
                .SelectMany(kvp => kvp.Value!.SerializableDocumentParameters)
                .ToDictionary(sdi => sdi.DocumentGuid,
                    sdi => new SerializableParameters(sdi));
        }

        /// <summary>
        /// Each sub-category becomes a fully constructed CategoryVM that builds its own
        /// sub-categories and check state before it is added as a child.
        /// </summary>
        private void _initializeSubCategory()
        {
            if (!_category.HasSubCategories()) return;

            foreach (var subCategory in _category.GetSubcategories())
            {
                Add(new CategoryVM(_context, subCategory));
            }
        }

        /// <summary>
        /// Only the first connector entry whose CategoryGuid equals this category's Id decides the
        /// state. ExportCategory false unchecks the node; true with no property groups checks and
        /// commits it; true with groups checks it and marks the matching groups and parameters;
        /// null unchecks it. With no matching entry, the state is left as it is. With neither a
        /// connector configuration nor an edit object, the node starts checked and committed.
        /// </summary>
        private void _initializeCheckState()
        {
            var customConfiguration = _context.CustomConfiguration;
            if (customConfiguration.ConnectorConfiguration != null)
            {
                var connectorInformations = customConfiguration.ConnectorConfiguration;
                foreach (var serializedCustomConnectorInformation in connectorInformations)
                {
                    if (_serializedCategory.Id == serializedCustomConnectorInformation.CategoryGuid)
                    {
                        if (serializedCustomConnectorInformation.ExportCategory == false)
                        {
                            IsChecked = false;
                            break;
                        }

                        if (serializedCustomConnectorInformation.ExportCategory == true)
                        {
                            if (serializedCustomConnectorInformation.SerializablePropertyGroup!.Count == 0)
                            {
                                IsChecked = true;
                                IsCommitted = true;
                                break;
                            }

                            IsChecked = true;
                            foreach (var child in Collection!)
                            {
                                foreach (var apt in child.Collection!)
                                {
                                    foreach (var parentGroup in apt.Collection!)
                                    {
                                        // Selects the non-removed child groups of top-level groups
                                        // (empty ParentGroupGuid) that match this application-type
                                        // node's type and the group node's TypeId.
                                        foreach (var group in from @group in serializedCustomConnectorInformation.SerializablePropertyGroup
                                                              where @group.ParentGroupGuid == Guid.Empty
                                                              where @group.ParentParameterApplicationType == (DB.ParameterApplicationType)apt.ParameterApplicationType
                                                              where parentGroup.ParameterGroupTypeId.TypeId == @group.ParameterGroupTypeId
                                                              where @group.ChildPropertyGroup != null
                                                              from childGroup in @group.ChildPropertyGroup
                                                              where childGroup is { Removed: false }
                                                              select childGroup)
                                        {
                                            // A child group matches the group node either by its
                                            // label or by its TypeId. Within a matching group, a
                                            // parameter node is checked only when a non-removed
                                            // entry has the same definition name and parameter
                                            // GUID.
                                            if (group.ParameterGroupTypeId == LabelUtils.GetLabelForGroup(parentGroup.ParameterGroupTypeId) || group.ParameterGroupTypeId == parentGroup.ParameterGroupTypeId.TypeId)
                                            {
                                                parentGroup.IsChecked = true;
                                                parentGroup.IsCommitted = true;
                                                foreach (var paramChild in parentGroup.Collection!)
                                                {
                                                    if (group.ChildPropertyGroup!.Any(p => p.Removed == false &&
                                                            p.PropertyGroupName == paramChild.Parameter.Definition.Name &&
                                                            p.ParameterGuid == paramChild.ParameterGuid))
                                                    {
                                                        paramChild.IsChecked = true;
                                                        paramChild.IsCommitted = true;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                List<PropertyGroup>? otherLabels = null;
                                                // Group nodes with an Invalid TypeId are matched by
                                                // header against the extra labels from
                                                // InformationHelper. Because of the &&
                                                // short-circuit, otherLabels is computed and
                                                // assigned only for such nodes, before it is used
                                                // inside the block.
                                                if (parentGroup.ParameterGroupTypeId.TypeId == ParameterGroupTypeId.Invalid &&
                                                    (otherLabels = InformationHelper.GetOtherLabels(serializedCustomConnectorInformation))!.Any(l => l.ParameterGroupTypeName == parentGroup.Header))
                                                {
                                                    parentGroup.IsChecked = true;
                                                    parentGroup.IsCommitted = true;
                                                    foreach (var paramChild in parentGroup.Collection!)
                                                    {
                                                        // A parameter is checked when any label with this
                                                        // header has a non-removed child with the same
                                                        // definition name and parameter GUID; all other
                                                        // parameters are skipped.
                                                        if (!otherLabels!.Any(l => l.ChildPropertyGroup!.Any(p =>
                                                                p.Removed == false &&
                                                                p.PropertyGroupName == paramChild.Parameter.Definition.Name &&
                                                                l.ParameterGroupTypeName == parentGroup.Header &&
                                                                p.ParameterGuid == paramChild.ParameterGuid)))
                                                            continue;
                                                        paramChild.IsChecked = true;
                                                        paramChild.IsCommitted = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                        }

                        // Reached only when ExportCategory is null.
                        IsChecked = false;
                        break;
                    }
                }
            }
            else if (_context.CustomConfiguration.EditConfigurationObject == null)
            {
                IsChecked = true;
                IsCommitted = true;
            }

            // Any child whose own children are all unchecked is unchecked and committed, and this
            // node becomes indeterminate (null). All returns true on an empty collection, so a
            // child with no children counts as all unchecked.
            foreach (var item in Collection!)
            {
                if (item.Collection!.All(d => d.IsChecked == false))
                {
                    item.IsChecked = false;
                    item.IsCommitted = true;
                    IsChecked = null;
                }
            }
            // When every child is unchecked, including when there are none, the node ends as null:
            // false is assigned and committed first, then replaced by null.
            if (Collection!.All(d => d.IsChecked == false))
            {
                IsChecked = false;
                IsCommitted = true;
                IsChecked = null;
            }

            // Clears the commit flag so that the AfterChecked handler, which returns early while
            // IsCommitted is true, reacts to later changes.
            IsCommitted = false;
        }

        /// <summary>
        /// Builds one checked DocumentVM per exported document, with a ParameterVM for each
        /// non-removed category parameter whose definition is internal. A document node is kept
        /// only if it ends up with children. Two passes then align export state by parameter GUID:
        /// a parameter that is valid in a family document makes the same parameter in each project
        /// document valid and unchecked, and the second pass does the reverse. The project pass
        /// runs first, so parameters it marks valid also feed the family pass.
        /// </summary>
        private void _initializeParametersFilter()
        {
            _parametersFilter = new ChildItemObservableCollection<CategoryVM, DocumentVM>(this);
            foreach (var serializedDocument in _context.ExportInformation!.SerializedDocuments!)
            {
                // Disposed at the end of each loop iteration.
                using var document = RevitDocumentInformation.Cast(serializedDocument);
                var parameters = Category.GetOrderedParameters(document)
                    .Where(p => p.Definition is InternalDefinition);

                DocumentVM di = new(document)
                {
                    IsChecked = true
                };

                foreach (var parameter in parameters.Where(p => p.Removed == false))
                {
                    ParameterVM p = new(serializedDocument.Id!.CastToEnumValue<DocumentId>()!.Value, parameter, serializedDocument.Title);

                    di.Add(p);
                }
                if (di.Collection!.Any())
                    ParametersFilter.Add(di);
            }

            foreach (var di in ParametersFilter.Where(di => di.DocumentInformation.IsFamily == false))
            {
                foreach (var validParameter in di.CategoryVM.ParametersFilter
                             .Where(d => d.DocumentInformation.IsFamily == true)
                             .SelectMany(d => d.Collection!)
                             .Where(para => di.Collection!.Any(p => p.ParameterGuid == para.ParameterGuid))
                             .Where(para => para.ExportType == ExportType.Valid))
                {
                    if (di.Collection!.FirstOrDefault(p => p.ParameterGuid == validParameter.ParameterGuid) is not
                        { } parameter)
                        continue;
                    parameter.ExportType = ExportType.Valid;
                    parameter.IsChecked = false;
                }
            }
            foreach (var di in ParametersFilter.Where(di => di.DocumentInformation.IsFamily == true))
            {
                foreach (var validParameter in di.CategoryVM.ParametersFilter
                             .Where(d => d.DocumentInformation.IsFamily == false)
                             .SelectMany(d => d.Collection!)
                             .Where(para => di.Collection!.Any(p => p.ParameterGuid == para.ParameterGuid))
                             .Where(para => para.ExportType == ExportType.Valid))
                {
                    if (di.Collection!.FirstOrDefault(p => p.ParameterGuid == validParameter.ParameterGuid) is not { } parameter)
                        continue;
                    parameter.ExportType = ExportType.Valid;
                    parameter.IsChecked = false;
                }
            }
        }

        /// <summary>
        /// First pass of CategoryVM_AfterCheckedChanged: unchecks each child and each of that
        /// child's children, so the later passes start from a cleared state.
        /// </summary>
        private void _updateParentCategoryTypeVM()
        {
            foreach (var child in Collection!)
            {
                foreach (var documentVM in child.Collection!)
                {
                    documentVM.IsChecked = false;
                }
                child.IsChecked = false;
            }
        }

        private void _updateChildsCategoryVM()
        {
            foreach (var child in Collection!)
            {
                _updateChildCategoryVM(child);
            }
        }

        /// <summary>
        /// Commits each child of the given node. A group, together with that child, is checked and
        /// committed when at least one of the group's parameters has a value whose GetValueString
        /// differs from ParameterValueVM.HumanReadable. The Where on aux is evaluated lazily, so
        /// once the first differing parameter sets aux, the rest of that group is skipped; aux
        /// starts as false again for each group.
        /// </summary>
        private void _updateChildCategoryVM(CategoryVM categoryVM)
        {
            foreach (var child in categoryVM.Collection!)
            {
                child.IsCommitted = true;
                foreach (var groupChild in child.Collection!)
                {
                    var aux = false;
                    foreach (var paramChild in groupChild.Collection!
                                 .Where(paramChild => !aux && paramChild.HaveValue)
                                 .Where(paramChild => paramChild.Parameter.GetValueString() !=
                                                      paramChild.ParameterValueVM.HumanReadable))
                    {
                        groupChild.IsChecked = true;
                        groupChild.IsCommitted = true;
                        child.IsChecked = true;
                        child.IsCommitted = true;
                        aux = true;
                    }
                }
            }
        }

        /// <summary>
        /// A parameter is unchecked when its child is unchecked, or when the child is checked, the
        /// group is unchecked and the value differs from HumanReadable. Every other parameter is
        /// checked. For example, a child that is null (indeterminate) leaves every parameter
        /// beneath it checked.
        /// </summary>
        private void _updateChildsParameters()
        {
            foreach (var child in Collection!)
            {
                foreach (var groupChild in child.Collection!)
                {
                    foreach (var paramChild in groupChild.Collection!)
                    {
                        if (child.IsChecked == false)
                        {
                            paramChild.IsChecked = false;
                            continue;
                        }

                        if (child.IsChecked == true &&
                            groupChild.IsChecked == false &&
                            paramChild.HaveValue &&
                            paramChild.Parameter.GetValueString() !=
                            paramChild.ParameterValueVM.HumanReadable)
                        {
                            paramChild.IsChecked = false;
                            continue;
                        }
                        paramChild.IsChecked = true;
                    }
                }
            }
        }

        /// <summary>
        /// If this node is unchecked, every child, group and parameter is unchecked. Otherwise, all
        /// descendants of unchecked children are unchecked; under checked or indeterminate
        /// children, only the parameters of unchecked groups are.
        /// </summary>
        private void _updateConfiguration()
        {
            if (IsChecked == false)
            {
                foreach (var child in Collection!)
                {
                    child.IsChecked = false;
                    foreach (var groupChild in child.Collection!)
                    {
                        groupChild.IsChecked = false;
                        foreach (var paramChild in groupChild.Collection!)
                            paramChild.IsChecked = false;
                    }
                }
                return;
            }

            foreach (var child in Collection!)
            {
                if (child.IsChecked == false)
                {
                    foreach (var groupChild in child.Collection!)
                    {
                        groupChild.IsChecked = false;
                        foreach (var paramChild in groupChild.Collection!)
                        {
                            paramChild.IsChecked = false;
                        }
                    }
                    continue;
                }

                foreach (var groupChild in child.Collection!)
                {
                    if (groupChild.IsChecked == false)
                    {
                        foreach (var paramChild in groupChild.Collection!)
                        {
                            paramChild.IsChecked = false;
                        }
                    }
                }
            }
        }

        private void CategoryVM_ParentChanged(object sender, PropertyChangedEventArgs<TreeCheckItem> e)
        {
            OnPropertyChanged(nameof(Amount));
        }

        /// <summary>
        /// Does nothing while IsCommitted is true. Otherwise the passes run in this order: clear
        /// all children, re-check the ones with changed values, set parameter checks from their
        /// ancestors, then enforce the unchecked branches.
        /// </summary>
        private void CategoryVM_AfterCheckedChanged(object? sender, CheckItem.AfterCheckEventArgs e)
        {
            if (IsCommitted)
                return;

            _updateParentCategoryTypeVM();
            _updateChildsCategoryVM();
            _updateChildsParameters();
            _updateConfiguration();
        }

        private void Items_CollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged(nameof(Amount));
        }

        private bool _isCurrentCategory(KeyValuePair<SerializableCategory, SerializableParameters?> kvp)
        {
            return kvp.Key == Category.Id.Value();
        }

        private void CategoryVM_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
        }

        #endregion
    }
}
