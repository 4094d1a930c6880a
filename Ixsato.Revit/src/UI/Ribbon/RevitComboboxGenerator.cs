/*
 * Builds an Autodesk.Windows RibbonCombo for a RevitCombobox. Name and Id are copied and then
 * refreshed from the PropertyChanged handler. The item list, the current item and the enabled
 * state are WPF bindings to the combobox object, so the ribbon follows those properties without
 * the handler. Each entry is drawn through a DataTemplate, built in code, that shows its
 * DisplayText.
 */
using Autodesk.Revit.UI;
using Autodesk.Windows;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Ixsato.Revit.UI.Ribbon
{
    internal sealed class RevitComboboxGenerator : RevitRibbonItemGenerator
    {
        /// <summary>
        /// Both properties hide base members with typed casts; they assume the base holds a
        /// RevitCombobox and a RibbonCombo.
        /// </summary>
        private RevitCombobox RevitRibbonItem => (RevitCombobox)base.RevitRibbonItem;

        private RibbonCombo RibbonItemBase => (RibbonCombo)base.RibbonItemBase;

        internal override GeneratorMethodType GeneratorMethodType { get; } = GeneratorMethodType.AdWindows_Generator;

        internal override Autodesk.Windows.RibbonItem GenerateRibbonItemBase()
        {
            return new RibbonCombo();
        }

        internal override RibbonItemData GenerateRibbonItemData()
        {
            throw new NotImplementedException();
        }

        internal override void ConfigureRibbonItem()
        {
            this.RevitRibbonItem.PropertyChanged += this._revitCombobox_PropertyChanged;

            this._updateName();
            this._updateId();
            this.RibbonItemBase.ItemTemplate = this._createTemplateForItem();
            this.RibbonItemBase.ItemsSourceBinding = new Binding
            {
                Source = RevitRibbonItem,
                Path = new PropertyPath(nameof(RevitRibbonItem.Items))
            };
            // CurrentBinding follows SelectedItem, so the ribbon's current entry is whichever
            // IRevitComboboxItem the combobox holds.
            this.RibbonItemBase.CurrentBinding = new Binding
            {
                Source = RevitRibbonItem,
                Path = new PropertyPath(nameof(RevitRibbonItem.SelectedItem))
            };
            this.RibbonItemBase.IsEnabledBinding = new Binding
            {
                Source = RevitRibbonItem,
                Path = new PropertyPath(nameof(RevitRibbonItem.IsEnabled))
            };
        }

        /// <summary>
        /// Builds the template for one entry in code: a TextBlock bound to DisplayText of the
        /// entry's data context and centered vertically.
        /// </summary>
        private DataTemplate _createTemplateForItem()
        {
            DataTemplate template = new DataTemplate()
            {
                DataType = typeof(IRevitComboboxItem)
            };

            FrameworkElementFactory textBlockFactory = new FrameworkElementFactory(typeof(TextBlock));
            textBlockFactory.SetBinding(TextBlock.TextProperty, new Binding(nameof(IRevitComboboxItem.DisplayText)));
            textBlockFactory.SetValue(TextBlock.VerticalAlignmentProperty, VerticalAlignment.Center);

            template.VisualTree = textBlockFactory;

            return template;
        }

        private void _updateName()
        {
            this.RibbonItemBase.Name = this.RevitRibbonItem.Name;
        }

        private void _updateId()
        {
            // Uses the same composite format as the checkbox id: "CustomCtrl_%CustomCtrl_%"
            // followed by the tab title, panel title and item id, joined by %.
            this.RibbonItemBase.Id = $"CustomCtrl_%CustomCtrl_%{RevitRibbonElementAttribute.TabTitle}%{RevitRibbonElementAttribute.PanelTitle}%{this.RevitRibbonItem.Id}";
        }

        private void _revitCombobox_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only Name and Id are handled here, and a null or empty name refreshes both. Other
            // properties reach the ribbon through the bindings.
            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == nameof(RevitRibbonItem.Name))
            {
                this._updateName();
            }

            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == nameof(RevitRibbonItem.Id))
            {
                this._updateId();
            }
        }
    }
}
