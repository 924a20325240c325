/*
 * A list of strings serialized to XML under the root DomainHistory.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TrueLastLogon.UserSettings
{
    [XmlRoot("DomainHistory")]
    [Serializable]
    public class DomainHistory : List<string>
    {
    }
}
