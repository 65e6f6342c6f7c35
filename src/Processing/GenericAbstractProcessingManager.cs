using Welririx.Core.Extensions;
using Welririx.Core.Messaging.Mapping;
using System;

namespace Welririx.Core.Messaging.Processing
{
    /// <summary>
    /// Represents a processing manager which implements general logic for processing messages.
    /// </summary>
    public abstract class GenericAbstractProcessingManager : ProcessingManagerBase
    {
        /// <summary>
        /// Handles the preparation of the message before being further processed.
        /// </summary>
        /// <param name="context">An instance of the <see cref="IProcessingContext" /> containing the execution context in which the given message is being processed.</param>
        /// <param name="dataFormatters">The data formatters applicable to the processing of the given message.</param>
        /// <param name="mapper">The mapper used for mapping the object and data of the given message.</param>
        protected abstract void PrepareMessage(IProcessingContext context, IDataFormatter[] dataFormatters, IMapper mapper);

        /// <summary>
        /// Handles in the processing of the message.
        /// </summary>
        /// <param name="context">An instance of the <see cref="IProcessingContext" /> containing the execution context in which the given message is being processed.</param>
        protected virtual void ProcessMessage(IProcessingContext context) { }

        /// <summary>
        /// Processes the specified <see cref="IRoutableMessage" />.
        /// </summary>
        /// <param name="context">An instance of the <see cref="IProcessingContext" /> containing the execution context in which the given message is being processed.</param>
        protected override void ProcessInternal(IProcessingContext context)
        {
            // The checks run in dependency order, so each later check can read the member the
            // earlier one proved non-null, and a missing message fails before any lookup against
            // configuration.
            if (context == null)
                throw new ArgumentNullException("context");

            if (context.Message == null)
                throw new ArgumentNullException("context", "context.Message is required");

            if (context.Message.Verb == null)
                throw new ArgumentNullException("context", "context.Message.Verb is required");

            // Noun keys both the formatter and mapper lookups, so a blank noun is rejected here
            // rather than producing a misleading "could not find mapper" failure.
            if (String.IsNullOrWhiteSpace(context.Message.Noun))
                throw new ArgumentNullException("context", "context.Message.Noun is required");

            IRoutableMessage message = context.Message;

            IDataFormatter[] dataFormatters = Configuration.Mapping.GetDataFormatters(message.Noun, message.Verb, message.Type, message.Direction);
            // A null from configuration is normalized to an empty array so every PrepareMessage
            // override can iterate and count formatters without its own null check.
            dataFormatters = dataFormatters ?? new IDataFormatter[0];

            LogInfo(message, "GenericAbstractProcessingManager - Retrieved data formatters.");

            IMapper mapper = Configuration.Mapping.GetMapper(message.Noun, message.Verb, message.Type);

            // Formatters are optional but a mapper is mandatory; the message names Verb.Verb,
            // which is only reachable because Verb was checked above.
            Check.Require(mapper != null, String.Format("Could not find mapper: Noun='{0}'; Verb='{1}'; Moniker='{2}'.", message.Noun, message.Verb.Verb, message.Type));

            LogInfo(message, "GenericAbstractProcessingManager - Retrieved mapper '{0}'.", mapper.GetType().FullName);

            // Preparation always precedes ProcessMessage, so overrides of ProcessMessage see Data
            // or Object already filled in by the mapper or a formatter.
            PrepareMessage(context, dataFormatters, mapper);

            ProcessMessage(context);
        }

        /// <summary>
        /// Retrieves the context to be used in the processing of a message.
        /// </summary>
        /// <param name="message">The message to be processed.</param>
        /// <returns>
        /// An instance of the <see cref="IProcessingContext" /> to be used in the processing of a message.
        /// </returns>
        protected override IProcessingContext GetContext(IRoutableMessage message)
        {
            Core.Messaging.Processing.Components.ComponentProcessingContext context = new Core.Messaging.Processing.Components.ComponentProcessingContext
            {
                Message = message,
            };

            // Message variables are merged into the new context so steps working from the context
            // see the values carried on the message.
            context.Variables.MergeWith(message.Variables);

            return context;
        }
    }
}
