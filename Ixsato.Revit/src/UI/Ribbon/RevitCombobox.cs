/*
 * Defines an abstract ribbon combo box model, its AdWindows generator, and a base class for the
 * entries it lists. The model exposes Name, Id, Items, SelectedItem and IsEnabled with public
 * setters that notify only on real changes. The generator creates a RibbonCombo and copies Name
 * and Id now and again whenever the model reports them changed. It binds Items, SelectedItem and
 * IsEnabled directly to the model. Each entry is drawn as a TextBlock bound to its DisplayText, so
 * entries deriving from RevitComboboxItem update their shown text when DisplayText changes.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Ixsato.Core.Collections.Generic;
using Ixsato.Revit.Services;
using Autodesk.Revit.UI;
using Autodesk.Windows;

namespace Ixsato.Revit.UI.Ribbon;

[RevitRibbonItemGenerator(typeof(RevitComboboxGenerator))]
public abstract class RevitCombobox : RevitRibbonItem
{
    private string _name;
    private string _id;
    private IReadOnlyObservableCollection<IRevitComboboxItem> _items;
    private IRevitComboboxItem _selectedItem;
    /// <summary>
    /// Starts false and OnInitialized turns it on, so the combo is disabled until the item is
    /// initialized.
    /// </summary>
    private bool _isEnabled;

    #region Internal and protected methods

    /// <summary>
    /// Enables the combo before the base sets UIIsAlreadyInitialized.
    /// </summary>
    protected internal override void OnInitialized()
    {
        IsEnabled = true;
        base.OnInitialized();
    }

    #endregion

    #region Public properties

    public string Name
    {
        get => _name;
        set
        {
            if (_name == value)
            {
                return;
            }
            _name = value;
            OnPropertyChanged(nameof(Name));
        }
    }
    public string Id
    {
        get => _id;
        set
        {
            if (_id == value)
            {
                return;
            }
            _id = value;
            OnPropertyChanged(nameof(Id));
        }
    }
    public IReadOnlyObservableCollection<IRevitComboboxItem> Items
    {
        get => _items;
        set
        {
            if (_items == value)
            {
                return;
            }
            _items = value;
            OnPropertyChanged(nameof(Items));
        }
    }
    /// <summary>
    /// IsEnabled and the other properties compare values, but here == on the interface type
    /// compares references, so two distinct entries with the same text still count as a change.
    /// </summary>
    public IRevitComboboxItem SelectedItem
    {
        get => _selectedItem;
        set
        {
            if (_selectedItem == value)
            {
                return;
            }
            _selectedItem = value;
            OnPropertyChanged(nameof(SelectedItem));
        }
    }
    public bool IsEnabled
    {
        get => _isEnabled;
        set
        {
            if (_isEnabled == value)
            {
                return;
            }
            _isEnabled = value;
            OnPropertyChanged(nameof(IsEnabled));
        }
    }

    #endregion
}

internal sealed class RevitComboboxGenerator : RevitRibbonItemGenerator
{
    #region Private properties

    /// <summary>
    /// Hides the base members with typed casts of the same objects, so the rest of the generator
    /// works with RevitCombobox and RibbonCombo directly.
    /// </summary>
    private RevitCombobox RevitRibbonItem => (RevitCombobox)base.RevitRibbonItem;

    private RibbonCombo RibbonItemBase => (RibbonCombo)base.RibbonItemBase;

    #endregion

    #region Internal methods

    internal override Autodesk.Windows.RibbonItem GenerateRibbonItemBase()
        => new RibbonCombo();

    internal override RibbonItemData GenerateRibbonItemData()
        => throw new NotImplementedException();

    internal override void ConfigureRibbonItem()
    {
        RevitRibbonItem.PropertyChanged += _revitCombobox_PropertyChanged;

        _updateName();
        _updateId();
        RibbonItemBase.ItemTemplate = _createTemplateForItem();
        // Items, the current selection and the enabled state are WPF bindings to the model, so the
        // handler below needs no branches for them.
        RibbonItemBase.ItemsSourceBinding = new Binding { Source = RevitRibbonItem, Path = new System.Windows.PropertyPath(nameof(RevitCombobox.Items)) };
        RibbonItemBase.CurrentBinding = new Binding { Source = RevitRibbonItem, Path = new System.Windows.PropertyPath(nameof(RevitCombobox.SelectedItem)) };
        RibbonItemBase.IsEnabledBinding = new Binding { Source = RevitRibbonItem, Path = new System.Windows.PropertyPath(nameof(RevitCombobox.IsEnabled)) };
    }

    /// <summary>
    /// Builds the per-entry template in code: a vertically centred TextBlock whose Text binds to
    /// the DisplayText of whichever entry is its data context.
    /// </summary>
    private DataTemplate _createTemplateForItem()
    {
        var template = new DataTemplate
        {
            DataType = typeof(IRevitComboboxItem)
        };

        var factory = new FrameworkElementFactory(typeof(TextBlock));

        factory.SetBinding(TextBlock.TextProperty, new Binding(nameof(IRevitComboboxItem.DisplayText)));
        factory.SetValue(TextBlock.VerticalAlignmentProperty, VerticalAlignment.Center);

        template.VisualTree = factory;

        return template;
    }

    private void _updateName()
        => RibbonItemBase.Name = RevitRibbonItem.Name;

    /// <summary>
    /// Uses the same percent-separated Id scheme as the checkbox generator, with the model Id last.
    /// </summary>
    private void _updateId()
        => RibbonItemBase.Id = $"CustomCtrl_%CustomCtrl_%{RevitRibbonElementAttribute.TabTitle}%{RevitRibbonElementAttribute.PanelTitle}%{RevitRibbonItem.Id}";

    private void _revitCombobox_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // A null or empty name refreshes both Name and Id.
        if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == nameof(RevitRibbonItem.Name))
        {
            _updateName();
        }

        if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == nameof(RevitRibbonItem.Id))
        {
            _updateId();
        }
    }

    internal override GeneratorMethodType GeneratorMethodType { get; } = GeneratorMethodType.AdWindows_Generator;

    #endregion
}

public abstract class RevitComboboxItem : INotifyPropertyChanged, IRevitComboboxItem
{
    private string _displayText;

    public string DisplayText
    {
        get => _displayText;
        protected set
        {
            if (_displayText == value)
            {
                return;
            }
            _displayText = value;
            OnPropertyChanged(nameof(DisplayText));
        }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Raises one event per name given, in order; with no subscriber or no names, nothing is
    /// raised.
    /// </summary>
    protected void OnPropertyChanged(params string[] propertiesNames)
    {
        if (PropertyChanged == null)
        {
            return;
        }
        foreach (string propertyName in propertiesNames)
        {
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
