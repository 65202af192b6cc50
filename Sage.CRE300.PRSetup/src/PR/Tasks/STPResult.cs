namespace Sage.CRE300.PR.Tasks
{
    /// <summary>
    /// Success is zero, so default values read as success.
    /// </summary>
    public enum STPResult
    {
        /// <summary>
        /// The task succeded without warnings.
        /// </summary>
        Success = 0,

        /// <summary>
        /// The task succeded with warnings.
        /// </summary>
        Success_WithWarnings,

        /// <summary>
        /// The task was canceled by the user.
        /// </summary>
        Canceled,

        /// <summary>
        /// The task did NOT succed.
        /// </summary>
        Error,

        /// <summary>
        /// The submission ID has a character outside the allowed set; nothing was run.
        /// </summary>
        Error_InvalidSubmissionID
    }
}
