/*
 * Validates XML streams against an XSD schema and converts objects to and from XML with
 * XmlSerializer. Both Deserialize overloads remember the caller's stream position, read from the
 * start and seek back in a finally block. The schema overload first runs IsVAlidXml and throws its
 * first error. With throwError set, the private handlers turn unknown attributes, elements and
 * nodes, and unreferenced objects, into exceptions; they are attached for that one call only.
 * Every reader and writer is created with leaveOpen, so the caller keeps ownership of the streams.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Ixsato.Revit.Helpers
{
  public class XmlSerializationHelper
  {
    /// <summary>
    /// Loads the whole document into an XDocument and validates it against the schema. Only
    /// Error-severity events mark it invalid and are collected with their line and position;
    /// warnings are ignored.
    /// </summary>
    public static bool IsVAlidXml(Stream xmlStream, Stream xsdStream, string xmlNamespace, out IEnumerable<XmlSchemaException> exceptions, Encoding encoding = null)
    {
      bool xmlIsValid = true;

      List<XmlSchemaException> lExceptions = new List<XmlSchemaException>();

      if (encoding == null)
        encoding = Encoding.UTF8;

      long lOr = xmlStream.Seek(0, SeekOrigin.Begin);
      long lOr2 = xsdStream.Seek(0, SeekOrigin.Begin);
      XmlSchemaSet sc;
      XmlReader reader;

      try
      {
        xmlStream.Seek(0, SeekOrigin.Begin);
        xsdStream.Seek(0, SeekOrigin.Begin);
        // detectEncodingFromByteOrderMarks is true, so a byte order mark overrides the given
        // encoding. leaveOpen is also true, so disposing these readers does not close the streams.
        using (StreamReader sr = new StreamReader(xmlStream, encoding, true, 1024, true))
        using (StreamReader srxsd = new StreamReader(xsdStream, encoding, true, 1024, true))
        {
          // SetLineInfo gives the validation errors the line numbers and positions copied into the
          // collected messages.
          XDocument doc = XDocument.Load(sr, LoadOptions.PreserveWhitespace | LoadOptions.SetBaseUri | LoadOptions.SetLineInfo);

          // With XmlResolver set to null, this reader does not fetch external resources referenced
          // from the schema text.
          reader = new XmlTextReader(srxsd) { XmlResolver = null };
          sc = new XmlSchemaSet();
          sc.Add(xmlNamespace, reader);

          doc.Validate(sc, (obj, e) =>
          {
            if (e.Severity == XmlSeverityType.Error)
            {
              xmlIsValid = false;
              lExceptions.Add(new XmlSchemaException(e.Message + string.Format(" (ligne {0} ,Position {1})", e.Exception.LineNumber, e.Exception.LinePosition), e.Exception, e.Exception.LineNumber, e.Exception.LinePosition));
            }
          });
        }
      }
      finally
      {
        sc = null;
        reader = null;
      }

      xmlStream.Seek(lOr, SeekOrigin.Begin);
      xmlStream.Seek(lOr2, SeekOrigin.Begin);

      exceptions = lExceptions;

      return xmlIsValid;
    }

    public static T Deserialize<T>(Stream xmlStream, Encoding encoding = null, bool throwError = true) where T : class
    {
      // -1 marks that no position was read. If the first Seek throws, the finally block skips the
      // restore.
      long position = -1;
      if (xmlStream is null)
        throw new ArgumentNullException(nameof(xmlStream));

      if (encoding == null)
        encoding = Encoding.UTF8;

      try
      {
        // Seeking by 0 from Current returns the present position without moving the stream.
        position = xmlStream.Seek(0, SeekOrigin.Current);
        xmlStream.Seek(0, SeekOrigin.Begin);

        XmlSerializer s = new XmlSerializer(typeof(T));
        XmlReaderSettings settings = new XmlReaderSettings();
        using (var sr = new StreamReader(xmlStream, encoding, true, 1024, true))
        using (XmlReader reader = XmlReader.Create(sr, settings))
        {
          // The handlers go on the serializer before reading and come off in the inner finally,
          // even when Deserialize throws.
          if (throwError)
          {
            s.UnknownAttribute += xs_UnknownAttribute;
            s.UnknownElement += xs_UnknownElement;
            s.UnknownNode += xs_UnknownNode;
            s.UnreferencedObject += xs_UnreferencedObject;
          }
          try
          {
            return s.Deserialize(reader) as T;
          }
          finally
          {
            if (throwError)
            {
              s.UnknownAttribute -= xs_UnknownAttribute;
              s.UnknownElement -= xs_UnknownElement;
              s.UnknownNode -= xs_UnknownNode;
              s.UnreferencedObject -= xs_UnreferencedObject;
            }
          }
        }
      }
      finally
      {
        if (position != -1)
          xmlStream.Seek(position, SeekOrigin.Begin);
      }
    }

    public static T Deserialize<T>(Stream xmlStream, Stream xsdStream, Encoding encoding = null, bool throwError = true) where T : class
    {
      // Both positions use -1 to mean not yet read, and each stream is restored on its own.
      long xmlPosition = -1;
      long xsdPosition = -1;
      if (xmlStream is null)
        throw new ArgumentNullException(nameof(xmlStream));

      if (xsdStream is null)
        throw new ArgumentNullException(nameof(xsdStream));

      if (encoding == null)
        encoding = Encoding.UTF8;

      try
      {
        xmlPosition = xmlStream.Seek(0, SeekOrigin.Current);
        xsdPosition = xsdStream.Seek(0, SeekOrigin.Current);
        xmlStream.Seek(0, SeekOrigin.Begin);
        xsdStream.Seek(0, SeekOrigin.Begin);

        // Validation runs with an empty target namespace. When it fails, the list holds at least
        // one exception, because the flag is cleared only where an exception is added.
        if (!IsVAlidXml(xmlStream, xsdStream, string.Empty, out IEnumerable<XmlSchemaException> exceptions))
        {
          throw exceptions.First();
        }

        XmlSerializer s = new XmlSerializer(typeof(T));
        XmlReaderSettings settings = new XmlReaderSettings();
        using (var sr = new StreamReader(xmlStream, encoding, true, 1024, true))
        using (XmlReader reader = XmlReader.Create(sr, settings))
        {
          if (throwError)
          {
            s.UnknownAttribute += xs_UnknownAttribute;
            s.UnknownElement += xs_UnknownElement;
            s.UnknownNode += xs_UnknownNode;
            s.UnreferencedObject += xs_UnreferencedObject;
          }
          try
          {
            return s.Deserialize(reader) as T;
          }
          finally
          {
            if (throwError)
            {
              s.UnknownAttribute -= xs_UnknownAttribute;
              s.UnknownElement -= xs_UnknownElement;
              s.UnknownNode -= xs_UnknownNode;
              s.UnreferencedObject -= xs_UnreferencedObject;
            }
          }
        }
      }
      finally
      {
        if (xmlPosition != -1)
          xmlStream.Seek(xmlPosition, SeekOrigin.Begin);
        if (xsdPosition != -1)
          xsdStream.Seek(xsdPosition, SeekOrigin.Begin);
      }
    }

    /// <summary>
    /// Writes the object with the chosen indenting and, by default, without the XML declaration.
    /// </summary>
    public static void Serialize<T>(T serializableObject, Stream stream, Encoding encoding = null, bool indent = true, bool omitXmlDeclaration = true)
    {
      if (encoding == null)
        encoding = Encoding.UTF8;
      XmlSerializer s = new XmlSerializer(typeof(T));
      XmlWriterSettings settings = new XmlWriterSettings { Indent = indent, OmitXmlDeclaration = omitXmlDeclaration };
      // A single empty prefix mapped to the empty namespace keeps XmlSerializer from adding its
      // default xsi and xsd namespace declarations.
      XmlSerializerNamespaces ns = new XmlSerializerNamespaces(new XmlQualifiedName[] { new XmlQualifiedName(string.Empty, string.Empty) });
      // This StreamWriter is opened with leaveOpen, so disposing it leaves the caller's
      // stream open.
      using (StreamWriter sw = new StreamWriter(stream, encoding, 1024, true))
      using (XmlWriter writer = XmlWriter.Create(sw, settings))
        s.Serialize(writer, serializableObject, ns);
    }

    #region Event Handlers
    /// <summary>
    /// Each handler throws InvalidOperationException carrying the event's name or id and, where the
    /// event has them, its line and position. This ends the running Deserialize call.
    /// </summary>
    private static void xs_UnreferencedObject(object sender, UnreferencedObjectEventArgs e)
    {
      throw new InvalidOperationException("UnreferencedObject : " + e.UnreferencedId + ")");
    }

    private static void xs_UnknownNode(object sender, XmlNodeEventArgs e)
    {
      throw new InvalidOperationException(string.Format("UnknownNode : {0} (Line {1}, Position {2})", e.Name, e.LineNumber, e.LinePosition));
    }

    private static void xs_UnknownElement(object sender, XmlElementEventArgs e)
    {
      throw new InvalidOperationException(string.Format("UnknownElement : {0} (Line {1}, Position {2})", e.Element.Name, e.LineNumber, e.LinePosition));
    }

    private static void xs_UnknownAttribute(object sender, XmlAttributeEventArgs e)
    {
      throw new InvalidOperationException(string.Format("UnknownAttribute : {0} (Line {1}, Position {2})", e.Attr.Name, e.LineNumber, e.LinePosition));
    }
    #endregion Event Handlers
  }
}
