using System;
using System.Collections.Generic;
using System.IO;
using Welririx.Core.ConfigurationNew.Derived.Messaging;
using Welririx.Core.Messaging.Logging;
using Welririx.Core.Messaging.Mapping;

namespace Welririx.Core.Messaging.Configuration.Adapters
{
    /// <summary>
    /// Represents the default IMapperConfiguration
    /// </summary>
    public class DefaultMapperConfiguration : WelririxConfigurationItem, IMapperConfiguration
    {
        readonly TypeMapper<IMapper> _mappers;
        readonly TypeMapper<IDataFormatter[]> _inboundDataFormatters;
        readonly TypeMapper<IDataFormatter[]> _outoundDataFormatters;
        readonly TypeMapper<IFieldFormatter[]> _fieldFormatters;

        /// <summary>
        /// Initializes a new instance of the DefaultMapperConfiguration class.
        /// </summary>
        public DefaultMapperConfiguration() 
        {
            // Each TypeMapper takes a factory that builds the result for a noun, verb and moniker.
            // These factories are virtual methods, so subclasses can override them.
            _mappers = new TypeMapper<IMapper>(GetMapperFor);
            _inboundDataFormatters = new TypeMapper<IDataFormatter[]>(GetInboundDataFormattersFor);
            _outoundDataFormatters = new TypeMapper<IDataFormatter[]>(GetOutboundDataFormattersFor);
            _fieldFormatters = new TypeMapper<IFieldFormatter[]>(GetFieldFormattersFor);
        }

        /// <summary>
        /// Gets a mapper for a noun-verb-moniker set
        /// </summary>
        /// <param name="noun"></param>
        /// <param name="verb"></param>
        /// <param name="moniker"></param>
        /// <returns></returns>
        public IMapper GetMapper(String noun, MessageVerb verb, String moniker)
        {
            return _mappers.Get(noun, verb, moniker);
        }

        /// <summary>
        /// Gets the data formatters for a specific noun, verb, moniker and importer direction
        /// </summary>
        /// <param name="noun">The business noun in question</param>
        /// <param name="verb">The message verb</param>
        /// <param name="moniker">The custom business moniker in a verb-noun-moniker message</param>
        /// <param name="direction">The direction in which the data will be passed</param>
        /// <returns>an array of data formatters in applicable order</returns>
        public IDataFormatter[] GetDataFormatters(string noun, MessageVerb verb, string moniker, MessageDirection direction)
        {
            // Only Import and Export are served here. Both, and any other value, throws, even
            // though the formatter attributes themselves use Both.
            switch (direction)
            {
                case MessageDirection.Import:
                    return _inboundDataFormatters.Get(noun, verb, moniker);
                case MessageDirection.Export:
                    return _outoundDataFormatters.Get(noun, verb, moniker);
                default:
                    throw new NotSupportedException("The MessageDirection " + direction + " is not supported in the DefaultMapperConfiguration");
            }
        }

        /// <summary>
        /// Returns the default field level formatters
        /// </summary>
        /// <returns></returns>
        public IFieldFormatter[] GetFieldFormatters()
        {
            // Null noun, verb and moniker are passed on to GetMappingConfig, so a mapping entry
            // must exist for that empty key.
            return GetFieldFormatters(null, null, null);
        }

        /// <summary>
        /// Gets the field level formatters.
        /// </summary>
        /// <param name="noun">Noun</param>
        /// <param name="verb">Verb</param>
        /// <param name="moniker">Moniker</param>
        /// <returns>An array of field level formatters</returns>
        public IFieldFormatter[] GetFieldFormatters(string noun, MessageVerb verb, string moniker)
        {
            return _fieldFormatters.Get(noun, verb, moniker);
        }

        /// <summary>
        /// Gets the mapping file that will be used in a mapping function
        /// </summary>
        /// <param name="noun">Noun</param>
        /// <param name="verb">Verb</param>
        /// <param name="moniker">Moniker</param>
        /// <returns>The mapping file path</returns>
        public string GetInboundMappingFile(string noun, MessageVerb verb, string moniker)
        {
            // assert is false, so a missing mapping or a missing Inbound section yields null
            // instead of an exception.
            var mapconfig = GetMappingConfig(noun, verb.Verb, moniker, false);
            if (mapconfig != null && mapconfig.Inbound != null)
                return Path.Combine(Config.InboundProcessing.MappingRoot, mapconfig.Inbound.MappingFile);
            return null;
        }

        /// <summary>
        /// Gets the mapping file that will be used in a mapping function
        /// </summary>
        /// <param name="noun">Noun</param>
        /// <param name="verb">Verb</param>
        /// <param name="moniker">Moniker</param>
        /// <returns>The mapping file path</returns>
        public string GetOutboundMappingFile(string noun, MessageVerb verb, string moniker)
        {
            var mapconfig = GetMappingConfig(noun, verb.Verb, moniker, false);
            if (mapconfig != null && mapconfig.Outbound != null)
                return Path.Combine(Config.OutboundProcessing.MappingRoot, mapconfig.Outbound.MappingFile);
            return null;
        }

        /// <summary>
        /// Gets the mapper for a noun-verb-moniker set
        /// </summary>
        /// <param name="noun"></param>
        /// <param name="verb"></param>
        /// <param name="moniker"></param>
        /// <returns></returns>
        protected virtual IMapper GetMapperFor(string noun, MessageVerb verb, string moniker)
        {
            // assert defaults to true, so a missing mapping fails here before the default mapper
            // type is tried.
            var mapperTypeName = GetMappingConfig(noun, verb.Verb, moniker).MapperType;
            // An empty type name in the mapping falls back to the configured default mapper type.
            if (string.IsNullOrWhiteSpace(mapperTypeName))
                mapperTypeName = Config.DefaultMapperType;

            if (string.IsNullOrWhiteSpace(mapperTypeName))
                throw new ApplicationException("No default mapper has been defined in the configuration");

            // The type name is resolved through ServerApplication, so it must be a name that the
            // resolver knows.
            return ServerApplication.Resolve<IMapper>(mapperTypeName);
        }

        /// <summary>
        /// Gets the data formatters for a specific noun,verb,moniker and importer direction
        /// </summary>
        /// <param name="noun">The business noun in question</param>
        /// <param name="verb">The message verb</param>
        /// <param name="moniker">The custom business moniker in a verb-noun-moniker message</param>
        /// <returns>an array of data formatters in applicable order</returns>
        protected virtual IDataFormatter[] GetInboundDataFormattersFor(string noun, MessageVerb verb, string moniker)
        {
            IList<IDataFormatter> overrideFormatters = new List<IDataFormatter>();
            var mappingFormatters = GetMappingConfig(noun, verb.Verb, moniker).Formatters;
            if (mappingFormatters != null)
            {
                // At most one configured formatter is added. Because of Union, it ends up after
                // the discovered ones.
                var mappingFormatter = mappingFormatters.DataFormatterType;
                if (!string.IsNullOrWhiteSpace(mappingFormatter))
                    overrideFormatters.Add(ServerApplication.Resolve<IDataFormatter>(mappingFormatter));
            }

            var defaults = new IDataFormatter[0];

            // A missing Formatters section, or a ClearDefaultFormatters value that is null or
            // false, keeps discovery on. When it is true, defaults stays empty and the configured
            // formatter is dropped as well.
            if (mappingFormatters == null || !(mappingFormatters.ClearDefaultFormatters ?? false))
            {
                defaults = MergeTypesFromAttributes<DataFormatterAttribute, IDataFormatter>(
                    obj => (obj.Direction == MessageDirection.Import || obj.Direction == MessageDirection.Both) &&
                           (obj.Noun == noun || obj.Noun == null) &&
                           (obj.Verb == verb || obj.Verb == null) &&
                           (obj.Moniker == moniker || String.IsNullOrWhiteSpace(obj.Moniker)), overrideFormatters);
            }

            // Only successful discovery is logged. A missing mapping throws in GetMappingConfig
            // before this point.
            Logger.Log.InfoFormat("Noun='{0}', Verb='{1}', Moniker='{2}': Discovered {3} import IDataFormatter implementation(s) to process this type", noun, verb.Verb, moniker, defaults.Length);
            return defaults;
        }

        /// <summary>
        /// Gets the data formatters for a specific noun, verb, moniker and importer direction
        /// </summary>
        /// <param name="noun">The business noun in question</param>
        /// <param name="verb">The message verb</param>
        /// <param name="moniker">The custom business moniker in a verb-noun-moniker message</param>
        /// <returns>an array of data formatters in applicable order</returns>
        protected virtual IDataFormatter[] GetOutboundDataFormattersFor(string noun, MessageVerb verb, string moniker)
        {
            IList<IDataFormatter> overrideFormatters = new List<IDataFormatter>();
            var mappingFormatters = GetMappingConfig(noun, verb.Verb, moniker).Formatters;
            if (mappingFormatters != null)
            {
                var mappingFormatter = mappingFormatters.DataFormatterType;
                if (!string.IsNullOrWhiteSpace(mappingFormatter))
                    overrideFormatters.Add(ServerApplication.Resolve<IDataFormatter>(mappingFormatter));
            }

            var defaults = new IDataFormatter[0];

            // Same rule as for import: clearing defaults also drops the configured formatter,
            // because it is merged in only inside this branch.
            if (mappingFormatters == null || !(mappingFormatters.ClearDefaultFormatters ?? false))
            {
                defaults = MergeTypesFromAttributes<DataFormatterAttribute, IDataFormatter>(
                    obj => (obj.Direction == MessageDirection.Export || obj.Direction == MessageDirection.Both) &&
                           (obj.Noun == noun || obj.Noun == null) &&
                           (obj.Verb == verb || obj.Verb == null) &&
                           (obj.Moniker == moniker || string.IsNullOrWhiteSpace(obj.Moniker)), overrideFormatters);
            }

            Logger.Log.InfoFormat("Noun='{0}', Verb='{1}', Moniker='{2}': Discovered {3} export IDataFormatter implementation(s) to process this type", noun, verb.Verb, moniker, defaults.Length);
            return defaults;
        }

        /// <summary>
        /// Gets the field level formatters.
        /// </summary>
        /// <param name="noun">Noun</param>
        /// <param name="verb">Verb</param>
        /// <param name="moniker">Moniker</param>
        /// <returns>An array of field level formatters</returns>
        protected virtual IFieldFormatter[] GetFieldFormattersFor(string noun, MessageVerb verb, string moniker)
        {
            IList<IFieldFormatter> overrideFormatters = new List<IFieldFormatter>();
            var formatters = GetMappingConfig(noun, verb == null ? null : verb.Verb, moniker).Formatters;
            if (formatters != null)
            {
                var typeName = formatters.FieldFormatterType;
                if (!string.IsNullOrWhiteSpace(typeName))
                    overrideFormatters.Add(ServerApplication.Resolve<IFieldFormatter>(typeName));
            }

            // There is no switch to clear the defaults here. Field formatter attributes always
            // carry Direction Both, so this direction test matches all of them.
            var defaultFormatters = MergeTypesFromAttributes<FieldFormatterAttribute, IFieldFormatter>(
                obj => obj.Direction == MessageDirection.Both &&
                       (obj.Noun == noun || obj.Noun == null) &&
                       (obj.Verb == verb || obj.Verb == null) &&
                       (obj.Moniker == moniker || string.IsNullOrWhiteSpace(obj.Moniker)), overrideFormatters);

            Logger.Log.InfoFormat("Noun='{0}', Verb='{1}', Moniker='{2}': Discovered {3} IFieldFormatter implementation(s) to process this type", noun, verb == null ? null : verb.Verb, moniker, defaultFormatters.Length);
            return defaultFormatters;
        }
    }
}
