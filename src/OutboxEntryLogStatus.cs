namespace Welririx.Core.Messaging
{
    /// <summary>
    /// Status thresholds of the outbox log.
    /// </summary>
    public static class OutboxEntryLogStatus
    {
        public enum Status
        {
            /// <summary>
            /// A log still being queued; the export queue takes the entries past it.
            /// </summary>
            Ready = OutboundMessageStatus.Queued
        }
    }
}
