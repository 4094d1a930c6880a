/*
 * Presents an element id as a parameter id: ParemeterId reads and writes the inherited Id, and the
 * explicit IKeyedItem key returns that same value.
 */
using Ixsato.Core;
using Ixsato.Core.Converters;
using Ixsato.Core.Events;
using Autodesk.Revit.DB;
using System;

namespace Ixsato.Revit.QuadriConnector.Core
{
    [Serializable]
    public class SerializableParameter : SerializableElementId, IKeyedItem<long>
    {
        public SerializableParameter()
            : base()
        {

        }

        public SerializableParameter(SerializableParameter other)
            : base(other)
        {
        }

        long IKeyedItem<long>.Key => ((long)ParemeterId);

        public long ParemeterId { get { return Id; } set { Id = value; } }

        #region Events

        /// <summary>
        /// Compares the two arguments only, not this instance's id.
        /// </summary>
        public long Compare(long x, long y)
        {
            return x.CompareTo(y);
        }

        /// <summary>
        /// Hides the base event with one whose handlers are kept in this field.
        /// </summary>
        [NonSerialized]
        private EventHandler<KeyChangedEventArgs<long>> _delegateKeyChanged;

        public new event EventHandler<KeyChangedEventArgs<long>> KeyChanged
        {
            add => this._delegateKeyChanged += value;
            remove => this._delegateKeyChanged -= value;
        }

        #endregion
    }
}
