/*
 * A list of strings serialized to XML under the root SelectedDCs.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TrueLastLogon.UserSettings
{
    [Serializable]
    [XmlRoot("SelectedDCs")]
    public class SelectedDCs : List<string>
    {
    }
}
