/*
 * Wraps one value of type T, serialized as an XML attribute named Value.
 */
using System.Xml.Serialization;

namespace Ixsato.Revit.QuadriConnector.Core.Configuration
{
  public class ValueElement<T>
  {
    public ValueElement()
    {
    }

    public ValueElement(ValueElement<T> other)
    {
    }

    [XmlAttribute]
    public T Value { get; set; }
  }
}
