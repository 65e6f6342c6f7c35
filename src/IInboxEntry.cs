/*
 * Declare the contracts of a received message waiting in the inbox: arrival time, raw XML,
 * priority, processed flag, tenant and header rows. They add a header view and a way to find the
 * log made for the same message, and the collection carries a MessageId.
 */
using System;
using Welririx.Core.Business;

namespace Welririx.Core.Messaging
{
    /// <summary>
    /// A received message waiting in the inbox (COR_INBOX_ENTRY).
    /// </summary>
    public interface IInboxEntryBase : IComponent
    {
        DateTime CreatedDateTime { get; set; }
        IInboxHeaderCollection InboxHeaders { get; }
        long MessageId { get; set; }
        int Priority { get; set; }
        int Processed { get; set; }
        string TenantId { get; set; }
        string Xml { get; set; }
    }

    public interface IInboxEntry : IInboxEntryBase
    {
        HeaderProperties HeaderProperties { get; }
        Result GetAssociatedEntryLog(out IInboxEntryLog entryLog);
    }

    public interface IInboxEntryCollectionBase : IComponentCollection
    {
        long MessageId { get; set; }
    }

    public interface IInboxEntryCollection : IInboxEntryCollectionBase
    {
    }
}
