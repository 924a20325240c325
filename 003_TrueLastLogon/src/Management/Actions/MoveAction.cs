/*
 * Action carrying the destination OU for a move, serialized as an XML attribute.
 */
using System;
using System.Xml.Serialization;

namespace TrueLastLogon.Management.Actions
{
    [Serializable]
    public class MoveAction : Action
    {
        [XmlAttribute]
        public string DestinationOU { get; set; }
    }
}
