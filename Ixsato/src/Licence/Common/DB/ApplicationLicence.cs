/*
 * An XML-serializable record that pairs an application id and a user id with raw licence bytes.
 * The public parameterless constructor lets XmlSerializer create an instance and then set each
 * property.
 */
using System.Xml.Serialization;

namespace Ixsato.Licence.Common.DB;

public class ApplicationLicence
{
    [XmlElement]
    public int AppId
    {
        get;
        set;
    }

    [XmlElement]
    public string UserId
    {
        get;
        set;
    }

    [XmlElement]
    public byte[] Licence
    {
        get;
        set;
    }
    public ApplicationLicence(int appId, string userId, byte[] licence)
    {
        AppId = appId;
        UserId = userId;
        Licence = licence;
    }

    public ApplicationLicence()
    {
    }
}
