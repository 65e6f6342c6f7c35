/*
 * Declares the headers of received messages in two forms: live headers tied to an IInboxEntry and
 * logged headers tied to an IInboxEntryLog. Both forms can be read as plain key/value pairs
 * through IHeader. Each collection interface adds long properties named after the parent, beside
 * the object reference that each header itself holds.
 */
using Welririx.Core.Business;

namespace Welririx.Core.Messaging
{
    /// <summary>
    /// A key/value header of a message.
    /// </summary>
    public interface IHeader
    {
        string Key { get; }
        string Value { get; }
    }

    /// <summary>
    /// A header of a received message in the inbox.
    /// </summary>
    public interface IInboxHeaderBase : IComponent
    {
        long HeaderId { get; set; }
        string HeaderKey { get; set; }
        string HeaderValue { get; set; }
        IInboxEntry InboxEntry { get; set; }
    }

    public interface IInboxHeader : IInboxHeaderBase, IHeader
    {
    }

    public interface IInboxHeaderCollectionBase : IComponentCollection
    {
        long HeaderId { get; set; }
        long InboxEntry { get; set; }
    }

    public interface IInboxHeaderCollection : IInboxHeaderCollectionBase
    {
        /// <summary>
        /// Takes an inbox log, not a live entry, and returns its headers as one HeaderProperties.
        /// </summary>
        HeaderProperties GetProperties(IInboxEntryLog entry);
        /// <summary>
        /// Removes the headers that belong to the given entry and reports the outcome as a Result.
        /// </summary>
        Result Delete(IInboxEntry entry);
    }

    /// <summary>
    /// A header of a received message, kept with its log.
    /// </summary>
    public interface IInboxHeaderLogBase : IComponent
    {
        long HeaderId { get; set; }
        string HeaderKey { get; set; }
        string HeaderValue { get; set; }
        IInboxEntryLog InboxEntryLog { get; set; }
        long InboxHeaderLogKey { get; set; }
        long InboxId { get; set; }
    }

    public interface IInboxHeaderLog : IInboxHeaderLogBase, IHeader
    {
    }

    public interface IInboxHeaderLogCollectionBase : IComponentCollection
    {
        long InboxEntryLog { get; set; }
        long InboxHeaderLogKey { get; set; }
    }

    public interface IInboxHeaderLogCollection : IInboxHeaderLogCollectionBase
    {
        HeaderProperties GetProperties(IInboxEntryLog entry);
    }
}
