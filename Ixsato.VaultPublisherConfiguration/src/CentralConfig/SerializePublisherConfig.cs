/*
 * Converts SerializablePublisherConfig to and from XML strings with XmlSerializer. Serialize
 * writes through a StringWriter and returns the text, while Deserialize rewrites one spelling in
 * the input and then parses it. Failures in either direction surface as a new Exception, but only
 * Deserialize keeps the original as InnerException.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;
using Ixsato.VaultPublisherConfiguration.Services;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    public class SerializePublisherConfig
    {
        /// <summary>
        /// Serialize Central Configuration to XML
        /// </summary>
        /// <param name="config">serializable central configuration</param>
        /// <returns>xml string of serialized central configuration</returns>
        public string Serialize(SerializablePublisherConfig config)
        {
            try
            {
                string xmlConfig = string.Empty;
                // StringWriter reports UTF-16, so the returned XML declares encoding="utf-16"
                // whatever encoding the string is later saved in.
                using (StringWriter writer = new StringWriter())
                {
                    XmlSerializer serializble = new XmlSerializer(typeof(SerializablePublisherConfig));
                    serializble.Serialize(writer, config);
                    xmlConfig = writer.ToString();
                }
                return xmlConfig;
            }
            catch (Exception ex)
            {
                // The rethrown exception carries the original message and stack trace as text
                // only; the original exception object and its type are lost.
                throw new Exception(string.Format("Error: '{0}'\r\nStack Trace\r\n{1}", ex.Message, ex.StackTrace));
            }
        }

        /// <summary>
        /// Deserialize XML to Central Configuration
        /// </summary>
        /// <param name="xmlConfig">xml string of central configuration</param>
        /// <returns>serialized central configuration object</returns>
        public SerializablePublisherConfig Deserialize(string xmlConfig)
        {
            SerializablePublisherConfig serializableConfig = new SerializablePublisherConfig();
            try
            {
                // A null xmlConfig fails here, before parsing, and reaches the caller wrapped like
                // any other error.
                using (var stm = new MemoryStream(MyEncoding.GetBytes(xmlConfig)))
                {
                    XmlSerializer serializble = new XmlSerializer(typeof(SerializablePublisherConfig));

                    // Every occurrence of the text Attachement becomes Attachment before parsing,
                    // so input using that spelling is read as if it used Attachment; the replace
                    // is plain text and changes values and attribute contents too.
                    serializableConfig = serializble.Deserialize(new StringReader(xmlConfig.Replace("Attachement", "Attachment"))) as SerializablePublisherConfig;
                }

                return serializableConfig;
            }
            catch (Exception ex)
            {                
                // The prefix names the runtime type and the method, for example
                // "SerializePublisherConfig/Deserialize: " followed by the original message, and
                // the original exception stays available as InnerException.
                string parentInfo = $"{GetType().Name}/{MethodBase.GetCurrentMethod().Name}";

                throw new Exception($"{parentInfo}: {ex.Message}", ex);
            }
        }

        private string ExceptionInfo(Exception ex)
        {
            string msg = "*** SerializePublisherConfig ***";

            if (ex.InnerException != null)
            {
                msg = ExceptionInfo(ex.InnerException);
            }

            msg += "\n";
            msg += ex.Message + "\n" + ex.StackTrace;

            return msg;
        }

        private static Encoding MyEncoding
        {
            get
            {
                return System.Text.Encoding.Unicode;
            }
        }
    }
}
