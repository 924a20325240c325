/*
 * A list of strings serialized to XML under the root OUHistory.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TrueLastLogon.UserSettings
{
    [System.Serializable]
    [XmlRoot("OUHistory")]
    public class OUHistory : List<string>
    {
    }
}
