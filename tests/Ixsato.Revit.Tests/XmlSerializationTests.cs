/*
 * Tests XmlSerializationHelper. An object is written to a stream and read back with validation
 * against an inline XSD, and XML whose Count is not an xs:int is reported as invalid or raises a
 * schema exception.
 */
using System.IO;
using System.Text;
using Ixsato.Revit.Helpers;
using Xunit;

namespace Ixsato.Revit.Tests;

public class XmlSerializationTests
{
    public class Settings
    {
        public string Name { get; set; }
        public int Count { get; set; }
    }

    private const string Xsd = @"<xs:schema xmlns:xs=""http://www.w3.org/2001/XMLSchema"">
  <xs:element name=""Settings""><xs:complexType><xs:sequence>
    <xs:element name=""Name"" type=""xs:string"" /><xs:element name=""Count"" type=""xs:int"" />
  </xs:sequence></xs:complexType></xs:element>
</xs:schema>";

    /// <summary>
    /// Each call makes a new UTF-8 stream, because reading consumes a stream's position.
    /// </summary>
    private static MemoryStream Text(string text) => new(Encoding.UTF8.GetBytes(text));

    [Fact]
    public void ObjectsRoundTripThroughOneStream()
    {
        using var stream = new MemoryStream();
        XmlSerializationHelper.Serialize(new Settings { Name = "Quadri", Count = 3 }, stream);
        // Rewinds so deserialization reads from the start of what was just written.
        stream.Position = 0;
        var read = XmlSerializationHelper.Deserialize<Settings>(stream, Text(Xsd));
        Assert.Equal(("Quadri", 3), (read.Name, read.Count));
    }

    [Fact]
    public void XmlAgainstItsSchemaReportsErrors()
    {
        const string bad = "<Settings><Name>Quadri</Name><Count>many</Count></Settings>";
        // "many" is not an xs:int, so validation fails and the errors come back through the out
        // list.
        Assert.False(XmlSerializationHelper.IsVAlidXml(Text(bad), Text(Xsd), "", out var errors));
        Assert.NotEmpty(errors);
        // Even with throwError false, the schema error surfaces as an XmlSchemaException.
        Assert.Throws<System.Xml.Schema.XmlSchemaException>(() => XmlSerializationHelper.Deserialize<Settings>(Text(bad), Text(Xsd), throwError: false));
    }
}
