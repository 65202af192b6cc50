namespace Sage.CRE300.PR.Tasks
{
    /// <summary>
    /// What a task dialog reports to the host: it ran, or the user backed out.
    /// </summary>
    public enum TaskLaunchResult
    {
        /// <summary>
        /// The task ran.
        /// </summary>
        Run = 0,

        /// <summary>
        /// The task was canceled before it ran.
        /// </summary>
        Cancel
    }
}
