/*
 * Holds one application licence record: an application id, a user id and the raw licence bytes,
 * each exposed as an XML element so XmlSerializer can write and read it back.
 */
using System.Xml.Serialization;

namespace Ixsato.Licence.Common.DB
{
    public class ApplicationLicence
    {
        private int id;
        private string userId;
        private byte[] licence;

        [XmlElement]
        public int AppId
        {
            get => this.id;
            set => this.id = value;
        }

        [XmlElement]
        public string UserId
        {
            get => this.userId;
            set => this.userId = value;
        }

        [XmlElement]
        public byte[] Licence
        {
            get => this.licence;
            set => this.licence = value;
        }

        public ApplicationLicence(int appId, string userId, byte[] licence)
        {
            this.id = appId;
            this.userId = userId;
            this.licence = licence;
        }

        /// <summary>
        /// XmlSerializer needs this parameterless constructor; it builds an empty object and then
        /// fills each property from the XML.
        /// </summary>
        public ApplicationLicence()
        {
        }
    }
}
