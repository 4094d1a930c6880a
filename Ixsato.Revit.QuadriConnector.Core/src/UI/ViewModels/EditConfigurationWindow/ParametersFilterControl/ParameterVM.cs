/*
 * Represents one Revit parameter as a checkable tree node in the parameter-filter tree. Its
 * starting check state comes from the current configuration's ParameterFilter for the document,
 * matched by document name, or from DefaultParameterFilter. After that, check and parent changes
 * are written back into the same ParameterFilter. The ParameterFilterValue used is chosen by the
 * Reference of the nearest ItemNameVM ancestor, which also supplies the filter description. While
 * the parameter filter is inactive, every handler returns at once.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Ixsato.Core.Collections.Generic;
using Ixsato.Revit.QuadriConnector.Core.DB;
using Ixsato.Revit.QuadriConnector.Core.UI.ObjectModel;
using Ixsato.Revit.QuadriConnector.Core.UI.ViewModels;
using Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.EditConfigurationWindow.ElementFilterControl;
using Ixsato.Revit.QuadriConnector.Resources;
using Ixsato.Revit.QuadriConnector.Resources.Command.UI.Views.ConfigurationWindow;
using Autodesk.Revit.DB;

namespace Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.EditConfigurationWindow.ParametersFilterControl
{
  public class ParameterVM : TreeCheckItem, ICompareHeader, ICompareElementId
  {
    #region Fields (2) 

    private readonly RevitDocumentInformation _documentInformation;
    /// <summary>
    /// Nearest DocumentCategoryVM or DocumentWorksetVM ancestor, set by _updateAscendentInfo.
    /// </summary>
    private DocumentVM _parentDocumentVM;

    #endregion Fields 

    #region Constructors (1) 

    public ParameterVM(RevitDocumentInformation documentInformation, Parameter parameter)
      : base(TreeCheckState.Checked)
    {
      _documentInformation = documentInformation;
      Parameter = parameter;
      _initialize();
    }

    #endregion Constructors 

    #region Properties (3) 

    public Parameter Parameter
    {
      get;
      private set;
    }

    string ICompareHeader.Header
    {
      get { return Parameter.Definition.Name; }
    }

    /// <summary>
    /// Uses the parameter's ElementId IntegerValue, widened to long.
    /// </summary>
    long ICompareElementId.Id
    {
      get { return Parameter.Id.IntegerValue; }
    }

    /// <summary>
    /// Returns true for every instance.
    /// </summary>
    public bool IsParameterType
    {
      get { return true; }
    }

    #endregion Properties 

    #region Methods (6) 

    // Private Methods (6) 

    private void _initialize()
    {
      // register events
      ParentChanged += ParameterVM_ParentChanged;

      // relación con los Document modificados
      AscendantChanged += ParameterVM_AscendantChanged;
      // The ancestor is looked up once at construction and again on each AscendantChanged while
      // the filter is active.
      _updateAscendentInfo();

      // initialize check state
      _initializeCheckState();

      // Hooked after the initial state is set, so that assignment does not write to the
      // configuration.
      AfterCheckedChanged += ParameterVM_AfterCheckedChanged;
    }

    private void _updateAscendentInfo()
    {
      var parent = Parent;
      while (parent != null)
      {
        var documentVM = parent as DocumentCategoryVM;
        if (documentVM != null)
        {
          _parentDocumentVM = documentVM;
          return;
        }

        var documentWorksetVM = parent as DocumentWorksetVM;
        if (documentWorksetVM != null)
        {
          _parentDocumentVM = documentWorksetVM;
          return;
        }

        parent = parent.Parent;
      }
    }

    private void _initializeCheckState()
    {
      var documentName = _documentInformation.Document.GetDocumentName();
      var configuration = ConfigurationManager.CurrentConfiguration;

      // With the filter inactive, the node keeps the base constructor's Checked state.
      if (configuration.ParameterFilterIsActivate == false)
        return;

      var parameterFilter = configuration.ParameterFilters
        .FirstOrDefault(v => v.DocumentName == documentName);
      // A document with no stored filter and a No default is unchecked before the parameter is
      // read at all.
      if (parameterFilter == null)
      {
        if (configuration.DefaultParameterFilter == ElementFilterType.No)
        {
          IsChecked = false;
          return;
        }
      }

      var element = Parameter.Element;
      var name = Parameter.Definition.Name;
      var value = Parameter.GetValue();

      // Without a stored filter, only Yes gives checked, and any other default gives unchecked.
      // With a stored filter, the filter's CheckParameterIsValid decides.
      if (parameterFilter == null)
      {
        if (configuration.DefaultParameterFilter == ElementFilterType.Yes)
        {
          IsChecked = true;
        }
        else
        {
          IsChecked = false;
        }
      }
      else
      {
        if (parameterFilter.CheckParameterIsValid(_documentInformation, element,
          name, value))
        {
          IsChecked = true;
        }
        else
        {
          IsChecked = false;
        }
      }
    }

    private void _updateConfiguration()
    {
      var documentName = _documentInformation.Document.GetDocumentName();
      var configuration = ConfigurationManager.CurrentConfiguration;

      if (configuration.ParameterFilterIsActivate == false)
        return;

      var parameterFilter = configuration.ParameterFilters
        .FirstOrDefault(v => v.DocumentName == documentName);
      // A filter for this document is added, with an empty Filters collection, before the
      // description check below. The entry therefore stays even when that check returns.
      if (parameterFilter == null)
        configuration.ParameterFilters.Add(
          parameterFilter = new ParameterFilter()
        {
          DocumentName = documentName,
          Filters = new ObservableCollection<ParameterFilterValue>()
        });

      string filterDescription = null;
      Reference currentReference = null;

      // The first ItemNameVM ancestor gives both the description and the Reference used to pick
      // the ParameterFilterValue.
      var parent = Parent;
      while (parent != null)
      {
        var parameterFilterName = parent as ItemNameVM;
        if (parameterFilterName != null)
        {
          filterDescription = parameterFilterName.FilterDescription;
          currentReference = parameterFilterName.Reference;
          break;
        }

        parent = parent.Parent;
      }

      if (string.IsNullOrEmpty(filterDescription))
        return; // something is wrong

      var element = Parameter.Element;
      var name = Parameter.Definition.Name;
      var parameterFilterValue = parameterFilter.Filters.FirstOrDefault(
        v => v.Reference == currentReference);

      // Only true counts as checked; false and null both take the unchecking path.
      if (IsChecked.GetValueOrDefault(false))
      {
        var value = Parameter.GetValue();

        string configurationValue = null;
        if (parameterFilterValue != null)
          configurationValue = parameterFilterValue.FilterValue;

        var parameterFilterItem = new ParameterFilterItem(element, name, value)
        {
          Description = filterDescription,
          Reference = currentReference
        };

        // With no stored value string, a ParameterFilterValue is created only if none exists for
        // this Reference. An existing blank one is left as it is.
        if (string.IsNullOrWhiteSpace(configurationValue))
        {
          if (parameterFilterValue == null)
            parameterFilter.Filters.Add(
              parameterFilterValue =
                  ParameterFilterValue.Create(currentReference, parameterFilterItem))
              ;
        }
        else
        {
          // If the parsed stored value equals this item, the matching list entry is set to Yes and
          // the list is written back. Otherwise the item's string is added and the result replaces
          // FilterValue.
          var itemValue = Value.Parse(configurationValue);
          if (parameterFilterItem.Equals(itemValue))
          {
            var list = parameterFilterValue.GetFilterList();
            var find = list.FirstOrDefault(v => v.Equals(parameterFilterItem));
            if (find != null)
              find.ItemStatus = ElementFilterType.Yes;
            parameterFilterValue.SetFilterList(list);
          }
          else
            parameterFilterValue.FilterValue = parameterFilterValue.AddFilterValue(
              parameterFilterItem.ToString());
        }
      }
      else
      {
        // Unchecking with no ParameterFilterValue for this Reference records nothing.
        var configurationValue = parameterFilterValue;
        if (configurationValue == null)
          return;

        var list = configurationValue.GetFilterList();
        // Entries are matched by element id and parameter name, not by value.
        var filter = list.FirstOrDefault(
          v => v.Element.IdInt == element.Id.IntegerValue && v.Name == name);
        if (filter == null)
        {
          // A missing entry is added with a null value and status No, so the exclusion is stored
          // explicitly.
          var parameterFilterItem = new ParameterFilterItem(element, name, null)
          {
            Description = filterDescription,
            Reference = currentReference
          };
          parameterFilterItem.ItemStatus = ElementFilterType.No;
          list.Add(parameterFilterItem);
        }
        else
        {
          filter.ItemStatus = ElementFilterType.No;
        }
        // The changed list is stored back through SetFilterList.
        configurationValue.SetFilterList(list);
      }
    }

    private void ParameterVM_ParentChanged(object sender, PropertyChangedEventArgs<TreeCheckItem> e)
    {
      // Cas en què s'desactiva la caràcterística però l'usuari continua fent click sobre elementSets de Treeview.
      if (ConfigurationManager.CurrentConfiguration.ParameterFilterIsActivate == false)
        return;

      // Moving the node to another parent rewrites its entry under the new ancestor's Reference.
      _updateConfiguration();
    }

    private void ParameterVM_AscendantChanged(object sender, EventArgs e)
    {
      // Cas en què s'desactiva la caràcterística però l'usuari continua fent click sobre elementSets de Treeview.
      if (ConfigurationManager.CurrentConfiguration.ParameterFilterIsActivate == false)
        return;

      _updateAscendentInfo();
    }

    private void ParameterVM_AfterCheckedChanged(object sender, CheckItem.AfterCheckEventArgs e)
    {
      // Cas en què s'desactiva la caràcterística però l'usuari continua fent click sobre elementSets de Treeview.
      if (ConfigurationManager.CurrentConfiguration.ParameterFilterIsActivate == false)
        return;

      _updateConfiguration();
    }

    #endregion Methods 
  }
}
