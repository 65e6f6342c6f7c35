using Welririx.Core.Messaging.Mapping;
using System;
using System.Linq;
using System.Xml;

namespace Welririx.Core.Messaging.Processing
{
    /// <summary>
    /// Represents a component processing manager for outbound XML messages.
    /// </summary>
    public class XmlOutboundProcessingManager : GenericAbstractProcessingManager, IOutboundProcessingManager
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
                throw new ArgumentNullException("context", "context.Message.Object is required");

            object input = context.Message.Object;
            XmlNode container = null;
            bool mapObjectHandled = false;

            // An XmlDocument is created only when formatters exist; with none, the loops below do
            // nothing and the mapper alone produces Data.
            if (dataFormatters.Count() > 0)
            {
                XmlDocument document = new XmlDocument();
                // A new XmlDocument has no children, so FirstChild is null here; formatters
                // receive container by ref and may assign it.
                container = document.FirstChild;
            }

            foreach (IDataFormatter dataFormatter in dataFormatters)
            {
                dataFormatter.BeforeMapDocumentTo(context, input, ref container);
                // Any formatter can set mapObjectHandled, and once set it stays true for the rest
                // of the loop and suppresses the mapper.
                dataFormatter.BeforeMapObjectTo(context, input, ref container, null, out bool handled);
                mapObjectHandled |= handled;
            }

            if (!mapObjectHandled)
            {
                string data = null;
                mapper.MapTo(context, input, ref data);
                context.Message.Data = data;
            }

            // The after hooks run even when a formatter handled mapping, so they can post-process
            // Data either way.
            foreach (IDataFormatter dataFormatter in dataFormatters)
            {
                dataFormatter.AfterMapDocumentTo(context, input, ref container);
                dataFormatter.AfterMapObjectTo(context, input, ref container, null);
            }
        }
    }
}
