/*
 * Declares the headers of outbound messages in two forms: headers of a live outbox entry and
 * headers kept with its log. Both forms can be read as key/value pairs through IHeader.
 * MessageFactory creates one header of each kind per value: BODType, TenantId, FromLogicalId,
 * ToLogicalId and MessageId when they are not null, then any additional properties.
 */
using Welririx.Core.Business;

namespace Welririx.Core.Messaging
{
    /// <summary>
    /// A header of a message in the outbox.
    /// </summary>
    public interface IOutboxHeaderBase : IComponent
    {
        long HeaderId { get; set; }
        string HeaderKey { get; set; }
        string HeaderValue { get; set; }
        IOutboxEntry OutboxEntry { get; set; }
    }

    public interface IOutboxHeader : IOutboxHeaderBase, IHeader
    {
    }

    public interface IOutboxHeaderCollectionBase : IComponentCollection
    {
        long HeaderId { get; set; }
        long OutboxEntry { get; set; }
    }

    public interface IOutboxHeaderCollection : IOutboxHeaderCollectionBase
    {
        /// <summary>
        /// Takes an outbox log, not a live entry, and returns its headers as one HeaderProperties.
        /// </summary>
        HeaderProperties GetProperties(IOutboxEntryLog entry);
        /// <summary>
        /// Removes the headers of the given entry and reports the outcome as a Result.
        /// </summary>
        Result Delete(IOutboxEntry entry);
    }

    /// <summary>
    /// A header of an outbound message, kept with its log.
    /// </summary>
    public interface IOutboxHeaderLogBase : IComponent
    {
        long HeaderId { get; set; }
        string HeaderKey { get; set; }
        string HeaderValue { get; set; }
        IOutboxEntryLog OutboxEntryLog { get; set; }
        long OutboxHeaderLogKey { get; set; }
        long OutboxId { get; set; }
    }

    public interface IOutboxHeaderLog : IOutboxHeaderLogBase, IHeader
    {
    }

    public interface IOutboxHeaderLogCollectionBase : IComponentCollection
    {
        long OutboxEntryLog { get; set; }
        long OutboxHeaderLogKey { get; set; }
    }

    public interface IOutboxHeaderLogCollection : IOutboxHeaderLogCollectionBase
    {
        HeaderProperties GetProperties(IOutboxEntryLog entry);
    }
}
