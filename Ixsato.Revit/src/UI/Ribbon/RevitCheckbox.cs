/*
 * Abstract base for a ribbon checkbox whose state lives in change-notifying properties. Each
 * setter stores the value and raises PropertyChanged only when the value differs, so a generator
 * that listens or binds sees only real changes. Name, Id, Text and Description can be set only by
 * subclasses, while IsEnabled and IsChecked are public. OnInitialized puts the two flags back to
 * their defaults before the base marks the item initialized.
 */
using Ixsato.Core;
using Ixsato.Core.Extensions;
using Ixsato.Revit.Services;
using System.ComponentModel;

namespace Ixsato.Revit.UI.Ribbon
{
    /// <summary>
    /// Names RevitCheckboxGenerator as the generator that builds the ribbon control for this type
    /// and keeps it in step.
    /// </summary>
    [RevitRibbonItemGenerator(typeof(RevitCheckboxGenerator))]
    public abstract class RevitCheckbox : RevitRibbonItem
    {
        #region private variables

        private string _name;

        private string _id;

        private string _text;

        private string _description;

        /// <summary>
        /// Starts enabled, so a checkbox is usable even before OnInitialized runs.
        /// </summary>
        private bool _isEnabled = true;

        private bool _isChecked;

        #endregion

        #region protected methods

        /// <summary>
        /// Resets IsEnabled to true and IsChecked to false, each raising PropertyChanged only if it
        /// held a different value. It then calls the base, so UIIsAlreadyInitialized becomes true
        /// last.
        /// </summary>
        protected internal override void OnInitialized()
        {
            IsEnabled = true;
            IsChecked = false;

            base.OnInitialized();
        }

        #endregion

        #region public properties

        public virtual string Name
        {
            get => _name;
            protected set
            {
                // Strings compare by value, so assigning the same text again raises no event.
                if (_name == value)
                {
                    return;
                }

                _name = value;
                OnPropertyChanged(nameof(Name));
            }
        }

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

        public virtual bool IsEnabled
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
}
