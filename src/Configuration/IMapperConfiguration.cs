using Welririx.Core.Messaging.Mapping;

namespace Welririx.Core.Messaging.Configuration
{
    /// <summary>
    /// Chooses the mapper, the formatters and the mapping files of a noun/verb/moniker.
    /// </summary>
    public interface IMapperConfiguration
    {
        IMapper GetMapper(string noun, MessageVerb verb, string moniker);
        IDataFormatter[] GetDataFormatters(string noun, MessageVerb verb, string moniker, MessageDirection direction);
        IFieldFormatter[] GetFieldFormatters();
        IFieldFormatter[] GetFieldFormatters(string noun, MessageVerb verb, string moniker);
        string GetInboundMappingFile(string noun, MessageVerb verb, string moniker);
        string GetOutboundMappingFile(string noun, MessageVerb verb, string moniker);
    }
}
