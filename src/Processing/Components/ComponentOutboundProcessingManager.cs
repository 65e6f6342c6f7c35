/*
 * Turns a component carried on an outbound message into a document string. GetContext builds a
 * processing context from the message and its configured field formatters. ProcessInternal adds
 * global and ion-prefixed variables, looks up the data formatters, mapper and cached export
 * mapping for the noun, verb and type, and picks the component out of message.Object. It then
 * exports the component through an ExportEngine into message.Data. GetMappingConfigurationFor
 * reads and parses the outbound mapping file. BodHeaderFormatter creates one
 * ComponentOutboundHeaderFormatter on first read and returns the same instance afterwards.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using Welririx.Core.Business;
using Welririx.Core.Extensions;
using Welririx.Core.Messaging.Configuration;
using Welririx.Core.Messaging.Mapping;
using Welririx.Core.Messaging.Processing.Components.Export;
using Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Export;
using Welririx.Core.Messaging.Processing.Components.Utilities;
using Welririx.Core.Messaging.Utilities;

using ExportConfiguration = Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Export.Export;

namespace Welririx.Core.Messaging.Processing.Components
{
	public class ComponentOutboundProcessingManager : ComponentProcessingManagerBase<ExportConfiguration>, IOutboundProcessingManager
	{
		private IDataFormatter _bodHeaderFormatter;
		public IDataFormatter BodHeaderFormatter
		{
			get 
			{
				if (_bodHeaderFormatter == null)
				{
					_bodHeaderFormatter = new ComponentOutboundHeaderFormatter();
				}
				return _bodHeaderFormatter;
			}
		}
		
		
		public ComponentOutboundProcessingManager()
			:base()
		{
		}

		public ComponentOutboundProcessingManager(IConfiguration configuration)
			: base(configuration)
		{
		}

		protected override ExportConfiguration GetMappingConfigurationFor(string noun, MessageVerb verb, string moniker)
		{
			string filePath = Configuration.Mapping.GetOutboundMappingFile(noun, verb, moniker);
			// A missing or whitespace-only file stops processing before parsing, as in the inbound
			// manager.
			Check.Require(File.Exists(filePath), string.Format("Could not find outbound mapping file: '{0}'.", (object)filePath));
			string xml = IOUtility.ReadToEnd(filePath);
			Check.Require(!string.IsNullOrWhiteSpace(xml), string.Format("Outbound mapping file was empty; mapping file: '{0}'.", (object)filePath));
			return ExportEngine.GetMappingConfiguration(xml, Configuration.IsMappingConfigValidationEnabled());
		}

		protected override IProcessingContext GetContext(IRoutableMessage message)
		{
			if (message == null)
			{
				throw new ArgumentNullException("message");
			}
			if (message.Verb == null)
			{
				throw new ArgumentNullException("message", "The verb on the message cannot be null");
			}
			if (string.IsNullOrWhiteSpace(message.Noun))
			{
				throw new ArgumentNullException("message", "The verb on the message cannot be null");
			}
			
			LogInfo(message, "ComponentOutboundProcessingManager - Creating context...");
			
			IProcessingContext context = new ComponentProcessingContext { Message = message };
			context.Variables.MergeWith(message.Variables);

			// Get the field formatters
			IFieldFormatter[] formatters = Configuration.Mapping.GetFieldFormatters(message.Noun, message.Verb, message.Type);
			// A null list from configuration becomes an empty array. Only a non-empty list
			// replaces the context's own FieldFormatters.
			formatters = formatters ?? new IFieldFormatter[0];

			LogInfo(message, "ComponentOutboundProcessingManager - Retrieved field formatters.");

			if (formatters != null && formatters.Length > 0)
			{
				LogInfo(message, "ComponentOutboundProcessingManager - Using field formatters from configuration.");
				context.FieldFormatters = formatters;
			}

			LogInfo(message, "ComponentOutboundProcessingManager - Context created.");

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
				throw new ArgumentNullException("context", "The context.Message cannot be null");
			}
			if (context.Message.Verb == null)
			{
				throw new ArgumentNullException("context", "The context.Message.Verb cannot be null");
			}
			if (string.IsNullOrWhiteSpace(context.Message.Noun))
			{
				throw new ArgumentNullException("context", "The context.Message.Noun cannot be null");
			}
			// Outbound processing needs a component in message.Object rather than the Data text
			// that the inbound side requires.
			if (context.Message.Object == null)
			{
				throw new ArgumentNullException("context", "The context.Message.Object cannot be null");
			}

			// Variables are added with Add, so for a ComponentProcessingContext any name that is
			// already present makes the add throw. Running this twice on one context does the
			// same.
			AddGlobalVariables(context);
			AddIonVariables( context );

			IRoutableMessage message = context.Message;
			
			// Get the data formatters
			IDataFormatter[] dataFormatters = Configuration.Mapping.GetDataFormatters(message.Noun, message.Verb, message.Type, MessageDirection.Outbound);

			// A null formatter list becomes an empty array for the engine.
			dataFormatters = dataFormatters ?? new IDataFormatter[0];
			LogInfo(message, "ComponentOutboundProcessingManager - Retrieved data formatters.");

			// Get the mapper
			IMapper mapper = Configuration.Mapping.GetMapper(message.Noun, message.Verb, message.Type);
			// A mapper or mapping configuration that cannot be found stops processing, and the
			// error names the noun, verb and type.
			Check.Require(mapper != null, string.Format("Could not find mapper; Noun='{0}' Verb='{1}' Moniker='{2}'.", message.Noun, message.Verb.Verb, message.Type));
			LogInfo(message, "ComponentOutboundProcessingManager - Retrieved mapper '{0}'.", mapper.GetType().FullName);

			// Get the mapping configuration
			ExportConfiguration mappingConfig = MappingConfigurationCache.Get(message.Noun, message.Verb, message.Type);
			Check.Require(mappingConfig != null, string.Format("Could not find mapping configuration; Noun='{0}' Verb='{1}' Moniker='{2}'.", message.Noun, message.Verb.Verb, message.Type));
			LogInfo(message, "ComponentOutboundProcessingManager - Retrieved mapping configuration.");

			// Get the matching component as specified in the mapping configuration
			IComponent component = ComponentProcessingUtility.ExtractComponent( message );
			// Processing stops if no matching component is found in message.Object.
			Check.Require(component != null, "Could not find matching component in message.Object");

			// Create the export engine
			ExportEngine engine = new ExportEngine(mapper, dataFormatters, Configuration.IsMappingConfigValidationEnabled());
			LogInfo(message, "ComponentOutboundProcessingManager - Initialized ExportEngine");

			// Call Export
			string document;
			// The export fills document through its out parameter, and that string then replaces
			// message.Data.
			engine.Export( context, component, mappingConfig, out document );
			LogInfo(message, "ComponentOutboundProcessingManager - ExportEngine export completed.");

			// Return the xml document to the processing framework
			message.Data = document;
		}

		private void AddGlobalVariables(IProcessingContext context)
		{
			// current_culture comes from the formatting culture, while the currency comes from the
			// UI culture. For example, a UI culture of "en-GB" gives region GB and the currency
			// symbol "GBP".
			context.Variables.Add( PrefixGlobalVariable( "current_culture" ), Thread.CurrentThread.CurrentCulture.Name );

			// A neutral UI culture, for example "en" with no region, is mapped to its specific culture first.
			RegionInfo regionInfo = new RegionInfo(CultureInfo.CreateSpecificCulture(Thread.CurrentThread.CurrentUICulture.Name).Name);
			context.Variables.Add(PrefixGlobalVariable("current_currency"), regionInfo.ISOCurrencySymbol);
		}

		private void AddIonVariables( IProcessingContext context )
		{
			// Each value comes from configuration and is stored under an ion_ name, so logical_id
			// becomes ion_logical_id.
			context.Variables.Add( PrefixIonVariable( "accounting_entity_id" ), Configuration.GetAccountingEntityId() );
			context.Variables.Add( PrefixIonVariable( "logical_id" ), Configuration.GetFromLogicalId() );
			context.Variables.Add( PrefixIonVariable( "location_id" ), Configuration.GetLocationId() );
			context.Variables.Add( PrefixIonVariable( "revision_id" ), Configuration.GetRevisionId() );
			context.Variables.Add( PrefixIonVariable( "variation_id" ), Configuration.GetVariationId() );
		}

		private string PrefixGlobalVariable(string name)
		{
			// For example, "current_culture" becomes "global_current_culture".
			return string.Format("global_{0}", name);
		}

		private string PrefixIonVariable(string name)
		{
			return string.Format("ion_{0}", name);
		}
	}
}
