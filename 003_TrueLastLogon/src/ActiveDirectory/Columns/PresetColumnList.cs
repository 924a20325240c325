/*
 * A named column preset that XmlSerializer stores entirely as attributes of one element, with all
 * of its column IDs kept together in the single ColumnIDs string.
 */
using System;
using System.Xml.Serialization;

namespace TrueLastLogon.ActiveDirectory.Columns
{
    [Serializable]
    public class PresetColumnList
    {
        [XmlAttribute]
        public string ID { get; set; }
        [XmlAttribute]
        public string Name { get; set; }
        [XmlAttribute]
        public string ColumnIDs { get; set; }
        [XmlAttribute]
        public bool IsDefault { get; set; }

        /// <summary>
        /// The name, as the preset drop-downs show it.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
