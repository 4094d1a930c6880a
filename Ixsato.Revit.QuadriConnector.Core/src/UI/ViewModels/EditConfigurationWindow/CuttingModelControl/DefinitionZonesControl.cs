/*
 * Builds the definition-zone branch of a checkbox tree and keeps its ticks in the last selected
 * saved configuration. On construction it reads the active document's definition zones and seeds
 * the stored filter with them if it is empty. It then makes one child per zone, takes each child's
 * tick from that filter, and sorts the children by lowercase name. A tick change on any child or
 * on the branch rewrites the whole filter from the current children and saves it. Each child lists
 * model items when its helper allows, and its visibility follows its parent's tick.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Ixsato.Revit.QuadriConnector.Core.DB;
using Autodesk.Revit.DB;
using Binding = System.Windows.Data.Binding;


namespace Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.EditConfigurationWindow.CuttingModelControl;

public class DefinitionZonesVM : TreeCheckItem
{
    private readonly EditConfigurationContext _context;

    public DefinitionZonesVM(EditConfigurationContext context)
    {
        _context = context;

        _initializeDefinitionZonesFilter();
        AfterCheckedChanged += DefinitionZonesVM_AfterCheckedChanged;
    }

    private void _initializeDefinitionZonesFilter()
    {
        var activeDocInformation = _context.ActiveDocumentInformation();
        var definitionZones      = activeDocInformation.GetDefinitionZoneInformation(GetMainProjectIfProvided: true);
        var settings             = Ixsato.Revit.QuadriConnector.Core.Properties.Settings.Default;
        // First throws if no configuration has the last selected name. The same lookup repeats in
        // _updateConfiguration.
        var serialConfig         = settings.ConfigurationCollection.First(item => item.ConfigurationName == settings.LastSelectedConfiguration);
        var dzFilter              = serialConfig.CuttingModelDefinitionZonesFilter;
        //if it's empty, cutting model filters configuration was not saved yet.
        if(dzFilter.IsEmpty)
        {
            // Seeds the empty filter with every zone, each carrying the wrapper's own IsChecked
            // state. It is saved at once so the next load finds it non-empty.
            var serializableDefinitionZone = definitionZones.Select(item => new SerializableDefinitionZone(item)).ToList();
            foreach(var definitionZone in serializableDefinitionZone)
            {
                dzFilter.Add(definitionZone.IsChecked, definitionZone);
            }

            serialConfig.Save();
        }

        // ToDictionary throws if two stored zones share a UniqueKey.
        var definitionZonesDict = dzFilter.ToDictionary(definitionZone => definitionZone.DefinitionZone.UniqueKey);

        // ReSharper disable once ForCanBeConvertedToForeach
        for(var index = 0; index < definitionZones.Count; index++)
        {
            Autodesk.Revit.DB.Element definitionZone = definitionZones[index];
            var definitionZoneVm = new DefinitionZoneVM(_context, definitionZone);

            bool is_checked;
            // A zone missing from the stored filter starts checked. For example, a zone added to
            // the model after the filter was saved shows ticked, while a stored zone keeps its
            // stored tick.
            is_checked = !definitionZonesDict.ContainsKey(definitionZone.UniqueId) || definitionZonesDict[definitionZone.UniqueId].IsChecked;
            definitionZoneVm.IsChecked = is_checked;

            // The handler is attached only after the initial tick is set, so loading does not
            // rewrite and save the configuration.
            definitionZoneVm.AfterCheckedChanged += (a, b) => _updateConfiguration();
            Items.Add(definitionZoneVm);
        }

        // Sorting by lowercase header orders names regardless of case, so "b" follows "A".
        Items.Sort(item => item.Header.ToLower());
    }

    private void _updateConfiguration()
    {
        var settings = Ixsato.Revit.QuadriConnector.Core.Properties.Settings.Default;
        var config   = settings.ConfigurationCollection.First(item => item.ConfigurationName == settings.LastSelectedConfiguration);

        // Clearing before rebuilding makes the filter match exactly the current children. Stored
        // zones that no longer have a child are dropped.
        config.CuttingModelDefinitionZonesFilter.Clear();
        // ReSharper disable once ForCanBeConvertedToForeach
        for(var index = 0; index < Items.Count; index++)
        {
            TreeCheckItem item = Items[index];
            var dzItem = item as DefinitionZoneVM;
            // Every child must be a DefinitionZoneVM. Any other item gives null here and fails on
            // the next member access.
            var serializable = new SerializableDefinitionZone(dzItem!.DefinitionZone);
            config.CuttingModelDefinitionZonesFilter.Add(dzItem.IsChecked, serializable);
        }

        config.Save();
    }

    private void DefinitionZonesVM_AfterCheckedChanged(object sender, CheckItem.AfterCheckEventArgs e)
    {
        _updateConfiguration();
    }
}

public class DefinitionZoneVM : TreeCheckItem
{
    private readonly EditConfigurationContext _context;

    public DefinitionZoneVM(EditConfigurationContext context, Autodesk.Revit.DB.Element definitionZone)
    {
        _context = context;
        DefinitionZone = definitionZone;
        Header = definitionZone.Name;

        Initialize();
        ParentChanged += DefinitionZoneVM_ParentChanged;
    }

    public Autodesk.Revit.DB.Element DefinitionZone
    {
        get;
        private set;
    }

    private void Initialize()
    {
        // The helper gets the zone, the active document information, empty id lists and an invalid
        // element id, and AddEditContext attaches the editing context. Model items become ItemVM
        // children only while IRIIsEnabled is true.
        var ddca = new CreateDirectShapeHelper( DefinitionZone
                                         , _context.ActiveDocumentInformation()
                                         , null
                                         , new List<ElementId>()
                                         , new List<ElementId>()
                                         , Autodesk.Revit.DB.ElementId.InvalidElementId)
            .AddEditContext(_context);

        if(ddca.IRIIsEnabled)
            AddRdbItemCollection(ddca.IRIRevitModels().Select(item => new ItemVM(item, _context)));
    }

    private void DefinitionZoneVM_ParentChanged(object sender, PropertyChangedEventArgs<TreeCheckItem> e)
    {
        // When the node is detached, the event carries no new parent and any existing visibility
        // binding stays as it was.
        if(e == null || e.NewValue == null) return;
        // Binds this node's visibility one way to the new parent's IsChecked. The node shows while
        // the parent is ticked, and the binding never writes back to the parent.
        var binding = new Binding ( "IsChecked" )
        {
            Source = e.NewValue
                    , Mode = BindingMode.OneWay
        };

        BindingOperations.SetBinding(this, IsVisibleProperty, binding);
    }
}
