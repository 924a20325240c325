/*
 * Action carrying the distinguished name of the group to leave, as an XML attribute.
 */
using System;
using System.Xml.Serialization;

namespace TrueLastLogon.Management.Actions
{
    [Serializable]
    public class RemoveFromGroupAction : Action
    {
        [XmlAttribute]
        public string GroupDN { get; set; }
    }
}
