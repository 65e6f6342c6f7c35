/*
 * Declares a component queued for export: its moniker, the trigger, the outbox log that holds its
 * noun, verb, priority and headers, and one key row for each primary-key column. MessageFactory
 * fills the key rows from the component's schema. It later rebuilds the outbound message from this
 * log plus the component.
 */
using System;
using Welririx.Core.Business;

namespace Welririx.Core.Messaging
{
    /// <summary>
    /// A component queued for export: its moniker, the trigger and its keys.
    /// </summary>
    public interface IOutboxEntryQueueBase : IComponent
    {
        MessageTrigger MessageTrigger { get; set; }
        string Moniker { get; set; }
        IOutboxEntryLog OutboxEntryLog { get; set; }
        IOutboxEntryQueueKeyCollection OutboxEntryQueueKeys { get; }
        long QueueID { get; set; }
    }

    public interface IOutboxEntryQueue : IOutboxEntryQueueBase
    {
        Result CreateComponent(out IComponent comp);
    }

    public interface IOutboxEntryQueueCollectionBase : IComponentCollection
    {
        long QueueID { get; set; }
    }

    public interface IOutboxEntryQueueCollection : IOutboxEntryQueueCollectionBase
    {
        Result LoadQueuedEntriesToProcess();
        /// <summary>
        /// Either optional limit may be left null; the monikers select which queued components are
        /// loaded.
        /// </summary>
        Result LoadQueuedEntriesToProcessForMoniker(string[] enabledMonikers, DateTime? lastAddedDateTime = null, int? batchSize = null);
    }

    /// <summary>
    /// One key column and value of a queued component.
    /// </summary>
    public interface IOutboxEntryQueueKeyBase : IComponent
    {
        string Column { get; set; }
        IOutboxEntryQueue OutboxEntryQueue { get; set; }
        /// <summary>
        /// Hides the inherited PrimaryKey with a string, because MessageFactory stores each key
        /// value after converting it to text.
        /// </summary>
        new string PrimaryKey { get; set; }
        long QueueKeyID { get; set; }
    }

    public interface IOutboxEntryQueueKey : IOutboxEntryQueueKeyBase
    {
    }

    public interface IOutboxEntryQueueKeyCollectionBase : IComponentCollection
    {
        long OutboxEntryQueue { get; set; }
        long QueueKeyID { get; set; }
    }

    public interface IOutboxEntryQueueKeyCollection : IOutboxEntryQueueKeyCollectionBase
    {
    }
}
