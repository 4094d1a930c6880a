/*
 * Collection of SerializableParameter items sorted and keyed by long, with an extra
 * TypeSelectedParameters property that travels alongside the items.
 */
using System;
using System.Xml.Serialization;
using Ixsato.Core.Collections.Generic;

namespace Ixsato.Revit.QuadriConnector.Core.DB
{
  [Serializable]
  public class SerializableParameters : SortedKeyedCollection<long, SerializableParameter>
  {
    public SerializableParameters()
    {
    }

    public SerializableParameters(SerializableParameters other)
    {
    }

    public TypeSelectedParameters TypeSelectedParameters { get; set; }
  }
}
