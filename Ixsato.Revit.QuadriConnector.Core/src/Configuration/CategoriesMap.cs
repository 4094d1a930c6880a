/*
 * List of CategoryMap entries, written as repeated CategoryMap XML elements without a wrapper
 * element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Ixsato.Revit.QuadriConnector.Core.Configuration
{
  public class CategoriesMap
  {
    [XmlElement(Type = typeof (CategoryMap), ElementName = "CategoryMap")]
    public List<CategoryMap> categoriesMaps { get; set; }
  }
}
