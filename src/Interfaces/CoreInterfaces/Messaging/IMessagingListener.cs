/*
 * Declares the callbacks a listener gets around each export, each export from the queue and each
 * import: one before, one after, and one on failure that carries the exception. The queue and
 * import callbacks also receive the queue entry or the inbox log.
 */
using System;
using Welririx.Core.Messaging;

namespace Welririx.Core.Interfaces.CoreInterfaces.Messaging
{
    /// <summary>
    /// Told before and after each export, queued export and import, and of their failures.
    /// </summary>
    public interface IMessagingListener
    {
        void BeforeMessageExported(IMessagingContext context);
        void AfterMessageExported(IMessagingContext context);
        /// <summary>
        /// Receives the exception that stopped the export.
        /// </summary>
        void MessageExportFailure(IMessagingContext context, Exception exception);
        void BeforeMessageQueueExported(IMessagingContext context, IOutboxEntryQueue message);
        void AfterMessageQueueExported(IMessagingContext context, IOutboxEntryQueue message);
        void MessageQueueExportFailure(IMessagingContext context, IOutboxEntryQueue message, Exception exception);
        void BeforeMessageImported(IMessagingContext context, IInboxEntryLog entry);
        void AfterMessageImported(IMessagingContext context, IInboxEntryLog entry);
        void MessageImportFailure(IMessagingContext context, IInboxEntryLog entry, Exception exception);
    }
}
