using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Configuration;

using Welririx.Core.ConfigurationNew.Derived.Messaging;
using Welririx.Core.Messaging.Configuration;
using Welririx.Core.Interfaces.CoreInterfaces.Messaging;
using Welririx.Core.Interfaces.CoreInterfaces.Messaging.Configuration;
using Welririx.Core.Messaging.Logging;

namespace Welririx.Core.Messaging.Configuration.Adapters
{
  /// <summary>
  /// Contains configuration fields that are applicable to the Welririx environment.
  /// </summary>
  public class WelririxConfiguration : WelririxConfigurationItem, IConfiguration
  {
    /// <summary>
    /// Names come from a fixed DefaultNamingStrategy; unlike Mapping and Processing, this cannot be
    /// replaced by a subclass.
    /// </summary>
    private readonly IMessageNamingStrategy _namer = new DefaultNamingStrategy();
    /// <summary>
    /// Subclasses may swap this through the protected Mapping setter; until then the default
    /// instance is used.
    /// </summary>
    private IMapperConfiguration _mapping = new DefaultMapperConfiguration();
    private IProcessingConfiguration _processing = new DefaultProcessingConfiguration();
    // to track the instances so we can reuse instances and control how many instances get built
    private readonly ConcurrentDictionary<string, object> _typeCache = new ConcurrentDictionary<string, object>();

    #region "Standard Configuration Methods"
    /// <summary>
    /// Gets the user specified <see cref="IMapperConfiguration"/>
    /// </summary>
    public IMapperConfiguration Mapping
    {
      get { return _mapping; }
      protected set { _mapping = value; }
    }
    /// <summary>
    /// Gets the user specified <see cref="IProcessingConfiguration"/>
    /// </summary>
    public IProcessingConfiguration Processing
    {
      get { return _processing; }
      protected set { _processing = value; }
    }
    /// <summary>
    /// Returns true if queueing is enabled.
    /// </summary>
    /// <returns></returns>
    public bool IsQueueingEnabled()
    {
      return Config.QueueingEnabled;
    }
    /// <summary>
    /// Returns true if queueing is enabled in (overall or for noun/verb/moniker).
    /// </summary>
    /// <param name="noun">The noun.</param>
    /// <param name="verb">The verb.</param>
    /// <param name="moniker">The moniker.</param>
    /// <returns></returns>
    public bool IsQueueingEnabledFor(string noun, MessageVerb verb, string moniker)
    {
      // The global switch is the fallback; a mapping's own outbound setting overrides it either
      // way, so a mapping can enable queueing even when it is off globally.
      var enabled = Config.QueueingEnabled;
      var mapping = Config.Mappings.GetMappingByNounVerb(noun, verb.Verb, moniker);
      if (mapping != null && mapping.Outbound != null)
      {
        // A null QueueingEnabled means the mapping does not override the global value; only an
        // explicit true or false replaces it.
        if (mapping.Outbound.QueueingEnabled != null)
          enabled = mapping.Outbound.QueueingEnabled.GetValueOrDefault();
      }

      return enabled;
    }
    /// <summary>
    /// Returns true if messaging for inbound and outbound.
    /// </summary>
    /// <returns></returns>
    public bool IsEnabled()
    {
      // This is the master switch; the inbound and outbound checks both call this first, so
      // turning it off disables every noun and verb regardless of mappings.
      bool enabled = Config.MessagingEnabled;

      if (!enabled)
        Logger.Log.Warn("Messaging is not enabled");

      return enabled;
    }
    /// <summary>
    /// Returns true if validation of the mapping is enabled for mapping objects
    /// </summary>
    /// <returns></returns>
    public bool IsMappingConfigValidationEnabled()
    {
      return Config.IsMappingConfigValidationEnabled;
    }
    /// <summary>
    /// Checks if messaging is enabled for inbound processing for a noun and verb pair.
    /// </summary>
    /// <param name="noun">The noun.</param>
    /// <param name="verb">The verb.</param>
    /// <returns></returns>
    public bool IsInboundEnabledFor(string noun, MessageVerb verb)
    {
      // Inbound processing needs messaging on globally and an inbound section on the noun/verb
      // mapping; the moniker plays no part in this lookup.
      bool enabled = IsEnabled();

      if (enabled)
      {
        var mapping = Config.Mappings.GetMappingByNounVerb(noun, verb.Verb);
        if (mapping == null || mapping.Inbound == null)
        {
          Logger.Log.WarnFormat("Noun='{0}', Verb='{1}': Messaging is not enabled for inbound processing", noun, verb.Verb);
          enabled = false;
        }
      }

      return enabled;
    }
    /// <summary>
    /// Checks if messaging is enabled for outbound processing for a noun and verb pair.
    /// </summary>
    /// <param name="noun">The noun.</param>
    /// <param name="verb">The verb.</param>
    /// <param name="moniker"></param>
    /// <returns></returns>
    public bool IsOutboundEnabledFor(string noun, MessageVerb verb, string moniker)
    {
      // Outbound processing also needs AutomaticMessagingEnabled on the mapping's outbound
      // section, not just the section being present.
      bool enabled = IsEnabled();

      if (enabled)
      {
        var mapping = Config.Mappings.GetMappingByNounVerb(noun, verb.Verb, moniker);
        if (mapping == null || mapping.Outbound == null || !mapping.Outbound.AutomaticMessagingEnabled)
        {
          Logger.Log.WarnFormat("Noun='{0}', Verb='{1}', Moniker='{2}': Messaging is not enabled for outbound processing", noun, verb.Verb, moniker);
          enabled = false;
        }
      }

      return enabled;
    }

    /// <summary>
    /// Gets the TenantId used by the Welririx installation.
    /// </summary>
    /// <returns></returns>
    public string GetTenantId()
    {
      return Config.TenantId;
    }

    /// <summary>
    /// Gets the LogicalId of the Publisher (the source of all outbound messages).
    /// </summary>
    /// <returns></returns>
    public string GetFromLogicalId()
    {
      return Config.LogicalId;
    }


    /// <summary>
    /// Gets the AccountingEntityId used by the Welririx installation.
    /// </summary>
    /// <returns></returns>
    public string GetAccountingEntityId()
    {
      return Config.AccountingEntityId;
    }


    /// <summary>
    /// Gets the locationId used to process messages.
    /// </summary>
    /// <returns></returns>
    public string GetLocationId()
    {
      return Config.LocationId;
    }


    /// <summary>
    /// Gets the revisionId used by the Welririx installation
    /// </summary>
    /// <returns></returns>
    public string GetRevisionId()
    {
      return Config.RevisionId;
    }


    /// <summary>
    /// Gets the variationId used by the Welririx installation.
    /// </summary>
    /// <returns></returns>
    public string GetVariationId()
    {
      return Config.VariationId;
    }


    /// <summary>
    /// Returns the configured receiver logical id, or a default
    /// </summary>
    /// <returns></returns>
    public string GetToLogicalId(string noun, MessageVerb verb, string moniker)
    {
      string logicalId = null;

      // Only verbs that support explicit routing consult the mapping; for any other verb a
      // configured ToLogicalId is ignored.
      if (verb.SupportsExplicitRouting == true)
      {
        var mapping =
          Config.Mappings.GetMappingByNounVerb(noun, verb.Verb, moniker);

        if (mapping != null && mapping.Outbound != null)
          logicalId = mapping.Outbound.ToLogicalId;

      }

      // A missing, empty or whitespace-only receiver id falls back to the fixed default logical
      // id.
      if (!string.IsNullOrWhiteSpace(logicalId))
        return logicalId;
      else
        return "lid://default";

    }

    /// <summary>
    /// Generates a unique name for a specified noun and verb.  This is used when the message 'name' property is not specified.
    /// </summary>
    /// <param name="noun"></param>
    /// <param name="verb"></param>
    /// <returns></returns>
    public string GenerateUniqueMessageName(string noun, MessageVerb verb)
    {
      return _namer.GenerateUniqueName(noun, verb);
    }

    /// <summary>
    /// Returns the noun configured for a moniker and verb.
    /// </summary>
    /// <param name="moniker"></param>
    /// <param name="verb"></param>
    /// <returns></returns>
    public string GetNoun(string moniker, MessageVerb verb)
    {
      var mapping = Config.Mappings.GetMappingByMonikerVerb(moniker, verb.Verb);

      // Unlike GetMoniker, a missing mapping here raises ApplicationException rather than a Check
      // failure.
      if (mapping == null)
        throw new ApplicationException(
          string.Format("Unable to get the mapping from configuration for Moniker:'{0}' and Verb:'{1}'",
              moniker, verb.Verb));

      return mapping.Noun;
    }

    /// <summary>
    /// Returns the verb configured for a moniker.
    /// </summary>
    /// <param name="moniker"></param>
    /// <returns></returns>
    public MessageVerb GetVerb(string moniker)
    {
      var mappings = Config.Mappings.GetMappingsByMoniker(moniker);

      // No mappings for the moniker is an error rather than a null verb.
      if (mappings == null || mappings.Count() == 0)
        throw new ApplicationException(string.Format("Unable to get the mapping from configuration for Moniker:'{0}'", moniker));

      // Several mappings may share one moniker; Acknowledge and Confirm mappings are dropped so
      // the one business verb can be picked.
      if (mappings.Count() > 1)
      {
        mappings = mappings.Where(x => x.Verb != MessageVerb.Acknowledge.Verb && x.Verb != MessageVerb.Confirm.Verb).ToArray();

        // If more than one mapping remains after removing Acknowledge and Confirm, the verb is
        // ambiguous and an exception is thrown. If exactly one remains, mappings[0] below is that
        // one.
        if (mappings.Count() > 1)
          throw new ApplicationException(string.Format(
            "Unable to determine the mapping to use.  There are {0} mappings defined with the same moniker.  Moniker: {1}",
            mappings.Count(), moniker));

      }
      return MessageVerb.GetVerb(mappings[0].Verb);
    }

    /// <summary>
    /// Returns the moniker configured for a noun and verb.
    /// </summary>
    /// <param name="noun"></param>
    /// <param name="verb"></param>
    /// <returns></returns>
    public string GetMoniker(string noun, MessageVerb verb)
    {
      var mapping = Config.Mappings.GetMappingByNounVerb(noun, verb.Verb);

      // Check.Require guards the dereference of mapping on the next line.
      Check.Require(mapping != null,
         string.Format("Unable to get the mapping from configuration for Noun:'{0}' and Verb:'{1}'", noun, verb.Verb));

      return mapping.BusinessObjectMoniker;
    }

    /// <summary>
    /// Returns the named inbound handlers configured for a noun/verb.
    /// </summary>
    /// <param name="noun">The noun.</param>
    /// <param name="verb">The verb.</param>
    /// <returns></returns>
    public virtual IInboundMessageHandler[] GetInboundMessageHandlersFor(string noun, MessageVerb verb)
    {
      var mapping = Config.Mappings.GetMappingByNounVerb(noun, verb.Verb);

      // create an empty list
      IList<IInboundMessageHandler> lst = new List<IInboundMessageHandler>();

      IEnumerable<string> handlerTypes;
      if (mapping != null && mapping.Inbound != null && mapping.Inbound.Handlers != null)
      {
        handlerTypes = mapping.Inbound.Handlers.Select(x => x.HandlerType);
        // Defaults are merged only when ClearDefaultHandlers is explicitly false; when it is true
        // or unset, only the mapping's own handlers are used. Example: mapping {A}, defaults {B},
        // flag unset gives [A]; flag false gives [A, B].
        if (!mapping.Inbound.Handlers.ClearDefaultHandlers.GetValueOrDefault() && mapping.Inbound.Handlers.ClearDefaultHandlers.HasValue)
          handlerTypes = handlerTypes.Union(Config.InboundProcessing.Handlers.Select(x => x.HandlerType));
      }
      else
      {
        handlerTypes = Config.InboundProcessing.Handlers.Select(x => x.HandlerType);
      }

      // Distinct stops a type listed both in the mapping and in the defaults from being added
      // twice.
      foreach (var handlerType in handlerTypes.Distinct())
      {
        if (!string.IsNullOrWhiteSpace(handlerType))
        {
          // Instances are cached by type name in _typeCache, which handlers and listeners share,
          // so each name resolves once and every caller gets the same instance.
          var handler =
            _typeCache.GetOrAdd(handlerType, ServerApplication.Resolve<IInboundMessageHandler>) as IInboundMessageHandler;
          // A type that resolves to null, or to an object that is not an inbound handler, is
          // logged and skipped rather than failing the whole lookup.
          if (handler != null)
          {
            lst.Add(handler);
            Logger.Log.InfoFormat("Created inbound handler '{0}'", handlerType);
          }
          else
          {
            Logger.Log.WarnFormat("The inbound handler '{0}' could not be created", handlerType);
          }
        }
      }
      return lst.ToArray();
    }

    /// <summary>
    /// Returns the named outbound handlers configured for a moniker/verb.
    /// </summary>
    /// <param name="moniker">The moniker.</param>
    /// <param name="verb">The verb.</param>
    /// <returns></returns>
    public virtual IOutboundMessageHandler[] GetOutboundMessageHandlersFor(string moniker, MessageVerb verb)
    {
      var mapping = Config.Mappings.GetMappingByMonikerVerb(moniker, verb.Verb);

      // create an empty list
      var lst = new List<IOutboundMessageHandler>();

      // get the handler types
      IEnumerable<string> handlerTypes;
      // Outbound handlers are looked up by moniker rather than noun, but the rule for merging
      // defaults is the same as for inbound.
      if (mapping != null && mapping.Outbound != null && mapping.Outbound.Handlers != null)
      {
        handlerTypes = mapping.Outbound.Handlers.Select(x => x.HandlerType);
        // Merging happens only when ClearDefaultHandlers is explicitly false; if it is unset, the
        // defaults are left out.
        if (!mapping.Outbound.Handlers.ClearDefaultHandlers.GetValueOrDefault() && mapping.Outbound.Handlers.ClearDefaultHandlers.HasValue)
          handlerTypes = handlerTypes.Union(Config.OutboundProcessing.Handlers.Select(x => x.HandlerType));
      }
      else
      {
        handlerTypes = Config.OutboundProcessing.Handlers.Select(x => x.HandlerType);
      }

      foreach (var handlerType in handlerTypes.Distinct())
      {
        if (!string.IsNullOrWhiteSpace(handlerType))
        {
          var handler = _typeCache.GetOrAdd(handlerType, ServerApplication.Resolve<IOutboundMessageHandler>) as IOutboundMessageHandler;
          if (handler != null)
          {
            lst.Add(handler);
            Logger.Log.InfoFormat("Created outbound handler '{0}'", handlerType);
          }
          else
          {
            Logger.Log.WarnFormat("The outbound handler '{0}' could not be created", handlerType);
          }
        }
      }
      return lst.ToArray();
    }

    /// <summary>
    /// Returns the configured listeners for inbound messages used for noun and verb.
    /// </summary>
    /// <param name="noun"></param>
    /// <param name="verb"></param>
    /// <returns></returns>
    public virtual IMessagingListener[] GetInboundListenersFor(string noun, MessageVerb verb)
    {
      var mapping = Config.Mappings.GetMappingByNounVerb(noun, verb.Verb);
      return GetListeners(mapping);

    }

    /// <summary>
    /// Returns the configured listeners for outbound messages used for a moniker and verb.
    /// </summary>
    /// <param name="moniker"></param>
    /// <param name="verb"></param>
    /// <returns></returns>
    public virtual IMessagingListener[] GetOutboundListenersFor(string moniker, MessageVerb verb)
    {
      var mapping = Config.Mappings.GetMappingByMonikerVerb(moniker, verb.Verb);
      return GetListeners(mapping);
    }
    #endregion

    #region "Helper Methods"
    /// <summary>
    /// Listeners use the same shared cache and merge rule as handlers. A null mapping or an empty
    /// listener list falls back to the global listeners.
    /// </summary>
    private IMessagingListener[] GetListeners(MappingConfigElement mapping)
    {
      IList<IMessagingListener> lst = new List<IMessagingListener>();

      IEnumerable<string> listenerTypes;
      // An empty listener list on the mapping is treated as absent, so the global listeners apply
      // instead of none.
      if (mapping != null && mapping.Listeners != null && mapping.Listeners.Count > 0)
      {
        listenerTypes = mapping.Listeners.Select(x => x.ListenerType);
        if (!mapping.Listeners.ClearDefaultListeners.GetValueOrDefault() && mapping.Listeners.ClearDefaultListeners.HasValue)
          listenerTypes = listenerTypes.Union(Config.Listeners.Select(x => x.ListenerType));
      }
      else
      {
        listenerTypes = Config.Listeners.Select(x => x.ListenerType);
      }
      foreach (var listenerType in listenerTypes.Distinct())
      {
        if (!string.IsNullOrWhiteSpace(listenerType))
        {
          var listener =
            _typeCache.GetOrAdd(listenerType, ServerApplication.Resolve<IMessagingListener>) as IMessagingListener;

          if (listener != null)
          {
            lst.Add(listener);
            Logger.Log.InfoFormat("Created listener '{0}'", listenerType);
          }
          else
          {
            Logger.Log.WarnFormat("The listener '{0}' could not be created", listenerType);
          }
        }
      }

      return lst.ToArray();
    }
    #endregion

  } // WelririxConfiguration
}
