/*
 * Action with no parameters; the executer deletes the object and marks its row deleted.
 */
using System;

namespace TrueLastLogon.Management.Actions
{
    [Serializable]
    public class DeleteAction : Action
    {
    }
}
