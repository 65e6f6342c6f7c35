namespace Welririx.Core.Messaging
{
    /// <summary>
    /// The export status of an outbound message (OUTBOXENTRYLOG.STATUS). Failure and Failed name
    /// the same status: exporting from the queue failed, and the message may be resubmitted.
    /// </summary>
    public enum OutboundMessageStatus
    {
        Unknown = 0,
        Queued = 1,
        Processing = 2,
        AwaitingTransmission = 3,
        Exported = 4,
        Complete = 5,
        Failed = 6,
        Failure = Failed,
        Error = 7,
        ExportFailed = 8,
        FinallyFailed = 9,
        WcfServiceBusy = 10,
        WaitingForWcfService = 11
    }
}
