/*
 * Defines an abstract ribbon checkbox model and the generator that turns it into an AdWindows
 * RibbonCheckBox. Subclasses set Name, Id, Text and Description through protected setters, and
 * anyone can set IsEnabled and IsChecked; each setter raises PropertyChanged only when the value
 * really changes. The generator creates the control and subscribes to the model's PropertyChanged.
 * It then copies the four text values across once and binds IsEnabled and IsChecked with WPF
 * bindings whose source is the model, so those two never pass through the change handler.
 * GenerateRibbonItemData throws NotImplementedException, so creation goes through
 * GenerateRibbonItemBase.
 */
using System;
using Ixsato.Revit.Services;
using System.ComponentModel;
using System.Security.Policy;
using Autodesk.Windows;
using System.Windows.Data;

namespace Ixsato.Revit.UI.Ribbon
{
    [RevitRibbonItemGenerator(typeof(RevitCheckboxGenerator))]
    public abstract class RevitCheckbox : RevitRibbonItem
    {
        /// <summary>
        /// Backing field for IsEnabled; it starts true, so the control is enabled even before
        /// OnInitialized runs.
        /// </summary>
        private bool _isEnabled = true;

        #region Internal and protected methods

        /// <summary>
        /// Resets the state to enabled and unchecked before the base sets UIIsAlreadyInitialized,
        /// so these defaults are in place once the item counts as initialized.
        /// </summary>
        protected internal override void OnInitialized()
        {
            this.IsEnabled = true;
            this.IsChecked = false;
            base.OnInitialized();
        }

        #endregion
        #region Public properties

        private string _name;
        public virtual string Name
        {
            get => _name;
            protected set
            {
                // Equal values return early, so no PropertyChanged is raised and the generator
                // does not rewrite the ribbon Name.
                if (_name == value)
                {
                    return;
                }
                _name = value;
                OnPropertyChanged(nameof(Name));
            }
        }

        private string _id;
        public virtual string Id
        {
            get => _id;
            protected set
            {
                if (_id == value)
                {
                    return;
                }
                _id = value;
                OnPropertyChanged(nameof(Id));
            }
        }

        private string _text;
        public virtual string Text
        {
            get => _text;
            protected set
            {
                if (_text == value)
                {
                    return;
                }
                _text = value;
                OnPropertyChanged(nameof(Text));
            }
        }

        private string _description;
        public virtual string Description
        {
            get => _description;
            protected set
            {
                if (_description == value)
                {
                    return;
                }
                _description = value;
                OnPropertyChanged(nameof(Description));
            }
        }

        public virtual bool IsEnabled {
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

        private bool _isChecked;
        public virtual bool IsChecked
        {
            get => _isChecked;
            set
            {
                if (_isChecked == value)
                {
                    return;
                }
                _isChecked = value;
                OnPropertyChanged(nameof(IsChecked));
            }
        }

        #endregion
    }

    /// <summary>
    /// Pairs one RevitCheckbox model with its RibbonCheckBox. RevitRibbonItem and RibbonItemBase
    /// come from the base generator and are cast here, so a mismatched pairing fails with
    /// InvalidCastException on first use.
    /// </summary>
    internal sealed class RevitCheckboxGenerator : RevitRibbonItemGenerator
    {
        #region Private properties

        private RevitCheckbox RevitCheckbox => (RevitCheckbox)RevitRibbonItem;

        private RibbonCheckBox RibbonCheckboxBase => (RibbonCheckBox)RibbonItemBase;

        #endregion

        #region Internal methods

        internal override RibbonItem GenerateRibbonItemBase()
            => new RibbonCheckBox();

        internal override Autodesk.Revit.UI.RibbonItemData GenerateRibbonItemData()
            => throw new NotImplementedException();

        internal override void ConfigureRibbonItem()
        {
            ((RevitCheckbox)RevitRibbonItem).PropertyChanged += RevitCheckbox_PropertyChanged;

            // Pushes the current values once, since the handler only reacts to later changes.
            _updateName();
            _updateId();
            _updateDescription();
            _updateText();
            // Bound rather than copied: the binding watches the model's PropertyChanged itself,
            // which is why the handler has no branch for IsEnabled or IsChecked.
            RibbonCheckboxBase.IsEnabledBinding = new Binding { Source = RevitCheckbox, Path = new System.Windows.PropertyPath(nameof(RevitCheckbox.IsEnabled)) };
            RibbonCheckboxBase.IsCheckedBinding = new Binding { Source = RevitCheckbox, Path = new System.Windows.PropertyPath(nameof(RevitCheckbox.IsChecked)) };
        }

        private void _updateName()
            => RibbonItemBase.Name = RevitCheckbox.Name;

        /// <summary>
        /// Joins tab title, panel title and model Id with percent signs; e.g. tab Tools, panel Edit
        /// and Id Snap give CustomCtrl_%CustomCtrl_%Tools%Edit%Snap.
        /// </summary>
        private void _updateId()
            => RibbonItemBase.Id = $"CustomCtrl_%CustomCtrl_%{RevitRibbonElementAttribute.TabTitle}%{RevitRibbonElementAttribute.PanelTitle}%{RevitCheckbox.Id}";

        private void _updateDescription()
            => RibbonItemBase.Description = RevitCheckbox.Description;

        private void _updateText()
            => RibbonItemBase.Text = RevitCheckbox.Text;

        private void RevitCheckbox_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A null or empty property name means all properties changed, so every branch runs and
            // all four values are copied again.
            if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == nameof(RevitCheckbox.Name))
            {
                _updateName();
            }

            if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == nameof(RevitCheckbox.Id))
            {
                _updateId();
            }
            if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == nameof(RevitCheckbox.Description))
            {
                _updateDescription();
            }
            if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == nameof(RevitCheckbox.Text))
            {
                _updateText();
            }
        }

        /// <summary>
        /// Reports AdWindows_Generator, which matches GenerateRibbonItemBase being the creation
        /// method implemented here.
        /// </summary>
        internal override GeneratorMethodType GeneratorMethodType { get; } = GeneratorMethodType.AdWindows_Generator;

        #endregion
    }
}
