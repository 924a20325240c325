/*
 * Action carrying the date passed to SetExpirationDate, serialized as an XML attribute.
 */
using System;
using System.Xml.Serialization;

namespace TrueLastLogon.Management.Actions
{
    [Serializable]
    public class SetExpiryDateAction : Action
    {
        [XmlAttribute]
        public DateTime ExpiryDate { get; set; }
    }
}
