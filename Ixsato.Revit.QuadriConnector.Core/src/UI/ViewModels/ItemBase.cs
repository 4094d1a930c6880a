/*
 * Base classes for tree or list items without a checkbox. ItemBase holds the header and raises
 * PropertyChanged through SetProperty; Item adds visibility and an enabled flag, and Item<T> adds
 * a Tag object, each setter notifying the same way.
 */
using System.ComponentModel;

namespace Ixsato.Revit.QuadriConnector.Core.UI.ViewModels
{
    /// <summary>
    /// Represents an item
    /// </summary>
    public abstract partial class ItemBase : System.Windows.Threading.DispatcherObject, INotifyPropertyChanged
    {
        #region Properties

        private string _header;

        public string Header
        {
            get => _header;
            set => SetProperty(ref _header, value);
        }

        #endregion Properties

        #region Constructors

        public ItemBase()
        {
        }

        public ItemBase(string header)
        {
            _header = header;
        }

        #endregion Constructors

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises one event per name, in the order passed; no names means no event.
        /// </summary>
        protected void OnPropertyChanged(params string[] PropertyNames)
        {
            foreach (var propertyName in PropertyNames)
            {
                PropertyChanged?.Invoke(this, new(propertyName));
            }
        }

        #endregion INotifyPropertyChanged
    }


    /// <summary>
    /// Represents an item without checkbox.
    /// </summary>
    public class Item : ItemBase
    {
        #region Properties

        /// <summary>
        /// Starts Visible, so a new item shows until hidden.
        /// </summary>
        private System.Windows.Visibility _Visibility = System.Windows.Visibility.Visible;
        protected bool _IsEnabled = true;

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Item's constructors are protected, so it is only created through subclasses such as
        /// Item&lt;T&gt;, whose constructors are public.
        /// </summary>
        protected Item()
        {

        }

        protected Item(string header)
            : base(header)
        {

        }

        #endregion Constructors

        #region Properties

        public System.Windows.Visibility Visibility
        {
            get => _Visibility;
            set => SetProperty(ref _Visibility, value);
        }

        /// <summary>
        /// Virtual, so a subclass can change how the enabled state is read or stored.
        /// </summary>
        public virtual bool IsEnabled
        {
            get => _IsEnabled;
            set => SetProperty(ref _IsEnabled, value);
        }

        #endregion Properties
    }

    /// <summary>
    /// Represents an item with an associated object.
    /// </summary>
    public class Item<T> : Item
    {
        public T _tag = default;

        protected Item() : base() { }

        public Item(string header) : base(header) { }

        public Item(string header, T tag) : base(header)
        {
            // Assigned to the field directly, so no PropertyChanged is raised during construction.
            _tag = tag;
        }

        public T Tag
        {
            get => _tag;
            set => SetProperty(ref _tag, value);
        }

    }
}
