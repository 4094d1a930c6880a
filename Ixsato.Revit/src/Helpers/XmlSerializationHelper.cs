/*
 * Validates XML streams against an XSD schema and converts between XML and objects with
 * XmlSerializer. Readers and writers are opened with leaveOpen, so the caller keeps ownership of
 * every stream, and both Deserialize overloads rewind to the start and put the stream back at the
 * position they found. The schema-checked Deserialize runs IsVAlidXml first and throws its first
 * error before reading any object. With throwError true, the private handlers are attached to the
 * serializer's unknown-content events so that unexpected attributes, elements, nodes or
 * unreferenced objects end deserialization with an exception.
 */
namespace Ixsato.Revit.Helpers
{
   using System;
   using System.Collections.Generic;
   using System.IO;
   using System.Linq;
   using System.Text;
   using System.Xml;
   using System.Xml.Linq;
   using System.Xml.Schema;
   using System.Xml.Serialization;

   public class XmlSerializationHelper
   {
      /// <summary>
      /// Loads the whole XML into an XDocument with line information, adds the XSD to a schema set
      /// under xmlNamespace and validates, collecting only Error-severity messages while warnings
      /// are ignored. Returns false with at least one exception when any error occurs, otherwise
      /// true with an empty list; malformed XML or XSD throws from loading instead of being
      /// reported.
      /// </summary>
      public static bool IsVAlidXml(Stream xmlStream, Stream xsdStream, string xmlNamespace, out IEnumerable<XmlSchemaException> exceptions, Encoding encoding = null)
      {
         var xmlIsValid = true;
         var lExceptions = new List<XmlSchemaException>();
         if (encoding == null)
         {
            encoding = Encoding.UTF8;
         }

         // Seek(0, Begin) returns the new position, 0, so both saved positions are the start and
         // the streams end up rewound after validation.
         var xmlStreamPosition = xmlStream.Seek(0, SeekOrigin.Begin);
         var xsdStreamPosition = xsdStream.Seek(0, SeekOrigin.Begin);

         xmlStream.Seek(0, SeekOrigin.Begin);
         xsdStream.Seek(0, SeekOrigin.Begin);
         // leaveOpen true lets the readers be disposed without closing the caller's streams, and
         // with byte order mark detection on, a mark in the stream takes precedence over encoding.
         using (var tr = new StreamReader(xmlStream, encoding, true, 1024, true))
         {
            using (var trxsd = new StreamReader(xsdStream, encoding, true, 1024, true))
            {
               var source = XDocument.Load(tr, LoadOptions.PreserveWhitespace | LoadOptions.SetBaseUri | LoadOptions.SetLineInfo);
               // With XmlResolver null, the schema reader does not fetch external resources the
               // XSD refers to.
               var txr = new XmlTextReader(trxsd) { XmlResolver = null };
               var schema = new XmlSchemaSet();
               schema.Add(xmlNamespace, txr);
               source.Validate(schema, (obj, e) =>
               {
                  if (e.Severity == XmlSeverityType.Error)
                  {
                     xmlIsValid = false;
                     // The line and position are appended to the message text and also passed to
                     // the new exception, so callers can read them either way.
                     lExceptions.Add(new XmlSchemaException(e.Message + string.Format(" (ligne {0} ,Position {1})", e.Exception.LineNumber, e.Exception.LinePosition), e.Exception, e.Exception.LineNumber, e.Exception.LinePosition));
                  }
               }
                  );
            }
         }

         xmlStream.Seek(xmlStreamPosition, SeekOrigin.Begin);
         xsdStream.Seek(xsdStreamPosition, SeekOrigin.Begin);

         exceptions = lExceptions;
         return xmlIsValid;
      }

      /// <summary>
      /// Records the current position, rewinds, deserializes from the start, and seeks back in
      /// finally even when deserialization throws.
      /// </summary>
      public static T Deserialize<T>(Stream xmlStream, Encoding encoding = null, bool throwError = true)
         where T : class
      {
         // -1 marks a position that was never read, e.g. when Seek throws on a stream that cannot
         // seek, so the finally block does not try to restore it.
         long xmlStreamPosition = -1;
         if (xmlStream == null)
         {
            throw new ArgumentNullException("xmlStream");
         }

         if (encoding == null)
         {
            encoding = Encoding.UTF8;
         }

         try
         {
            xmlStreamPosition = xmlStream.Seek(0, SeekOrigin.Current);
            xmlStream.Seek(0, SeekOrigin.Begin);

            var serializer = new XmlSerializer(typeof(T));
            var settings = new XmlReaderSettings();

            using (var sreader = new StreamReader(xmlStream, encoding, true, 1024, true))
            {
               using (var reader = XmlReader.Create(sreader, settings))
               {
                  // A new serializer is built for each call, and the handlers are detached in the
                  // inner finally whether Deserialize returns or throws.
                  if (throwError)
                  {
                     serializer.UnknownAttribute += xs_UnknownAttribute;
                     serializer.UnknownElement += xs_UnknownElement;
                     serializer.UnknownNode += xs_UnknownNode;
                     serializer.UnreferencedObject += xs_UnreferencedObject;
                  }

                  try
                  {
                     // XmlSerializer raises the unknown-content events while reading, so with
                     // throwError true, content that does not map to T throws out of this call
                     // instead of being skipped.
                     return serializer.Deserialize(reader) as T;
                  }
                  finally
                  {
                     if (throwError)
                     {
                        serializer.UnknownAttribute -= xs_UnknownAttribute;
                        serializer.UnknownElement -= xs_UnknownElement;
                        serializer.UnknownNode -= xs_UnknownNode;
                        serializer.UnreferencedObject -= xs_UnreferencedObject;
                     }
                  }
               }
            }
         }
         finally
         {
            if (xmlStreamPosition != -1)
            {
               xmlStream.Seek(xmlStreamPosition, SeekOrigin.Begin);
            }
         }
      }

      /// <summary>
      /// Follows the same flow as the overload above but validates against the XSD first;
      /// validation passes string.Empty as the namespace and no encoding, so IsVAlidXml reads with
      /// UTF-8 whatever encoding is given here.
      /// </summary>
      public static T Deserialize<T>(Stream xmlStream, Stream xsdStream, Encoding encoding = null, bool throwError = true)
         where T : class
      {
         long xmlStreamPosition = -1;
         long xsdStreamPosition = -1;
         if (xmlStream == null)
         {
            throw new ArgumentNullException("xmlStream");
         }

         if (xsdStream == null)
         {
            throw new ArgumentNullException("xsdStream");
         }

         if (encoding == null)
         {
            encoding = Encoding.UTF8;
         }

         try
         {
            xmlStreamPosition = xmlStream.Seek(0, SeekOrigin.Current);
            xsdStreamPosition = xsdStream.Seek(0, SeekOrigin.Current);
            xmlStream.Seek(0, SeekOrigin.Begin);
            xsdStream.Seek(0, SeekOrigin.Begin);
            // IsVAlidXml leaves xmlStream at its start, which is where deserialization reads from
            // next; the first collected error is thrown as an XmlSchemaException.
            if (IsVAlidXml(xmlStream, xsdStream, string.Empty, out var exceptions) == false)
            {
               throw exceptions.First();
            }

            var serializer = new XmlSerializer(typeof(T));
            var settings = new XmlReaderSettings();

            using (var sreader = new StreamReader(xmlStream, encoding, true, 1024, true))
            {
               using (var reader = XmlReader.Create(sreader, settings))
               {
                  if (throwError)
                  {
                     serializer.UnknownAttribute += xs_UnknownAttribute;
                     serializer.UnknownElement += xs_UnknownElement;
                     serializer.UnknownNode += xs_UnknownNode;
                     serializer.UnreferencedObject += xs_UnreferencedObject;
                  }

                  try
                  {
                     return serializer.Deserialize(reader) as T;
                  }
                  finally
                  {
                     if (throwError)
                     {
                        serializer.UnknownAttribute -= xs_UnknownAttribute;
                        serializer.UnknownElement -= xs_UnknownElement;
                        serializer.UnknownNode -= xs_UnknownNode;
                        serializer.UnreferencedObject -= xs_UnreferencedObject;
                     }
                  }
               }
            }
         }
         finally
         {
            // Both streams return to the positions the caller had, whether validation or
            // deserialization threw or not.
            if (xmlStreamPosition != -1)
            {
               xmlStream.Seek(xmlStreamPosition, SeekOrigin.Begin);
            }

            if (xsdStreamPosition != -1)
            {
               xsdStream.Seek(xsdStreamPosition, SeekOrigin.Begin);
            }
         }
      }

      /// <summary>
      /// Writes at the stream's current position without rewinding, indented and without an XML
      /// declaration by default. The namespace set holding only the empty name keeps XmlSerializer
      /// from adding its default xsi and xsd declarations to the root element.
      /// </summary>
      public static void Serialize<T>(T serializableObject, Stream stream, Encoding encoding = null, bool indent = true, bool omitXmlDeclaration = true)
      {
         if (encoding == null)
         {
            encoding = Encoding.UTF8;
         }

         var serializer = new XmlSerializer(typeof(T));
         var settings = new XmlWriterSettings
         {
            Indent = indent,
            OmitXmlDeclaration = omitXmlDeclaration
         };

         var ns = new XmlSerializerNamespaces(new[] { XmlQualifiedName.Empty, });

         // Like the readers above, the writer is opened with leaveOpen true, so disposing it leaves
         // the caller's stream open.
         using (var writer = new StreamWriter(stream, encoding, 1024, true))
         {
            using (var xmlWriter = XmlWriter.Create(writer, settings))
            {
               // Disposing the XmlWriter and then the StreamWriter flushes all output into stream
               // before the method returns.
               serializer.Serialize(xmlWriter, serializableObject, ns);
            }
         }
      }

      /// <summary>
      /// Each of these handlers turns a serializer event into an InvalidOperationException naming
      /// the offending item, with line and position where the event provides them.
      /// </summary>
      private static void xs_UnreferencedObject(object sender, UnreferencedObjectEventArgs e)
      {
         throw new InvalidOperationException("UnreferencedObject : " + e.UnreferencedId + ")");
      }

      private static void xs_UnknownNode(object sender, XmlNodeEventArgs e)
      {
         throw new InvalidOperationException($"UnknownNode : {e.Name} (Line {e.LineNumber}, Position {e.LinePosition})");
      }

      private static void xs_UnknownElement(object sender, XmlElementEventArgs e)
      {
         throw new InvalidOperationException($"UnknownElement : {e.Element.Name} (Line {e.LineNumber}, Position {e.LinePosition})");
      }

      private static void xs_UnknownAttribute(object sender, XmlAttributeEventArgs e)
      {
         throw new InvalidOperationException($"UnknownAttribute : {e.Attr.Name} (Line {e.LineNumber}, Position {e.LinePosition})");
      }
   }
}
