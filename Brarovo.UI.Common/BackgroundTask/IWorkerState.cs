namespace Brarovo.UI.Common.BackgroundTask
{
    /// <summary>
    /// The state of a background task as the work that it runs reads it.
    /// </summary>
    public interface IWorkerState
    {
        /// <summary>
        /// True once the user asked to cancel the task: the work stops at its next check.
        /// </summary>
        bool CancellationPending { get; }
    }
}
