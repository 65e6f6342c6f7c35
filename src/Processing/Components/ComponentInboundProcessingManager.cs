/*
 * Turns an inbound message's data into components. GetContext prepares a processing context from
 * the message, and ProcessInternal imports the message data through an ImportEngine and places the
 * resulting components on the message. The mapper, data formatters and field formatters come from
 * configuration keyed by noun, verb and message type, and the import mapping comes from
 * MappingConfigurationCache. GetMappingConfigurationFor reads and parses the inbound mapping file
 * for a noun, verb and moniker.
 */
using System;
using System.IO;
using System.Linq;

using Welririx.Core.Extensions;
using Welririx.Core.Messaging.Configuration;
using Welririx.Core.Messaging.Mapping;
using Welririx.Core.Messaging.Processing.Components.Import;
using Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Import;
using Welririx.Core.Messaging.Processing.Components.Utilities;
using Welririx.Core.Messaging.Utilities;

using ImportConfiguration = Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Import.Import;

namespace Welririx.Core.Messaging.Processing.Components
{
	public class ComponentInboundProcessingManager : ComponentProcessingManagerBase<ImportConfiguration>, IInboundProcessingManager
	{
		public ComponentInboundProcessingManager()
			:base()
		{
			
		}

		public ComponentInboundProcessingManager(IConfiguration configuration)
			: base(configuration)
		{
		}

		protected override ImportConfiguration GetMappingConfigurationFor(string noun, MessageVerb verb, string moniker)
		{
			string filePath = Configuration.Mapping.GetInboundMappingFile(noun, verb, moniker);
			// A missing file, or one holding only whitespace, stops with Check.Require before any
			// parsing. The validation flag from configuration is passed to the parser.
			Check.Require(File.Exists(filePath), string.Format("Could not find inbound mapping file: '{0}'.", (object)filePath));
			string xml = IOUtility.ReadToEnd(filePath);
			Check.Require(!string.IsNullOrWhiteSpace(xml), string.Format("Inbound mapping file was empty; mapping file: '{0}'.", (object)filePath));
			return ImportEngine.GetMappingConfiguration(xml, Configuration.IsMappingConfigValidationEnabled());
		}

		protected override IProcessingContext GetContext(IRoutableMessage message)
		{
			if (message == null)
			{
				throw new ArgumentNullException("message");
			}
			if (message.Verb == null)
			{
				throw new ArgumentNullException("message", "message.Verb is required");
			}
			if (string.IsNullOrWhiteSpace(message.Noun))
			{
				throw new ArgumentNullException("message", "message.Noun is required");
			}

			LogInfo(message, "ComponentInboundProcessingManager - Creating context...");

			IProcessingContext context = new ComponentProcessingContext { Message = message };
			// Variables carried by the message are merged into the new context's variable set.
			context.Variables.MergeWith(message.Variables);

			// Get the field formatters
			IFieldFormatter[] formatters = Configuration.Mapping.GetFieldFormatters(message.Noun, message.Verb, message.Type);

			formatters = formatters ?? new IFieldFormatter[0];

			LogInfo(message, "ComponentInboundProcessingManager - Retrieved field formatters.");

			// Formatters are assigned only when at least one is configured. Otherwise
			// FieldFormatters stays unset, and a ComponentProcessingContext returns a new empty
			// list on read.
			if (formatters != null && formatters.Length > 0)
			{
				LogInfo(message, "ComponentInboundProcessingManager - Using field formatters from configuration.");
				context.FieldFormatters = formatters;
			}

			LogInfo(message, "ComponentInboundProcessingManager - Context created.");

			return context;
		}

		protected override void ProcessInternal(IProcessingContext context)
		{
			if (context == null)
			{
				throw new ArgumentNullException("context");
			}
			if (context.Message == null)
			{
				throw new ArgumentNullException("context", "context.Message is required");
			}
			if (context.Message.Verb == null)
			{
				throw new ArgumentNullException("context", "context.Message.Verb is required");
			}
			if (string.IsNullOrWhiteSpace(context.Message.Noun))
			{
				throw new ArgumentNullException("context", "context.Message.Noun is required");
			}
			// Unlike GetContext, processing also needs non-blank Data, because that text is handed
			// to the import.
			if (string.IsNullOrWhiteSpace(context.Message.Data))
			{
				throw new ArgumentNullException("context", "context.Message.Data is required");
			}
			
			IRoutableMessage message = context.Message;

			// Get the data formatters
			IDataFormatter[] dataFormatters = Configuration.Mapping.GetDataFormatters( message.Noun, message.Verb, message.Type, MessageDirection.Inbound );

			// A null formatter list becomes an empty array, so the engine always receives an
			// array.
			dataFormatters = dataFormatters ?? new IDataFormatter[0];
			LogInfo(message, "ComponentInboundProcessingManager - Retrieved data formatters.");

			// Get the mapper
			IMapper mapper = Configuration.Mapping.GetMapper( message.Noun, message.Verb, message.Type );			
			// Unlike data formatters, a missing mapper or mapping configuration stops processing
			// through Check.Require.
			Check.Require(mapper != null, string.Format("Could not find mapper; Noun='{0}' Verb='{1}' Moniker='{2}'.", message.Noun, message.Verb.Verb, message.Type));
			LogInfo(message, "ComponentInboundProcessingManager - Retrieved mapper '{0}'.", mapper.GetType().FullName);

			// Get the mapping configuration
			ImportConfiguration mappingConfig = MappingConfigurationCache.Get(message.Noun, message.Verb, message.Type);
			Check.Require(mappingConfig != null, string.Format("Could not find mapping configuration; Noun='{0}' Verb='{1}' Moniker='{2}'.", message.Noun, message.Verb.Verb, message.Type));
			LogInfo(message, "ComponentInboundProcessingManager - Retrieved mapping configuration.");

			// Create the import engine
			ImportEngine engine = new ImportEngine(mapper, dataFormatters, Configuration.IsMappingConfigValidationEnabled());
			LogInfo(message, "ComponentInboundProcessingManager - Initialized ImportEngine");

			// Call Import
			ImportMessage[] importMessages = engine.Import( context, message.Data, mappingConfig );
			LogInfo(message, "ComponentInboundProcessingManager - ImportEngine Import completed.");

			// Assert on that
			foreach (ImportMessage importMessage in importMessages)
			{
				// Every import result is asserted before any component is placed on the message.
				importMessage.Result.Assert();
			}

			// Return the objects to the processing framework
			if (importMessages.Length > 0)
			{
				// Each import message contributes its Component in order, so message.Object holds
				// one entry per import message.
				message.Object = importMessages.Select(i => i.Component).ToArray();
			}
		}

	}
}
