/*
 * A list of DomainLogin entries serialized to XML under the root DomainLogins.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TrueLastLogon.UserSettings
{
    [XmlRoot("DomainLogins")]
    [System.Serializable]
    public class DomainLogins : List<DomainLogin>
    {

    }
}
