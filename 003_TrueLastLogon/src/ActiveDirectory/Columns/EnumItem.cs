/*
 * Pairs one integer value with the description that EnumColumn shows for it.
 */
using System;
using System.Xml.Serialization;

namespace TrueLastLogon.ActiveDirectory.Columns
{
    [Serializable]
    public class EnumItem
    {
        [XmlAttribute]
        public int Value { get; set; }
        [XmlAttribute]
        public string Description { get; set; }
    }
}
