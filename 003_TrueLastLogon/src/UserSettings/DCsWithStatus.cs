/*
 * Dictionary from string to string, serialized to XML under the root DcsWithStatus.
 */
using System;
using System.Xml.Serialization;

namespace TrueLastLogon.UserSettings
{
    [Serializable]
    [XmlRoot("DcsWithStatus")]
    public class DCsWithStatus : SerializableDictionary<string, string>
    {

    }
}
