namespace Welririx.Core.Messaging
{
    /// <summary>
    /// Result codes the messaging components test.
    /// </summary>
    public enum MessagingResultCodes : long
    {
        /// <summary>
        /// The referenced queue entry was made new, so it takes the key of the referencing row.
        /// </summary>
        OUTBOXENTRYQUEUE_NULLRECORD = 30
    }
}
