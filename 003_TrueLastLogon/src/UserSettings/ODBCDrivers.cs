/*
 * A list of strings serialized to XML under the root ODBCDrivers.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TrueLastLogon.UserSettings
{
    [XmlRoot("ODBCDrivers")]
    [Serializable]
    public class ODBCDrivers : List<string>
    {
    }
}
