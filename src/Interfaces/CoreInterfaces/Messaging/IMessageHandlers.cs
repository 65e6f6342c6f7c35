using Welririx.Core.Messaging;

namespace Welririx.Core.Interfaces.CoreInterfaces.Messaging
{
    /// <summary>
    /// Handles a received message from its inbox entry log.
    /// </summary>
    public interface IInboundMessageHandler
    {
        void Handle(IMessagingContext context, IInboxEntryLog entryLog);
    }

    /// <summary>
    /// Handles the message of the context for export.
    /// </summary>
    public interface IOutboundMessageHandler
    {
        void Handle(IMessagingContext context);
    }

    /// <summary>
    /// Handles a component queued for export.
    /// </summary>
    public interface IOutboundQueueMessageHandler
    {
        void Handle(IMessagingContext context, IOutboxEntryQueue entry);
    }
}
