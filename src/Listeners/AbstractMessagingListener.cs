using System;
using Welririx.Core.Interfaces.CoreInterfaces.Messaging;

namespace Welririx.Core.Messaging.Listeners
{
  /// <summary>
  /// A base class with empty virtual hooks, so a listener overrides only the export, queue-export
  /// or import events it needs. Every hook does nothing by default, so a subclass that overrides
  /// none of them has no effect. The context parameter on the import hooks is described as the
  /// export context, but these hooks are called around imports.
  /// </summary>
  public abstract class AbstractMessagingListener : IMessagingListener
  {
    /// <summary>
    /// Allows classes to be notified before a message has been exported.
    /// </summary>
    /// <param name="context">The message export context.</param>
    public virtual void BeforeMessageExported(IMessagingContext context)
    {

    }

    /// <summary>
    /// Allows classes to be notified after a message has been exported.
    /// </summary>
    /// <param name="context">The message export context.</param>
    public virtual void AfterMessageExported(IMessagingContext context)
    {

    }

    /// <summary>
    /// Allows classes to be notified after message export has failed.
    /// </summary>
    /// <param name="context">The message export context.</param>
    /// <param name="exception">The exception.</param>
    public virtual void MessageExportFailure(IMessagingContext context, Exception exception)
    {

    }

    /// <summary>
    /// Allows classes to be notified before a message from the Outbox Queue has been exported.
    /// </summary>
    /// <param name="context">The message export context.</param>
    /// <param name="message">The <see cref="IOutboxEntryQueue"/> record.</param>
    public virtual void BeforeMessageQueueExported(
    IMessagingContext context, IOutboxEntryQueue message)
    {

    }

    /// <summary>
    /// Allows classes to be notified after a message from the Outbox Queue has been exported.
    /// </summary>
    /// <param name="context">The message export context.</param>
    /// <param name="message">The <see cref="IOutboxEntryQueue"/> record.</param>
    public virtual void AfterMessageQueueExported(
    IMessagingContext context, IOutboxEntryQueue message)
    {

    }
    /// <summary>
    /// Allows classes to be notified after message export has failed for a message from the Outbox Queue.
    /// </summary>
    /// <param name="context">The message export context.</param>
    /// <param name="message">The <see cref="IOutboxEntryQueue"/> record.</param>
    /// <param name="exception">The exception.</param>
    public virtual void MessageQueueExportFailure(
    IMessagingContext context, IOutboxEntryQueue message, Exception exception)
    {

    }
    /// <summary>
    /// Allows classes to be notified before a message has been imported.
    /// </summary>
    /// <param name="context">The message export context.</param>
    /// <param name="entry">The <see cref="IInboxEntryLog"/> record.</param>
    public virtual void BeforeMessageImported(
    IMessagingContext context, IInboxEntryLog entry)
    {

    }

    /// <summary>
    /// Allows classes to be notified after a message has been imported.
    /// </summary>
    /// <param name="context">The message export context.</param>
    /// <param name="entry">The <see cref="IInboxEntryLog"/> record.</param>
    public virtual void AfterMessageImported(
    IMessagingContext context, IInboxEntryLog entry)
    {

    }

    /// <summary>
    /// Allows classes to be notified after message import has failed.
    /// </summary>
    /// <param name="context">The message export context.</param>
    /// <param name="entry">The <see cref="IInboxEntryLog"/> record.</param>
    /// <param name="exception">The exception.</param>
    public virtual void MessageImportFailure(
    IMessagingContext context, IInboxEntryLog entry, Exception exception)
    {

    }
  }
}
