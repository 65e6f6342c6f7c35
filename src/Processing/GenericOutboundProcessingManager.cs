using Welririx.Core.Messaging.Mapping;
using Welririx.Core.Messaging.Mapping.Components;
using System.IO;
using System.Xml;

namespace Welririx.Core.Messaging.Processing
{
    /// <summary>
    /// Represents a processing manager for generic (other) outbound messages.
    /// </summary>
    public class GenericOutboundProcessingManager : GenericAbstractProcessingManager, IOutboundProcessingManager
    {
        /// <summary>
        /// Handles the preparation of the message before being further processed.
        /// </summary>
        /// <param name="context">An instance of the <see cref="IProcessingContext" /> containing the execution context in which the given message is being processed.</param>
        /// <param name="dataFormatters">The data formatters applicable to the processing of the given message.</param>
        /// <param name="mapper">The mapper used for mapping the object and data of the given message.</param>
        /// <exception cref="System.ArgumentNullException">context;context.Message.Object is required</exception>
        protected override void PrepareMessage(IProcessingContext context, IDataFormatter[] dataFormatters, IMapper mapper)
        {
            if (context.Message.Object == null)
                throw new System.ArgumentNullException("context", "context.Message.Object is required");

            object input = context.Message.Object;
            XmlNode container = null;
            bool mapObjectHandled = false;

            foreach (IDataFormatter dataFormatter in dataFormatters)
            {
                dataFormatter.BeforeMapDocumentTo(context, input, ref container);
                dataFormatter.BeforeMapObjectTo(context, input, ref container, null, out bool handled);
                mapObjectHandled |= handled;
            }

            if (!mapObjectHandled)
            {
                // The mapping file is only looked up when no formatter handled the mapping, so a
                // formatter-handled message needs no file.
                string mappingFile = Configuration.Mapping.GetOutboundMappingFile(context.Message.Noun, context.Message.Verb, context.Message.Type);
                // A missing or unconfigured file fails here before the mapper runs, instead of
                // inside the translation.
                Check.Require(File.Exists(mappingFile), string.Format("Could not find outbound mapping file: '{0}'.", mappingFile));

                ComponentMappingTranslation translation = new ComponentMappingTranslation
                {
                    Source = mappingFile
                };

                string data = null;
                mapper.MapTo(context, input, ref data, translation);

                context.Message.Data = data;
            }

            // Per formatter the object hook runs before the document hook, the reverse of the
            // before loop's order.
            foreach (IDataFormatter dataFormatter in dataFormatters)
            {
                dataFormatter.AfterMapObjectTo(context, input, ref container, null);
                dataFormatter.AfterMapDocumentTo(context, input, ref container);
            }
        }
    }
}
