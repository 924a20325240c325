/*
 * A saved row filter kept as XML attributes, with a Guid identity, a description for display and
 * the filter text.
 */
using System;
using System.Xml.Serialization;

namespace TrueLastLogon.Data.Filtering
{
  /// <summary>
  /// Represents a filter to apply to a <see cref="System.Data.DataView"/> object.
  /// </summary>
  [Serializable]
  public class DataFilter
  {
    /// <summary>
    /// Gets or sets the ID.
    /// </summary>
    [XmlAttribute]
    public Guid ID { get; set; }

    /// <summary>
    /// Gets or sets the description.
    /// </summary>
    [XmlAttribute]
    public string Description { get; set; }

    /// <summary>
    /// Gets or sets the filter string.
    /// </summary>
    [XmlAttribute]
    public string FilterString { get; set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="DataFilter"/> class.
    /// </summary>
    public DataFilter()
    {
      // Each new instance gets a fresh Guid; XML deserialization then replaces it with the stored
      // ID attribute.
      ID = Guid.NewGuid();
    }

    public override string ToString()
    {
      // List controls that display the object show its Description.
      return Description;
    }
  }
}
