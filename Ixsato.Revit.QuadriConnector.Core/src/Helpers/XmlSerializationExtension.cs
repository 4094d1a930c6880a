/*
 * Validates XML against an XSD schema and maps between objects and XML with XmlSerializer.
 * Validation loads the stream into an XmlDocument through a schema-aware reader, then collects
 * schema errors in a second pass over the document; the XSD overload of Deserialize uses that
 * result to throw or to proceed. Serialize writes an object, reloads the output and writes it
 * again over the same stream to apply the formatting and encoding options. All stream-taking
 * methods set Position, so they need seekable streams.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Ixsato.Revit.QuadriConnector.Core.Helpers
{
    public class XmlSerializationExtension
    {
        /// <summary>
        /// Returns true only when the document-level pass reports no event, and exceptions then
        /// holds an empty list. Only xmlStream is rewound, so xsdStream must already be positioned
        /// at the start of the schema.
        /// </summary>
        public static bool IsVAlidXml(Stream xmlStream, Stream xsdStream, string xmlNamespace, out IEnumerable<XmlSchemaException> exceptions, System.Text.Encoding encoding = null)
        {
            //Generate the schema
            XmlSchema xs = XmlSchema.Read(xsdStream, null);

            // Create a schema set compiled
            XmlSchemaSet schemaset = new XmlSchemaSet();
            schemaset.Add(xs);

            XmlReaderSettings read_settings = new XmlReaderSettings();
            read_settings.Schemas = schemaset;
            read_settings.ValidationType = ValidationType.Schema;
            // Attaching a handler, even an empty one, stops the reader from throwing on schema
            // errors while loading.
            read_settings.ValidationEventHandler += (obj, e) => { };

            xmlStream.Position = 0;
            // The reader validates while loading; its schema errors are not thrown here and are
            // collected by the pass over the loaded document below.
            XmlReader xr = XmlReader.Create(xmlStream, read_settings);

            XmlDocument doc = new XmlDocument();
            doc.Load(xr);   //It's here that the document is validate with the XSD

            // CloseInput keeps its default, so closing the reader leaves xmlStream open; the
            // rewind afterwards lets the caller read it again.
            xr.Close();

            xmlStream.Position = 0;

            List<XmlSchemaException> lExceptions = new List<XmlSchemaException>();
            bool xmlIsValid = true;
            // Any reported event, warning or error, is collected and marks the document invalid.
            doc.Validate((obj, e) =>
             {
                 lExceptions.Add(e.Exception);
                 xmlIsValid = false;
             });

            exceptions = lExceptions;

            return xmlIsValid;
        }

        /// <summary>
        /// Deserializes without validation, always reading from the start of xmlStream.
        /// </summary>
        public static T Deserialize<T>(Stream xmlStream, System.Text.Encoding encoding = null, bool throwError = true) where T : class
        {
            T deserializeObject = default;

            XmlSerializer xs = new XmlSerializer(typeof(T));
            xs.UnknownAttribute += xs_UnknownAttribute;
            xs.UnknownElement += xs_UnknownElement;
            xs.UnknownNode += xs_UnknownNode;
            xs.UnreferencedObject += xs_UnreferencedObject;

            xmlStream.Position = 0;

            deserializeObject = xs.Deserialize(xmlStream) as T;

            return deserializeObject;
        }

        /// <summary>
        /// Validates first. For invalid XML with throwError true, each schema error goes to debug
        /// output and InvalidDataException is thrown; with throwError false, the invalid XML is
        /// deserialized anyway.
        /// </summary>
        public static T Deserialize<T>(Stream xmlStream, Stream xsdStream, System.Text.Encoding encoding = null, bool throwError = true) where T : class
        {
            T deserializeObject = default;

            XmlSerializer xs = new XmlSerializer(typeof(T));
            xs.UnknownAttribute += xs_UnknownAttribute;
            xs.UnknownElement += xs_UnknownElement;
            xs.UnknownNode += xs_UnknownNode;
            xs.UnreferencedObject += xs_UnreferencedObject;

            if (IsVAlidXml(xmlStream, xsdStream, "", out IEnumerable<XmlSchemaException> exceptions, encoding))
            {
                xmlStream.Position = 0;
                deserializeObject = xs.Deserialize(xmlStream) as T;

                return deserializeObject;
            }
            else
            {
                if (throwError)
                {
                    foreach (XmlSchemaException e in exceptions)
                    {
                        string errorMessage = e.Message;
                        string classCode = e.LineNumber.ToString();
                        string fileName = string.Empty;
                        int line = e.LineNumber;
                        int column = e.LinePosition;

                        System.Diagnostics.Debug.WriteLine(errorMessage + "  >" + classCode + "/" + fileName + ":" + line + "," + column);
                    }
                    throw new System.IO.InvalidDataException("XSD parsing error.");
                }
            }

            // Reached only when validation failed and throwError is false.
            xmlStream.Position = 0;
            deserializeObject = xs.Deserialize(xmlStream) as T;

            return deserializeObject;
        }

        /// <summary>
        /// A null object returns early without touching or closing the stream. Otherwise the stream
        /// is closed whether serialization succeeds or fails, so it must be seekable, readable and
        /// writable, and it cannot be used afterwards.
        /// </summary>
        public static void Serialize<T>(T serializableObject, Stream stream, System.Text.Encoding encoding = null, bool indent = true, bool omitXmlDeclaration = true)
        {
            if (null == serializableObject) { return; }
            try
            {
                XmlDocument xmlDocument = new XmlDocument();

                XmlSerializer serializer = new XmlSerializer(serializableObject.GetType());

                // For a List<> instance, the root element name comes from the part of
                // typeof(T).Name after its last dot, using the static type T.
                if (serializableObject.GetType().IsGenericType && serializableObject.GetType().GetGenericTypeDefinition() == typeof(List<>))
                {
                    serializer = new XmlSerializer(serializableObject.GetType(), new XmlRootAttribute(typeof(T).Name.Split('.')[typeof(T).Name.Split('.').Length - 1]));
                }

                if (null == stream)
                {
                    using (MemoryStream memory_stream = new MemoryStream())
                    {
                        serializer.Serialize(memory_stream, serializableObject);
                        memory_stream.Position = 0;
                        xmlDocument.Load(memory_stream);
                        byte[] buffer = new byte[memory_stream.Length];
                        memory_stream.Read(buffer, 0, (int)memory_stream.Length);
                        // Without an explicit encoding, the one declared in the XML header is
                        // used, or UTF-8 when the header declares none.
                        System.Text.Encoding xml_encoding = encoding ?? (xmlDocument.FirstChild is XmlDeclaration declaration && !string.IsNullOrEmpty(declaration.Encoding) ? System.Text.Encoding.GetEncoding(declaration.Encoding) : new System.Text.UTF8Encoding(false));
                        using (XmlTextWriter textWriter = new XmlTextWriter(memory_stream, xml_encoding))
                        {
                            textWriter.Formatting = indent ? Formatting.Indented : Formatting.None;
                            memory_stream.Position = 0;
                            xmlDocument.WriteTo(textWriter);
                            textWriter.Flush();
                        }
                    }
                }
                else
                {
                    serializer.Serialize(stream, serializableObject);
                    // The serializer's output is parsed again from the start so it can be
                    // rewritten below with the requested formatting.
                    stream.Position = 0;
                    xmlDocument.Load(stream);
                    byte[] buffer = new byte[stream.Length];
                    stream.Read(buffer, 0, (int)stream.Length);
                    System.Text.Encoding xml_encoding = encoding ?? (xmlDocument.FirstChild is XmlDeclaration declaration && !string.IsNullOrEmpty(declaration.Encoding) ? System.Text.Encoding.GetEncoding(declaration.Encoding) : new System.Text.UTF8Encoding(false));
                    using (XmlTextWriter textWriter = new XmlTextWriter(stream, xml_encoding))
                    {
                        stream.Position = 0;
                        textWriter.Formatting = indent ? Formatting.Indented : Formatting.None;
                        xmlDocument.WriteTo(textWriter);
                        textWriter.Flush();
                        // Truncating at the writer's position drops leftover bytes when the
                        // rewrite is shorter. A 500-byte serializer output rewritten as 420 bytes
                        // without indentation would otherwise keep 80 stale trailing bytes.
                        stream.SetLength(stream.Position);
                    }
                }
            }
            catch (System.Exception e)
            {
                string error_message = e.Message;
                stream?.Close();
                // The stream is closed before the original exception is rethrown with its stack
                // trace intact.
                throw;
            }
            stream?.Close();
        }

        /// <summary>
        /// These four handlers are empty, so unknown attributes, elements and nodes, and
        /// unreferenced objects met during deserialization, are ignored.
        /// </summary>
        private static void xs_UnreferencedObject(object sender, UnreferencedObjectEventArgs e)
        {
        }

        private static void xs_UnknownNode(object sender, XmlNodeEventArgs e)
        {
        }

        private static void xs_UnknownElement(object sender, XmlElementEventArgs e)
        {
        }

        private static void xs_UnknownAttribute(object sender, XmlAttributeEventArgs e)
        {
        }
    }
}
