using System;
using System.Collections.Generic;
using System.Linq;
using Welririx.Core.ConfigurationNew.Derived.Messaging;
using Welririx.Core.Messaging.Logging;

namespace Welririx.Core.Messaging.Configuration.Adapters
{
    /// <summary>
    /// Base class for mapper configuration that uses the welririx configuration system
    /// </summary>
    public abstract class WelririxConfigurationItem
    {
        /// <summary>
        /// Gets the config.
        /// </summary>
        protected MessagingConfigElements Config { get; private set; }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="WelririxConfigurationItem"/> class.
        /// </summary>
        /// <exception cref="System.ApplicationException">MessagingConfig object not found on the configuration context</exception>
        protected WelririxConfigurationItem()
        {
            // The Messaging section is read once, when the object is built, and later
            // configuration changes are not picked up by this instance. If the section is missing
            // or is not a MessagingConfig, the cast yields null and Check.Require stops
            // construction.
            var msgConfig = ServerApplication.ConfigContext.GetConfig("Messaging") as MessagingConfig;
            Check.Require(msgConfig != null); //this line is here to make ReSharper shutup about the potential null reference
            Config = msgConfig.Config;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WelririxConfigurationItem"/> class.
        /// </summary>
        /// <param name="config">A configuration object that can be used instead of looking it up via the ServerApplication</param>
        /// <exception cref="System.ArgumentNullException">
        /// </exception>
        protected WelririxConfigurationItem(MessagingConfig config)
        {
            // This overload does not touch ServerApplication.ConfigContext, so it can be used
            // where that context is not set up.
            if (config == null)
                throw new ArgumentNullException("config");
            Config = config.Config;
        }

        /// <summary>
        /// Creates a list of implementations of an interface discovered from an attribute applied to classes in a specific  assembly
        /// </summary>
        /// <typeparam name="TAttribute">the attribute type</typeparam>
        /// <typeparam name="TInterface">the interface to be found</typeparam>
        /// <param name="filter">A filter function to restrict the results</param>
        /// <param name="unionWith">A list of implementations to be unioned with the discovered results</param>
        /// <returns></returns>
        protected static TInterface[] MergeTypesFromAttributes<TAttribute, TInterface>(Func<TAttribute, bool> filter, IEnumerable<TInterface> unionWith)
            where TAttribute : MessageAttribute
        {
            // Only the assembly that holds WelririxConfigurationItem is scanned for attributed
            // types, and the filter picks which attribute instances count.
            var implementorsAndAttributes = MethodSet.GetAssemblyTypeAttributes<TAttribute, TInterface>(typeof(WelririxConfigurationItem).Assembly, filter);
            // A class with several matching attributes shows up once per attribute, sorted by that
            // attribute's Order. For example, Order 5 on A and Orders 1 and 7 on B give B, A, B.
            var implementors = implementorsAndAttributes.SelectMany(m => m.Value, (m, o) => new { m, o }).OrderBy(c => c.o.Order).Select(c => c.m.Key).ToArray();
            var clientImplementations = MethodSet.CreateInstancesOfType<TInterface>(implementors);
            // Union keeps the discovered instances first, in order, and drops duplicates under
            // default equality, then adds the configured overrides at the end. Overrides therefore
            // always run after the attribute-discovered handlers.
            return clientImplementations.Union(unionWith).ToArray();
        }

        /// <summary>
        /// Gets the mapping config for a specific noun/verb/moniker combination
        /// </summary>
        /// <param name="noun">The noun.</param>
        /// <param name="verb">The verb.</param>
        /// <param name="moniker">The moniker.</param>
        /// <param name="assert">if set to True an exception will be raised if the mapping configuration cannot be found</param>
        /// <returns></returns>
        /// <exception cref="System.ApplicationException"></exception>
        /// <exception cref="System.ArgumentNullException"></exception>
        protected MappingConfigElement GetMappingConfig(string noun, string verb, string moniker, bool assert = true)
        {
            // The lookup uses the verb as text, not as a MessageVerb.
            var mappingConfig = Config.Mappings.GetMappingByNounVerb(noun, verb, moniker);
            // When assert is false, a missing mapping comes back as null, so the caller must check
            // for null.
            if (assert)
                Check.Require(mappingConfig != null, string.Format("Unable to get the mapping from configuration for Noun:'{0}', Verb:'{1}', Moniker:'{2}'", noun, verb, moniker));
            return mappingConfig;
        }
    }
}
