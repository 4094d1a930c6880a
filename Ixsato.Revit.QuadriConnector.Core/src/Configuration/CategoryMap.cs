/*
 * Pairs a NovaPoint name with a Revit name, both read and written as XML attributes.
 */
using System.Xml.Serialization;
using Autodesk.Revit.DB;

namespace Ixsato.Revit.QuadriConnector.Core.Configuration
{
  public class CategoryMap
  {
    [XmlAttribute]
    public string NovaPoint { get; set; }

    [XmlAttribute]
    public string Revit { get; set; }

    /// <summary>
    /// Excluded from XML, so deserializing leaves this at its default until code sets it.
    /// </summary>
    [XmlIgnore]
    public BuiltInCategory RevitCategory { get; set; }
  }
}
