/*
 * Event data pairing an old and a new read-only observable collection of keys, both set once at
 * construction.
 */
namespace Ixsato.Core.Collections.Generic
{
    /// <summary>
    /// Neither argument is checked for null; each is stored as given.
    /// </summary>
    public class NotifyKeysPropertyChangedEventArgs<TKey>
    {
        //-----------------------

        #region Construction

        public NotifyKeysPropertyChangedEventArgs(IReadOnlyObservableCollection<TKey> oldValue, IReadOnlyObservableCollection<TKey> newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        #endregion


        //-----------------------

        #region Functions


        public IReadOnlyObservableCollection<TKey> OldValue { get; }
        public IReadOnlyObservableCollection<TKey> NewValue { get; }


        #endregion
    }
}
