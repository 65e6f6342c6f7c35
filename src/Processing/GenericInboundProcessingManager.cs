using Welririx.Core.Messaging.Mapping;

namespace Welririx.Core.Messaging.Processing
{
    /// <summary>
    /// Represents a processing manager for generic (other) inbound messages.
    /// </summary>
    public class GenericInboundProcessingManager : GenericAbstractProcessingManager, IInboundProcessingManager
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
            bool mapObjectHandled = false;

            // No navigator is built for generic payloads, so formatters always get null and must
            // work from the context.
            foreach (IDataFormatter dataFormatter in dataFormatters)
            {
                dataFormatter.BeforeMapDocumentFrom(context, null, ref output);
            }

            // All document hooks finish before any object hook starts, unlike the XML managers
            // which interleave them per formatter.
            foreach (IDataFormatter dataFormatter in dataFormatters)
            {
                dataFormatter.BeforeMapObjectFrom(context, null, ref output, null, out bool handled);
                mapObjectHandled |= handled;
            }

            if (!mapObjectHandled)
            {
                string input = context.Message.Data;
                mapper.MapFrom(context, input, ref output);

                context.Message.Object = output;
            }

            // After hooks run object first, then document, mirroring the before order so
            // document-level work wraps object-level work.
            foreach (IDataFormatter dataFormatter in dataFormatters)
            {
                dataFormatter.AfterMapObjectFrom(context, null, ref output, null);
            }

            foreach (IDataFormatter dataFormatter in dataFormatters)
            {
                dataFormatter.AfterMapDocumentFrom(context, null, ref output);
            }
        }
    }
}
