using System.Security.Permissions;

namespace ELTADOR.Utilities
{
    /// <summary>
    /// These are the outcomes a task can end in. Nothing here marks a task as running;
    /// Undefined (None) means no outcome was given.
    /// </summary>
    public enum TaskState
    {
        Completed,
        Canceled,
        Stopped,
        Error,
        Undefined,
        None = Undefined,
        Complete = Completed,
        Done = Completed,
        Terminated = Canceled,
        Failure = Error
    }
}
