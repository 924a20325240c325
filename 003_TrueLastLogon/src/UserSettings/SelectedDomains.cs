/*
 * A list of strings serialized to XML under the root element SelectedDomains.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TrueLastLogon.UserSettings
{
    [Serializable]
    [XmlRoot("SelectedDomains")]
    public class SelectedDomains : List<string>
    {
    }
}
