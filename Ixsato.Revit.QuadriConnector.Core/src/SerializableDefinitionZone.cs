/*
 * Wraps a Revit element id for serialization, adding only the constructors; all members and
 * behaviour come from SerializableElementId.
 */
using System;

using Autodesk.Revit.DB;

namespace Ixsato.Revit.QuadriConnector.Core
{
    [Serializable]
    public class SerializableDefinitionZone : SerializableElementId
    {
        public SerializableDefinitionZone()
            : base()
        {

        }

        public SerializableDefinitionZone(SerializableDefinitionZone other)
            : base(other)
        {
        }
    }
}
