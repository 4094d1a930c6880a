/*
 * Represents one Revit document as a checkbox node whose tick is stored in the last selected
 * configuration's complete-model filters, keyed by document key. The tick is read on construction
 * and written back, with a settings save, after each change. A workshared document gets one child
 * WorksetVM per user workset. Once the node has a parent, its visibility follows the parent's tick
 * through BooleanAndConverter.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Ixsato.Core.Collections.Generic;
using Ixsato.Revit.QuadriConnector.Core.DB;
using Ixsato.Revit.QuadriConnector.Core.Properties;
using Ixsato.Revit.QuadriConnector.Core.UI.Converter;
using Ixsato.Revit.QuadriConnector.Core.UI.ObjectModel;
using Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.EditConfigurationWindow.ElementFilterControl;
using Autodesk.Revit.DB;
using Binding = System.Windows.Data.Binding;

// ReSharper disable once CheckNamespace
namespace Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.EditConfigurationWindow.CuttingModelControl;

public class DocumentVM : TreeCheckItem, ICompareHeader

{
    private readonly RevitDocumentInformation _documentInformation;

    public DocumentVM(RevitDocumentInformation documentInformation)
    {
        _documentInformation = documentInformation;
        Header = documentInformation.Document.Title;

        // The stored tick is read before the change handler is attached, so loading does not write
        // it back.
        _initializeIsChecked();
        AfterCheckedChanged += DocumentVM_AfterCheckedChanged;
        ParentChanged += DocumentVM_ParentChanged;
    }

    public RevitDocumentInformation DocumentInformation
    {
        get { return _documentInformation; }
    }

    /// <summary>
    /// Returns the lowercase title so OrderHeaderComparer sorts documents regardless of case. The
    /// public Header keeps the original case.
    /// </summary>
    string ICompareHeader.Header => this.Header.ToLower();

    private void _initializeIsChecked()
    {
        var settings = Ixsato.Revit.QuadriConnector.Core.Properties.Settings.Default;
        // Reads the last selected configuration, the one being edited.
        var item = settings.ConfigurationCollection.First(config => config.ConfigurationName == settings.LastSelectedConfiguration).CompleteModelFilters.FirstOrDefault(item => item.DocumentKey == DocumentInformation.DocumentKey);
        // A document with no stored entry starts unchecked.
        IsChecked = item?.IsChecked ?? false;
    }

    private void _updateConfiguration()
    {
        var settings = Ixsato.Revit.QuadriConnector.Core.Properties.Settings.Default;
        var configs = settings.ConfigurationCollection.First(config => config.ConfigurationName == settings.LastSelectedConfiguration);
        // The first tick of an unstored document creates its entry from the key's Uid, and later
        // changes update that same entry. Save then persists the whole settings store.
        var item = configs.CompleteModelFilters.FirstOrDefault(item => item.DocumentKey == _documentInformation.DocumentKey) ?? configs.CompleteModelFilters.Add(_documentInformation.DocumentKey.Uid);
        item.IsChecked = IsChecked;
        settings.Save();
    }

    protected override IChildItemObservableCollection<TreeCheckItem,TreeCheckItem> InitItemCollection()
    {
        // Worksets are appended to the base collection, so any items it already holds stay first.
        var retval = base.InitItemCollection();
        try
        {
            if(DocumentInformation.Document.IsWorkshared)
            {
                // OfKind(UserWorkset) keeps only user-created worksets. View, family and standard
                // worksets get no node.
                var worksetIds = new FilteredWorksetCollector(DocumentInformation.Document)
                                     .OfKind(WorksetKind.UserWorkset)
                                     .ToWorksetIds();

                foreach(var worksetId in worksetIds)
                {
                    // If a workset fails partway through the loop, the catch below keeps the
                    // worksets added before it.
                    retval.Add(new WorksetVM(DocumentInformation, worksetId));
                }
            }
        }
        catch (Exception)
        {
            // A document whose worksets cannot be read shows no worksets.
        }

        return retval;
    }

    private void DocumentVM_ParentChanged(object sender, PropertyChangedEventArgs<TreeCheckItem> e)
    {
        if(e?.NewValue == null) return;
        // The node shows only while its new parent is checked, with the value passed through
        // BooleanAndConverter. A null event or parent leaves the current binding in place.
        var binding = new Binding ( "IsChecked" )
        {
                Source = e.NewValue
              , Mode = BindingMode.OneWay
              , Converter = BooleanAndConverter.Instance
        };

        BindingOperations.SetBinding(this, IsVisibleProperty, binding);
    }

    private void DocumentVM_AfterCheckedChanged(object sender, CheckItem.AfterCheckEventArgs e)
    {
        _updateConfiguration();
    }
}
