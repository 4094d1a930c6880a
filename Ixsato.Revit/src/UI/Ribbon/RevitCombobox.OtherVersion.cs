/*
 * Abstract base for a ribbon combo box whose items, current selection, enabled state, name and id
 * are change-notifying properties with public setters. Each setter raises PropertyChanged only
 * when the value differs. Items and SelectedItem are interface-typed, so == compares them by
 * reference, and changing elements inside the same collection raises no Items event here.
 * IsEnabled starts false, and OnInitialized turns it on before the base marks the item
 * initialized.
 */
using Ixsato.Core;
using Ixsato.Core.Collections.Generic;
using Ixsato.Revit.Services;

namespace Ixsato.Revit.UI.Ribbon
{
    [RevitRibbonItemGenerator(typeof(RevitComboboxGenerator))]
    public abstract class RevitCombobox : RevitRibbonItem
    {
        #region private variables

        private string _name;

        private string _id;

        private IReadOnlyObservableCollection<IRevitComboboxItem> _items;

        private IRevitComboboxItem _selectedItem;

        /// <summary>
        /// Defaults to false until OnInitialized or a caller sets it.
        /// </summary>
        private bool _isEnabled;

        #endregion

        #region protected methods

        protected internal override void OnInitialized()
        {
            // This goes through the setter, so a listener sees IsEnabled change from false to true
            // unless it was already true.
            this.IsEnabled = true;

            base.OnInitialized();
        }

        #endregion

        #region public properties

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

        /// <summary>
        /// Read-only observable collection; the ribbon combo reads it through the
        /// ItemsSourceBinding set up by the generator.
        /// </summary>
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
}
