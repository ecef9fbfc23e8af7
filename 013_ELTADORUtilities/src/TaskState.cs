using System.Security.Permissions;

namespace ELTADOR.Utilities
{
    /// <summary>
    /// These are the outcomes a task can end in. Nothing here marks a task as running.
    /// </summary>
    public enum TaskState
    {
        Completed,
        Canceled,
        Stopped
    }
}
