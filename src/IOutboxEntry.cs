/*
 * Declares a message waiting in the outbox: its XML as a plain string, its priority, tenant and
 * headers, and a MessageId property on its collection.
 */
using System;
using Welririx.Core.Business;

namespace Welririx.Core.Messaging
{
    /// <summary>
    /// A message in the outbox (COR_OUTBOX_ENTRY), waiting to be sent to an external system.
    /// </summary>
    public interface IOutboxEntryBase : IComponent
    {
        DateTime CreatedDateTime { get; set; }
        long MessageId { get; set; }
        IOutboxHeaderCollection OutboxHeaders { get; }
        int Priority { get; set; }
        int Processed { get; set; }
        string TenantId { get; set; }
        string Xml { get; set; }
    }

    public interface IOutboxEntry : IOutboxEntryBase
    {
        HeaderProperties HeaderProperties { get; }
        /// <summary>
        /// Finds the outbox log that belongs to this entry, returns it through the out parameter
        /// and reports the outcome as a Result.
        /// </summary>
        Result GetAssociatedEntryLog(out IOutboxEntryLog entryLog);
    }

    public interface IOutboxEntryCollectionBase : IComponentCollection
    {
        long MessageId { get; set; }
    }

    public interface IOutboxEntryCollection : IOutboxEntryCollectionBase
    {
    }
}
