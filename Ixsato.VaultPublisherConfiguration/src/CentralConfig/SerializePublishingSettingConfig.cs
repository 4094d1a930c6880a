/*
 * Converts SerializablePublishingSettingConfiguration to and from XML strings with XmlSerializer,
 * the same way SerializePublisherConfig does but without rewriting any text on load. Both
 * directions turn a failure into a new Exception whose message comes from a resource format filled
 * with the original message and stack trace, and the original exception object is not attached.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using Ixsato.VaultPublisherConfiguration.Properties;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    public class SerializePublishingSettingConfig
    {
        /// <summary>
        /// Serialize Central Configuration to XML
        /// </summary>
        /// <param name="config">serializable central configuration</param>
        /// <returns>xml string of serialized central configuration</returns>
        public string Serialize(SerializablePublishingSettingConfiguration config)
        {
            try
            {
                string xmlConfig = string.Empty;
                using (StringWriter writer = new StringWriter())
                {
                    // The XmlSerializer(Type) constructor reuses its generated serialization code
                    // across calls, so building one per call costs less after the first call.
                    XmlSerializer serializble = new XmlSerializer(typeof(SerializablePublishingSettingConfiguration));
                    serializble.Serialize(writer, config);
                    // The result declares encoding="utf-16" because StringWriter reports UTF-16.
                    xmlConfig = writer.ToString();
                }
                return xmlConfig;
            }
            catch (Exception ex)
            {
                throw new Exception(String.Format(Resources.ErrorDuringSerializeCentralConfiguration, ex.Message, ex.StackTrace));
            }
        }


        /// <summary>
        /// Deserialize XML to Central Configuration
        /// </summary>
        /// <param name="xmlConfig">xml string of central configuration</param>
        /// <returns>serialized central configuration object</returns>
        public SerializablePublishingSettingConfiguration Deserialize(string xmlConfig)
        {
            try
            {
                SerializablePublishingSettingConfiguration serializableConfig = new SerializablePublishingSettingConfiguration();
                using (var stm = new MemoryStream(MyEncoding.GetBytes(xmlConfig)))
                {
                    XmlSerializer serializble = new XmlSerializer(typeof(SerializablePublishingSettingConfiguration));

                    // The input is parsed exactly as given; a null xmlConfig fails before parsing
                    // and surfaces as the wrapped exception.
                    serializableConfig = serializble.Deserialize(new StringReader(xmlConfig)) as SerializablePublishingSettingConfiguration;
                }
                return serializableConfig;
            }
            catch (Exception ex)
            {

                throw new Exception(String.Format(Resources.ErrorDuringDeserializeCentralConfiguration, ex.Message, ex.StackTrace));
            }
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
