/*
 * Lets the module query the messaging settings. It can ask whether messaging, queueing, mapping
 * validation and each direction are on, and which identifiers go into message headers. It can
 * translate a moniker to a noun and verb and back, and get the handlers and listeners that apply
 * to a pair. Mapper and processing choices are passed on to IMapperConfiguration and
 * IProcessingConfiguration through Mapping and Processing.
 */
using Welririx.Core.Interfaces.CoreInterfaces.Messaging;

namespace Welririx.Core.Messaging.Configuration
{
    /// <summary>
    /// The messaging settings as the module reads them: switches, identifiers, handlers,
    /// listeners, and the mapping and processing configuration.
    /// </summary>
    public interface IConfiguration
    {
        IMapperConfiguration Mapping { get; }
        IProcessingConfiguration Processing { get; }
        bool IsQueueingEnabled();
        bool IsQueueingEnabledFor(string noun, MessageVerb verb, string moniker);
        bool IsEnabled();
        bool IsMappingConfigValidationEnabled();
        bool IsInboundEnabledFor(string noun, MessageVerb verb);
        bool IsOutboundEnabledFor(string noun, MessageVerb verb, string moniker);
        string GetTenantId();
        string GetFromLogicalId();
        string GetAccountingEntityId();
        string GetLocationId();
        string GetRevisionId();
        string GetVariationId();
        string GetToLogicalId(string noun, MessageVerb verb, string moniker);
        /// <summary>
        /// Takes only a noun and verb; MessagingHost.Export calls it when it replaces a message's
        /// noun, to get a new MessageId header.
        /// </summary>
        string GenerateUniqueMessageName(string noun, MessageVerb verb);
        string GetNoun(string moniker, MessageVerb verb);
        MessageVerb GetVerb(string moniker);
        string GetMoniker(string noun, MessageVerb verb);
        IInboundMessageHandler[] GetInboundMessageHandlersFor(string noun, MessageVerb verb);
        IOutboundMessageHandler[] GetOutboundMessageHandlersFor(string moniker, MessageVerb verb);
        IMessagingListener[] GetInboundListenersFor(string noun, MessageVerb verb);
        IMessagingListener[] GetOutboundListenersFor(string moniker, MessageVerb verb);
    }
}
