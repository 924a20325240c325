/*
 * Base type for the bulk operations on directory objects. The XmlInclude list lets XmlSerializer
 * read and write each listed subclass through an Action reference.
 */
using System;
using System.Xml.Serialization;

namespace TrueLastLogon.Management.Actions
{
    [Serializable]
    [XmlInclude(typeof(EnableAction))]
    [XmlInclude(typeof(DisableAction))]
    [XmlInclude(typeof(DeleteAction))]
    [XmlInclude(typeof(MoveAction))]
    [XmlInclude(typeof(AddToGroupAction))]
    [XmlInclude(typeof(RemoveFromGroupAction))]
    [XmlInclude(typeof(RemoveFromAllGroupsAction))]
    [XmlInclude(typeof(SetExpiryDateAction))]
    public class Action
    {
    }
}
