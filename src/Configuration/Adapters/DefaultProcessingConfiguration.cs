/*
 * Works out which processing managers and processor extensions handle a message, keyed by noun,
 * verb and moniker and split into import and export. Each public getter picks one of four
 * TypeMapper fields by direction and calls its Get, which goes to the protected factory method
 * handed to it in the constructor. Each factory reads the mapping section from configuration and
 * resolves any type it names. It then merges that with classes found through
 * ProcessingManagerAttribute or ProcessorExtensionAttribute in this assembly. Managers must come
 * out non-empty; extensions may come out empty.
 */
using System;
using System.Collections.Generic;
using Welririx.Core.ConfigurationNew.Derived.Messaging;
using Welririx.Core.Messaging.Logging;
using Welririx.Core.Messaging.Processing;

namespace Welririx.Core.Messaging.Configuration.Adapters
{
    /// <summary>
    /// Represents the default IProcessingConfiguration
    /// </summary>
    public class DefaultProcessingConfiguration : WelririxConfigurationItem, IProcessingConfiguration
    {
        /// <summary>
        /// Each field pairs one direction with one factory method; the import fields are read only
        /// for MessageDirection.Import and the export fields only for Export.
        /// </summary>
        readonly TypeMapper<IProcessingManager[]> _importManagers;
        readonly TypeMapper<IProcessingManager[]> _exportManagers;
        readonly TypeMapper<IProcessorExtension[]> _importExtensions;
        readonly TypeMapper<IProcessorExtension[]> _exportExtensions;

        /// <summary>
        /// Initializes a new instance of the DefaultProcessingConfiguration class.
        /// </summary>
        public DefaultProcessingConfiguration() 
        {
            // The factory methods are virtual, so a subclass can change how each set is built
            // without touching the direction switches below.
            _importManagers = new TypeMapper<IProcessingManager[]>(GetImportManagersFor);
            _exportManagers = new TypeMapper<IProcessingManager[]>(GetExportManagersFor);
            _importExtensions = new TypeMapper<IProcessorExtension[]>(GetImportExtensionsFor);
            _exportExtensions = new TypeMapper<IProcessorExtension[]>(GetExportExtensionsFor);
        }

        /// <summary>
        /// Gets the processor extensions for a noun-verb-moniker set
        /// </summary>
        public IProcessorExtension[] GetProcessorExtensions(string noun, MessageVerb verb, string moniker, MessageDirection direction)
        {
            // Only Import and Export have a set here; MessageDirection.Both, or any other value,
            // reaches the default branch and throws.
            switch (direction)
            {
                case MessageDirection.Import:
                    return _importExtensions.Get(noun, verb, moniker);
                case MessageDirection.Export:
                    return _exportExtensions.Get(noun, verb, moniker);
                default:
                    throw new NotSupportedException("The MessageDirection " + direction + " is not supported in the DefaultProcessingConfiguration");
            }
        }

        /// <summary>
        /// Gets the processing manager for a noun-verb-moniker set
        /// </summary>
        /// <param name="noun"></param>
        /// <param name="verb"></param>
        /// <param name="moniker"></param>
        /// <param name="direction"></param>
        /// <returns></returns>
        public IProcessingManager[] GetProcessingManagers(string noun, MessageVerb verb, string moniker, MessageDirection direction)
        {
            // Same routing as GetProcessingManagers' sibling above: Import and Export each go to
            // their own mapper, and Both throws NotSupportedException.
            switch (direction)
            {
                case MessageDirection.Import:
                    return _importManagers.Get(noun, verb, moniker);
                case MessageDirection.Export:
                    return _exportManagers.Get(noun, verb, moniker);
                default:
                    throw new NotSupportedException("The MessageDirection " + direction + " is not supported in the DefaultProcessingConfiguration");
            }
        }

        /// <summary>
        /// Gets the processing managers for an inbound set
        /// </summary>
        /// <param name="noun"></param>
        /// <param name="verb"></param>
        /// <param name="moniker"></param>
        /// <returns></returns>
        protected virtual IProcessingManager[] GetImportManagersFor(string noun, MessageVerb verb, string moniker)
        {
            // Collects at most one manager taken from configuration; it is merged after the
            // attribute-discovered ones.
            IList<IProcessingManager> overrideManagers = new List<IProcessingManager>();

            // GetMappingConfig asserts by default, so a noun/verb/moniker with no mapping entry
            // fails here instead of returning null. verb must not be null, since its Verb string
            // is read to look up the mapping.
            var mapping = GetMappingConfig(noun, verb.Verb, moniker);
            // Any Inbound section always contributes one manager: the type it names, or else the
            // configured inbound default. Without an Inbound section only attributed classes can
            // supply managers.
            if (mapping.Inbound != null)
            {
                var overrideManagerType = mapping.Inbound.ProcessingManagerType;
                if (!string.IsNullOrWhiteSpace(overrideManagerType))
                    overrideManagers.Add(ServerApplication.Resolve<IInboundProcessingManager>(overrideManagerType));
                else
                    overrideManagers.Add(ServerApplication.Resolve<IInboundProcessingManager>(Config.InboundProcessing.DefaultProcessingManagerType));
            }
            // Only attributes whose Direction is exactly Import count here; Both does not match.
            // For each match, a null Noun, Verb or Moniker acts as a wildcard. Discovered types
            // are ordered by Order, then the configured manager is unioned after them. For
            // example, attributed A with Order 2, attributed B with Order 0 and configured C give
            // B, A, C.
            var resolvedDefaultManagers = MergeTypesFromAttributes<ProcessingManagerAttribute, IProcessingManager>(
                 obj => obj.Direction == MessageDirection.Import &&
                        (obj.Noun == noun || obj.Noun == null) &&
                        (obj.Verb == verb || obj.Verb == null) &&
                        (obj.Moniker == moniker || obj.Moniker == null), overrideManagers);


            // An empty result means neither configuration nor any attribute supplied a manager,
            // and an import message cannot be processed without one.
            if (resolvedDefaultManagers.Length == 0)
                throw new ApplicationException("No default import processing manager has been defined in the configuration");

            Logger.Log.InfoFormat("Noun='{0}', Verb='{1}', Moniker='{2}': Discovered {3} import ProcessManager implementation(s) to process this type", noun, verb.Verb, moniker, resolvedDefaultManagers.Length);
            return resolvedDefaultManagers;
        }

        /// <summary>
        /// Gets the processing managers for an outbound set
        /// </summary>
        /// <param name="noun"></param>
        /// <param name="verb"></param>
        /// <param name="moniker"></param>
        /// <returns></returns>
        protected virtual IProcessingManager[] GetExportManagersFor(string noun, MessageVerb verb, string moniker)
        {
            // Mirrors GetImportManagersFor, using the Outbound section, the outbound default type
            // and IOutboundProcessingManager.
            IList<IProcessingManager> overrideManagers = new List<IProcessingManager>();

            var mapping = GetMappingConfig(noun, verb.Verb, moniker);
            // An Outbound section always adds one manager, falling back to
            // Config.OutboundProcessing.DefaultProcessingManagerType when it names none.
            if (mapping.Outbound != null)
            {
                var overrideManagerType = mapping.Outbound.ProcessingManagerType;
                if (!string.IsNullOrWhiteSpace(overrideManagerType))
                    overrideManagers.Add(ServerApplication.Resolve<IOutboundProcessingManager>(overrideManagerType));
                else
                    overrideManagers.Add(ServerApplication.Resolve<IOutboundProcessingManager>(Config.OutboundProcessing.DefaultProcessingManagerType));
            }
            // Only attributes whose Direction is exactly Export are accepted, with the same
            // wildcard rules, Order sorting and union as on the import side.
            var resolvedDefaultManagers = MergeTypesFromAttributes<ProcessingManagerAttribute, IProcessingManager>(
                 obj => obj.Direction == MessageDirection.Export &&
                        (obj.Noun == noun || obj.Noun == null) &&
                        (obj.Verb == verb || obj.Verb == null) &&
                        (obj.Moniker == moniker || obj.Moniker == null), overrideManagers);


            // If neither the Outbound section nor any attribute supplied a manager, the export
            // lookup throws.
            if (resolvedDefaultManagers.Length == 0)
                throw new ApplicationException("No default export processing manager has been defined in the configuration");

            Logger.Log.InfoFormat("Noun='{0}', Verb='{1}', Moniker='{2}': Discovered {3} export ProcessManager implementation(s) to process this type", noun, verb.Verb, moniker, resolvedDefaultManagers.Length);
            return resolvedDefaultManagers;
        }

        /// <summary>
        /// Gets the processor extensions for an inbound set
        /// </summary>
        /// <param name="noun"></param>
        /// <param name="verb"></param>
        /// <param name="moniker"></param>
        /// <returns></returns>
        protected virtual IProcessorExtension[] GetImportExtensionsFor(string noun, MessageVerb verb, string moniker)
        {
            // Holds the one extension the Inbound section may name; unlike managers, there is no
            // default type to fall back on.
            IList<IProcessorExtension> overrideManagers = new List<IProcessorExtension>();

            // Asserts like the manager lookups, so a missing mapping entry throws even though
            // extensions themselves are optional.
            var mapping = GetMappingConfig(noun, verb.Verb, moniker);
            // An extension is added only when ProcessorExtensionType is non-blank; otherwise
            // configuration contributes nothing.
            if (mapping.Inbound != null)
            {
                var overrideManagerType = mapping.Inbound.ProcessorExtensionType;
                if (!string.IsNullOrWhiteSpace(overrideManagerType))
                    overrideManagers.Add(ServerApplication.Resolve<IProcessorExtension>(overrideManagerType));
            }
            // Keeps only attributes with Direction exactly Import, then orders the discovered
            // types by Order and unions the configured extension after them.
            var resolvedDefaultManagers = MergeTypesFromAttributes<ProcessorExtensionAttribute, IProcessorExtension>(
                 obj => obj.Direction == MessageDirection.Import &&
                        (obj.Noun == noun || obj.Noun == null) &&
                        (obj.Verb == verb || obj.Verb == null) &&
                        (obj.Moniker == moniker || obj.Moniker == null), overrideManagers);

            // No emptiness check before returning: zero extensions is a valid result, and the
            // count logged may be 0.
            Logger.Log.InfoFormat("Noun='{0}', Verb='{1}', Moniker='{2}': Discovered {3} import ProcessExtension implementation(s) to process this type", noun, verb.Verb, moniker, resolvedDefaultManagers.Length);
            return resolvedDefaultManagers;
        }

        /// <summary>
        /// Gets the processor extensions for an outbound set
        /// </summary>
        /// <param name="noun"></param>
        /// <param name="verb"></param>
        /// <param name="moniker"></param>
        /// <returns></returns>
        protected virtual IProcessorExtension[] GetExportExtensionsFor(string noun, MessageVerb verb, string moniker)
        {
            IList<IProcessorExtension> overrideManagers = new List<IProcessorExtension>();

            var mapping = GetMappingConfig(noun, verb.Verb, moniker);
            // Only the Outbound section's ProcessorExtensionType is consulted; a blank value adds
            // no extension.
            if (mapping.Outbound != null)
            {
                var overrideManagerType = mapping.Outbound.ProcessorExtensionType;
                if (!string.IsNullOrWhiteSpace(overrideManagerType))
                    overrideManagers.Add(ServerApplication.Resolve<IProcessorExtension>(overrideManagerType));
            }
            // Export-only counterpart of the import extension filter; the order and union rules
            // are the same, and an empty array is returned as is.
            var resolvedDefaultManagers = MergeTypesFromAttributes<ProcessorExtensionAttribute, IProcessorExtension>(
                 obj => obj.Direction == MessageDirection.Export &&
                        (obj.Noun == noun || obj.Noun == null) &&
                 (obj.Verb == verb || obj.Verb == null) &&
                 (obj.Moniker == moniker || obj.Moniker == null), overrideManagers);

            Logger.Log.InfoFormat("Noun='{0}', Verb='{1}', Moniker='{2}': Discovered {3} export ProcessExtension implementation(s) to process this type", noun, verb.Verb, moniker, resolvedDefaultManagers.Length);
            return resolvedDefaultManagers;
        }
    }
}
