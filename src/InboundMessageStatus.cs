namespace Welririx.Core.Messaging
{
    /// <summary>
    /// The processing status of a received message (INBOXENTRYLOG.STATUS). 0 is no status.
    /// Failure, Error and Failed name the same status: processing failed, and the message may be
    /// reprocessed.
    /// </summary>
    public enum InboundMessageStatus
    {
        ReadyToProcess = 1,
        Started = 2,
        Success = 3,
        Failure = 4,
        Error = Failure,
        Failed = Failure
    }
}
