namespace Galsatix.AccountsApi.Client.Models
{
    /// <summary>
    /// Values rise with the job's progress and leave gaps between them. Failed, Expired and Missed
    /// all lie at 9000 and above, so a single range check can cover them.
    /// </summary>
    public enum JobStatus
    {
        //
        // Summary:
        //     The job is queued for processing.
        Queued = 0,
        //
        // Summary:
        //     The job is staged for processing.
        Waiting = 1000,
        //
        // Summary:
        //     The job is being processed.
        Processing = 2000,
        //
        // Summary:
        //     The job has been completed and result is ready for download.
        Ready = 5000,
        //
        // Summary:
        //     There was a fatal error in processing the job.
        Failed = 9000,
        //
        // Summary:
        //     The job has expired and result is no longer available.
        Expired = 9050,
        //
        // Summary:
        //     The job was abandoned without being processed.
        Missed = 9080
    }
}
