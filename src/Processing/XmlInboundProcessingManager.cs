using Welririx.Core.Messaging.Mapping;
using System.Linq;
using System.Xml;
using System.Xml.XPath;

namespace Welririx.Core.Messaging.Processing
{
    /// <summary>
    /// Represents a component processing manager for inbound XML messages.
    /// </summary>
    public class XmlInboundProcessingManager : GenericAbstractProcessingManager, IInboundProcessingManager
    {
        /// <summary>
        /// Handles the preparation of the message before being further processed.
        /// </summary>
        /// <param name="context">An instance of the <see cref="IProcessingContext" /> containing the execution context in which the given message is being processed.</param>
        /// <param name="dataFormatters">The data formatters applicable to the processing of the given message.</param>
        /// <param name="mapper">The mapper used for mapping the object and data of the given message.</param>
        /// <exception cref="System.ArgumentNullException">context;context.Message.Data is required</exception>
        protected override void PrepareMessage(IProcessingContext context, IDataFormatter[] dataFormatters, IMapper mapper)
        {
            if (string.IsNullOrWhiteSpace(context.Message.Data))
                throw new System.ArgumentNullException("context", "context.Message.Data is required");

            object output = null;
            XPathNavigator navigator = null;

            // The data is parsed into XPath only when formatters exist, so messages without
            // formatters go straight to the mapper and are never parsed here.
            if (dataFormatters.Count() > 0)
            {
                // DTDs are prohibited and the resolver is null, so parsing never fetches external
                // entities; a DOCTYPE makes creation throw.
                XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                XPathDocument document = new XPathDocument(XmlReader.Create(new System.IO.StringReader(context.Message.Data), settings));
                navigator = document.CreateNavigator();
            }

            bool mapObjectHandled = false;

            foreach (IDataFormatter dataFormatter in dataFormatters)
            {
                dataFormatter.BeforeMapDocumentFrom(context, navigator, ref output);
                // Any formatter setting mapObjectHandled to true skips the mapper, leaving Object
                // as the formatter set it.
                dataFormatter.BeforeMapObjectFrom(context, navigator, ref output, null, out bool handled);
                mapObjectHandled |= handled;
            }

            if (!mapObjectHandled)
            {
                string input = context.Message.Data;
                mapper.MapFrom(context, input, ref output);

                // Object is only assigned when the mapper ran; after hooks may change the local
                // output, but that change does not reach Object.
                context.Message.Object = output;
            }

            foreach (IDataFormatter dataFormatter in dataFormatters)
            {
                dataFormatter.AfterMapDocumentFrom(context, navigator, ref output);
                dataFormatter.AfterMapObjectFrom(context, navigator, ref output, null);
            }
        }
    }
}
