/*
 * Validates XML streams against an XSD and converts objects to and from XML with XmlSerializer.
 * The two-stream Deserialize first runs IsVAlidXml over the whole stream, rewinds it and then
 * hands it to the one-stream Deserialize, so the XML stream must be seekable and must stay open
 * between the two passes. Validation problems are collected instead of thrown. Through throwError,
 * the caller picks whether a failure throws SerializationException or returns null. Serialize
 * writes any object through an XmlWriter set up with encoding, indentation and declaration
 * options.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Ixsato.Licence.Common.Helpers
{
    /// <summary>
    /// All members are static and the class keeps no state between calls.
    /// </summary>
    public class XMLSerializationHelper
    {
        /// <summary>
        /// Returns true only when reading the whole stream raised no validation event. Each event's
        /// exception goes into exceptions, warnings included, because the handler does not look at
        /// the severity.
        /// </summary>
        public static bool IsVAlidXml(
            Stream xmlStream,
            Stream xsdStream,
            string xmlNamespace,
            out IEnumerable<XmlSchemaException> exceptions,
            Encoding encoding = null)
        {
            if (xmlStream == null)
                throw new ArgumentNullException(nameof(xmlStream));
            if (xsdStream == null)
                throw new ArgumentNullException(nameof(xsdStream));
            if (encoding == null)
                encoding = Encoding.UTF8;

            var xmlIsValid = true;
            var lExceptions = new List<XmlSchemaException>();

            var xmlReaderSettings = new XmlReaderSettings();
            // The schema reader forbids DTDs and has no XmlResolver, so the XSD can pull in no
            // external entities or documents.
            xmlReaderSettings.Schemas.Add(xmlNamespace, new XmlTextReader(xsdStream) { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null });
            xmlReaderSettings.ValidationType = ValidationType.Schema;
            // With a handler attached, schema errors are reported here instead of being thrown by
            // Read, so reading always goes on to the end of the document.
            xmlReaderSettings.ValidationEventHandler += (obj, e) =>
            {
                xmlIsValid = false;
                lExceptions.Add(e.Exception);
            };

            // Rewinds first, so a stream that was already read can still be validated. A stream
            // that cannot seek throws here.
            xmlStream.Position = 0;

            // XmlReader.Create leaves the stream open by default when the reader is disposed, so
            // the caller can rewind and read it again.
            using (var xmlReader = XmlReader.Create(xmlStream, xmlReaderSettings))
            {
                // Read is called until the end only to drive validation, and the nodes are
                // discarded.
                while (xmlReader.Read()) { }
            }

            exceptions = lExceptions;

            return xmlIsValid;
        }

        /// <summary>
        /// Reads from the stream's current position, so the caller positions the stream. encoding
        /// only decodes bytes that the StreamReader cannot identify from a byte order mark.
        /// </summary>
        public static T Deserialize<T>(
            Stream xmlStream,
            Encoding encoding = null,
            bool throwError = true)
            where T : class
        {
            if (xmlStream == null)
                throw new ArgumentNullException(nameof(xmlStream));
            if (encoding == null)
                encoding = Encoding.UTF8;

            T obj;
            // Disposing this StreamReader also disposes xmlStream, so the stream cannot be used
            // after this call.
            using (var streamReader = new StreamReader(xmlStream, encoding))
            {
                var xmlSerializer = new XmlSerializer(typeof(T));
                // These four handlers are empty, so unknown nodes, attributes and elements, and
                // unreferenced objects, are ignored and do not fail deserialization.
                xmlSerializer.UnknownNode += new XmlNodeEventHandler(xs_UnknownNode);
                xmlSerializer.UnknownAttribute += new XmlAttributeEventHandler(xs_UnknownAttribute);
                xmlSerializer.UnknownElement += new XmlElementEventHandler(xs_UnknownElement);
                xmlSerializer.UnreferencedObject += new UnreferencedObjectEventHandler(xs_UnreferencedObject);
                var objectValue = (T)xmlSerializer.Deserialize(streamReader);
                // A null result throws when throwError is true, and otherwise returns null.
                if (objectValue == null)
                {
                    if (throwError)
                        throw new SerializationException("The XML serializer must be improper or there's no data on the stream!");
                    else
                        return default;
                }

                obj = objectValue;
            }

            return obj;
        }

        public static T Deserialize<T>(
            Stream xmlStream,
            Stream xsdStream,
            Encoding encoding = null,
            bool throwError = true)
            where T : class
        {
            // A missing or empty schema skips validation. Reading Length needs a seekable
            // xsdStream.
            if (xsdStream == null || xsdStream.Length == 0)
                return Deserialize<T>(xmlStream, encoding, throwError);
            else
            {
                // Validates against a fixed target namespace. The collected exceptions are
                // dropped, and only the pass or fail result is used.
                var result = IsVAlidXml(xmlStream, xsdStream, "urn:ispoc-config", out var exceptions, encoding);
                if (!result)
                {
                    if (throwError)
                        throw new SerializationException("The XML does not conform to the provided schema!");
                    else
                        return default;
                }
                // Validation left the stream at its end, and the reader there did not close it.
                // Rewinding lets the serializer read from the start.
                xmlStream.Position = 0;
                return Deserialize<T>(xmlStream, encoding, throwError);
            }
        }

        /// <summary>
        /// Serializes by runtime type, so an object passed as its base type keeps its derived
        /// members. The stream itself stays open afterwards.
        /// </summary>
        public static void Serialize<T>(
            T serializableObject,
            Stream stream,
            Encoding encoding = null,
            bool indent = true,
            bool omitXmlDeclaration = true)
        {
            if (serializableObject == null)
                throw new ArgumentNullException(nameof(serializableObject));
            if (encoding == null)
                encoding = Encoding.UTF8;

            // Disposed when the method ends. XmlWriter.Create does not close the underlying stream
            // by default, so the caller can still read it.
            using var xmlWriter = XmlWriter.Create(stream, new XmlWriterSettings
                                                               {
                                                                   Encoding = encoding,
                                                                   Indent = indent,
                                                                   OmitXmlDeclaration = omitXmlDeclaration
                                                               });

            new XmlSerializer(serializableObject.GetType()).Serialize(xmlWriter, serializableObject);

            // Pushes any buffered output into the stream before the method returns.
            xmlWriter.Flush();
        }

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
