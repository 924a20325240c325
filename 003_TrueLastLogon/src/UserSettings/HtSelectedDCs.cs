/*
 * Dictionary from string to string, serialized to XML under the root HtSelectedDCs.
 */
using System;
using System.Xml.Serialization;

namespace TrueLastLogon.UserSettings
{
    [Serializable]
    [XmlRoot("HtSelectedDCs")]
    public class HtSelectedDCs : SerializableDictionary<string,string>
    {
    }
}
