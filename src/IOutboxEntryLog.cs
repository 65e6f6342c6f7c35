/*
 * Declares the log kept for an outbound message: noun and verb, XML and processing result in
 * separate storage objects, headers, status, and who ignored or resubmitted it and when. The log
 * links to the received message that caused it and to its associated inbox logs. Its collection
 * loads logs by status, or the failed ones not yet ignored, and ignores logs in bulk.
 */
using System;
using Welririx.Core.Business;

namespace Welririx.Core.Messaging
{
    /// <summary>
    /// The log of an outbound message: its noun, verb, XML, headers and export status.
    /// </summary>
    public interface IOutboxEntryLogBase : IComponent
    {
        long OutboxEntryLogKey { get; set; }
        DateTime CreatedDateTime { get; set; }
        string IgnoredBy { get; set; }
        DateTime IgnoredDate { get; set; }
        long MessageId { get; set; }
        string MessageModifiedBy { get; set; }
        DateTime MessageModifiedDateTime { get; set; }
        string Noun { get; set; }
        IInboxEntryLog OriginatingEntry { get; set; }
        int Priority { get; set; }
        int Processed { get; set; }
        IMessageDataStorage ProcessingResult { get; set; }
        string ReSubmittedBy { get; set; }
        DateTime ReSubmittedDate { get; set; }
        OutboundMessageStatus Status { get; set; }
        string TenantId { get; set; }
        /// <summary>
        /// Holds the verb's name; MessageFactory reads it back through MessageVerb.GetVerb, which
        /// throws ArgumentException for an unknown name.
        /// </summary>
        string Verb { get; set; }
        /// <summary>
        /// MessageFactory writes Xml.MessageData on a newly created log, so a new log needs this
        /// storage object to be present.
        /// </summary>
        IMessageDataStorage Xml { get; set; }
        IInboxEntryLogCollection AssociatedInboxEntryLogs { get; }
        IOutboxHeaderLogCollection OutboxHeaderLogs { get; }
    }

    public interface IOutboxEntryLog : IOutboxEntryLogBase
    {
        HeaderProperties HeaderProperties { get; }
        string HeaderMessageId { get; }
        Result DeleteAssociatedEntry();
        Result Ignore();
        Result LoadByMessageId(string messageId);
    }

    public interface IOutboxEntryLogCollectionBase : IComponentCollection
    {
        long OriginatingEntry { get; set; }
        long OutboxEntryLogKey { get; set; }
    }

    public interface IOutboxEntryLogCollection : IOutboxEntryLogCollectionBase
    {
        Result LoadOutboxEntryLogForStatus(OutboundMessageStatus status);
        Result LoadFailedUnIgnoredOutboxLogEntries();
        Result IgnoreOutboxEntryLogs();
    }
}
