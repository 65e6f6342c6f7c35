/*
 * Declare the contracts of the log kept for each received message. It carries the noun, verb,
 * stored XML and processing result, status and header rows, the dates and users of processing,
 * reprocessing, ignoring and editing, and links to outbox logs. The log interface adds header
 * views, ignoring and lookup by header message id. The collection loads logs to process, logs by
 * status, and failed logs not yet ignored.
 */
using System;
using System.Collections.Generic;
using Welririx.Core.Business;

namespace Welririx.Core.Messaging
{
    /// <summary>
    /// The log of a received message: its noun, verb, XML, headers and processing status.
    /// </summary>
    public interface IInboxEntryLogBase : IComponent
    {
        IOutboxEntryLogCollection AssociatedOutboxEntryLogs { get; }
        DateTime BeginProcessingDate { get; set; }
        DateTime CompletedProcessingDate { get; set; }
        DateTime CreatedDateTime { get; set; }
        string IgnoredBy { get; set; }
        DateTime IgnoredDate { get; set; }
        long InboxEntryLogKey { get; set; }
        IInboxHeaderLogCollection InboxHeaderLogs { get; }
        long MessageId { get; set; }
        string MessageModifiedBy { get; set; }
        DateTime MessageModifiedDateTime { get; set; }
        string Noun { get; set; }
        IOutboxEntryLog OriginatingEntry { get; set; }
        int Priority { get; set; }
        int Processed { get; set; }
        /// <summary>
        /// A storage component rather than text. MessagingHost.Receive fills the XML through
        /// Xml.MessageData, and its report resolves the stored ProcessingResult key in
        /// MessageDataStorage rows.
        /// </summary>
        IMessageDataStorage ProcessingResult { get; set; }
        string ReProcessedBy { get; set; }
        DateTime ReProcessedDate { get; set; }
        InboundMessageStatus Status { get; set; }
        string TenantId { get; set; }
        string Verb { get; set; }
        IMessageDataStorage Xml { get; set; }
    }

    public interface IInboxEntryLog : IInboxEntryLogBase
    {
        HeaderProperties HeaderProperties { get; }
        string HeaderMessageId { get; }
        Result DeleteAssociatedEntry();
        Result Ignore();
        Result LoadByMessageId(string messageId);
    }

    public interface IInboxEntryLogCollectionBase : IComponentCollection
    {
        long InboxEntryLogKey { get; set; }
        long OriginatingEntry { get; set; }
    }

    public interface IInboxEntryLogCollection : IInboxEntryLogCollectionBase
    {
        Result LoadEntriesToProcess();
        /// <summary>
        /// enabledTypes has the same shape as the noun/verb pairs
        /// MappingConfigCollection.GetEnabledInboundMappingsForPolling returns; the date and batch
        /// size are optional and default to null.
        /// </summary>
        Result LoadEntriesToProcessForType(KeyValuePair<string, string>[] enabledTypes, DateTime? lastAddedDateTime = null, int? batchSize = null);
        Result LoadInboxEntryLogForStatus(InboundMessageStatus status);
        Result LoadFailedUnIgnoredInboxLogEntries();
        Result IgnoreInboxEntryLogs();
    }
}
