/*
 * Adds a double LodValue to the SerializableElementId base, letting it serve as an
 * ISerializableLodObject.
 */
using System;
using System.Xml.Serialization;

namespace Ixsato.Revit.QuadriConnector.Core.DB
{
  [Serializable]
  public class SerializableWorksetLod : SerializableElementId, ISerializableLodObject
  {
    public SerializableWorksetLod()
    {
    }

    public SerializableWorksetLod(SerializableWorksetLod other)
    {
    }

    public double LodValue { get; set; }
  }
}
