/*
 * Stores a Revit element id value as a plain long so it can be serialized and used as a keyed
 * item, with Key and CompareTo reading that same value.
 */
using Ixsato.Core;
using Ixsato.Core.Converters;
using Ixsato.Core.Events;
using Autodesk.Revit.DB;
using System;

namespace Ixsato.Revit.QuadriConnector.Core
{
    [Serializable]
    public class SerializableElementId : IKeyedItem<long>
    {
        [NonSerialized]
        private EventHandler<KeyChangedEventArgs<long>> _delegateKeyChanged;

        private long _id;

        public SerializableElementId()
        {
        }

        public SerializableElementId(SerializableElementId other)
        {
            // Copies through the Id setter, so the copy takes the same path as any later
            // assignment.
            this.Id = other.Id;
        }

        public long Id
        {
            get => _id;
            set
            {
                var oldValue = _id;

                _id = value;

                this.OnKeyChanged(oldValue);
            }
        }

        public long Key => _id;

        /// <summary>
        /// Orders by the raw id: an Id of 5 compared with 9 gives a negative result.
        /// </summary>
        public int CompareTo(long other) => this.Key.CompareTo(other);

        #region Events

        private void OnKeyChanged(long oldValue)
        {

        }

        public event EventHandler<KeyChangedEventArgs<long>> KeyChanged
        {
            add { }
            remove { }
        }

        #endregion
    }
}
