using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using Welririx.Core.Business;
using Welririx.Core.Messaging.Logging;
using Welririx.Core.Messaging.Mapping;
using Welririx.Core.Messaging.Processing.Components.MappingConfiguration;
using Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Export;
using Welririx.Core.Messaging.Utilities;

namespace Welririx.Core.Messaging.Processing.Components.Export
{
    /// <summary>
    /// Provides the functionality to export client data into an xml document.
    /// </summary>
    public class ExportEngine : ComponentEngineBase
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ExportEngine"/> class.
        /// </summary>
        public ExportEngine()
        {
            // Every constructor funnels into Initialize; omitted arguments become a null mapper,
            // null formatters and schema validation switched on.
            this.Initialize(null, null, true);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExportEngine"/> class.
        /// </summary>
        /// <param name="isMappingValidationEnabled">
        /// If set to false, the mapping configuration file for the process will not be validated against its .xsd file.
        /// </param>
        public ExportEngine(bool isMappingValidationEnabled)
        {
            this.Initialize(null, null, isMappingValidationEnabled);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExportEngine"/> class.
        /// </summary>
        /// <param name="dataFormatters">Enumerable of data format plugins to be used in export operations.</param>
        public ExportEngine(IDataFormatter[] dataFormatters)
        {
            this.Initialize(null, dataFormatters, true);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExportEngine" /> class.
        /// </summary>
        /// <param name="dataFormatters">Enumerable of data format plugins to be used in export operations.</param>
        /// <param name="isMappingValidationEnabled">
        /// If set to false, the mapping configuration file for the process will not be validated against its .xsd file.
        /// </param>
        public ExportEngine(IDataFormatter[] dataFormatters, bool isMappingValidationEnabled)
        {
            this.Initialize(null, dataFormatters, isMappingValidationEnabled);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExportEngine"/> class.
        /// </summary>
        /// <param name="mapper">Custom implementation of IMapper used to map values to client components.</param>
        public ExportEngine(IMapper mapper)
        {
            this.Initialize(mapper, null, true);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExportEngine"/> class.
        /// </summary>
        /// <param name="mapper">Custom implementation of IMapper used to map values to client components.</param>
        /// <param name="isMappingValidationEnabled">
        /// If set to false, the mapping configuration file for the process will not be validated against its .xsd file.
        /// </param>
        public ExportEngine(IMapper mapper, bool isMappingValidationEnabled)
        {
            this.Initialize(mapper, null, isMappingValidationEnabled);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExportEngine"/> class.
        /// </summary>
        /// <param name="mapper">Custom implementation of IMapper used to map values to client components.</param>
        /// <param name="dataFormatters">Enumerable of data format plugins to be used in export operations.</param>
        public ExportEngine(IMapper mapper, IDataFormatter[] dataFormatters)
        {
            this.Initialize(mapper, dataFormatters, true);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExportEngine" /> class.
        /// </summary>
        /// <param name="mapper">Custom implementation of IMapper used to map values to client components.</param>
        /// <param name="dataFormatters">Enumerable of data format plugins to be used in export operations.</param>
        /// <param name="isMappingValidationEnabled">
        /// If set to false, the mapping configuration file for the process will not be validated against its .xsd file.
        /// </param>
        public ExportEngine(IMapper mapper, IDataFormatter[] dataFormatters, bool isMappingValidationEnabled)
        {
            this.Initialize(mapper, dataFormatters, isMappingValidationEnabled);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Constructor helper.
        /// </summary>
        /// <param name="mapper">Implementation of IMapper used to map values with client code.</param>
        /// <param name="dataFormatters">Enumerable of data format plugins to be used in export operations.</param>
        /// <param name="isMappingValidationEnabled">
        /// If set to false, the mapping configuration file for the process will not be validated against its .xsd file.
        /// </param>
        private void Initialize(IMapper mapper, IDataFormatter[] dataFormatters, bool isMappingValidationEnabled)
        {
            // The flag is fixed at construction and is used only by the overloads that take a file
            // path; an Export object passed in directly is never checked against the schema.
            this.IsMappingValidationEnabled = isMappingValidationEnabled;

            if (mapper == null)
            {
                Logger.Log.InfoFormat("ExportEngine initialization - No mapper found, defaulting to a new ComponentMapper.");
            }

            // A null mapper is stored as null; the log line above says a new ComponentMapper is
            // the default, but nothing in this class creates one, so any defaulting happens past
            // this point.
            this.Mapper = mapper;
            // Formatters passed at construction are registered here, and mapping formatters from
            // each configuration are added on top of them at export time.
            this.AddDataFormatters(dataFormatters);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Execution method for the ExportEngine.
        /// </summary>
        /// <param name="context">A context object implementation.</param>
        /// <param name="source">The client code instance of IComponent that will be the source of the transferred data.</param>
        /// <param name="mappingConfiguration">Path to a mapping configuration file defining the XSD mapping to be performed as well as 
        /// any executions or export pre/post processes to be run.</param>
        /// <param name="xml">Outputted XmlDocument converted to a string.</param>
        public void Export(IProcessingContext context, IComponent source, string mappingConfiguration, out string xml)
        {
            // A null, empty or whitespace path is rejected here, before any file access, with
            // ArgumentNullException even when the value is not null.
            if (string.IsNullOrWhiteSpace(mappingConfiguration))
            {
                throw new ArgumentNullException("mappingConfiguration");
            }

            XmlNode node;

            // The file is validated first when the engine has validation switched on, and is then
            // deserialized; either step can throw before any data is read from the source.
            Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Export.Export configuration
                = GetMappingConfiguration(mappingConfiguration, this.IsMappingValidationEnabled);

            this.ExportInternal(context, source, configuration, out node);
            // ExportInternal either assigns the node or throws, so the node is only read after a
            // completed export.
            xml = node.OuterXml;
        }

        /// <summary>
        /// Execution method for the ExportEngine.
        /// </summary>
        /// <param name="context">A context object implementation.</param>
        /// <param name="source">The client code instance of IComponent that will be the source of the transferred data.</param>
        /// <param name="mappingConfiguration">Mapping configuration instance defining the mapping to be performed as well as 
        /// any executions or export pre/post processes to be run.</param>
        /// <param name="xml">Outputted XmlDocument converted to a string.</param>
        public void Export(IProcessingContext context, IComponent source, Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Export.Export mappingConfiguration, out string xml)
        {
            // This overload takes the configuration object as given, so no schema validation runs
            // and a null configuration is rejected inside ExportInternal.
            XmlNode node;
            
            this.ExportInternal(context, source, mappingConfiguration, out node);
            xml = node.OuterXml;
        }

        /// <summary>
        /// Execution method for the ExportEngine.
        /// </summary>
        /// <param name="context">A context object implementation.</param>
        /// <param name="source">The client code instance of IComponent that will be the source of the transferred data.</param>
        /// <param name="mappingConfiguration">Path to a mapping configuration file defining the XSD mapping to be performed as well as 
        /// any executions or export pre/post processes to be run.</param>
        /// <param name="node">Outputted XmlNode.</param>
        public void Export(IProcessingContext context, IComponent source, string mappingConfiguration, out XmlNode node)
        {
            // The same path checks as the string-output overload apply; only the output form
            // differs, an XmlNode here instead of its OuterXml.
            if (string.IsNullOrWhiteSpace(mappingConfiguration))
            {
                throw new ArgumentNullException("mappingConfiguration");
            }

            Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Export.Export configuration
                = GetMappingConfiguration(mappingConfiguration, this.IsMappingValidationEnabled);

            this.ExportInternal(context, source, configuration, out node);
        }

        /// <summary>
        /// Execution method for the ExportEngine.
        /// </summary>
        /// <param name="context">A context object implementation.</param>
        /// <param name="source">The client code instance of IComponent that will be the source of the transferred data.</param>
        /// <param name="mappingConfiguration">Mapping configuration instance defining the mapping to be performed as well as 
        /// any executions or export pre/post processes to be run.</param>
        /// <param name="node">Outputted XmlNode.</param>
        public void Export(IProcessingContext context, IComponent source, Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Export.Export mappingConfiguration, out XmlNode node)
        {
            // Passes straight through; argument checks and formatter registration all happen in
            // ExportInternal.
            this.ExportInternal(context, source, mappingConfiguration, out node);
        }

        /// <summary>
        /// Core export method.
        /// </summary>
        /// <param name="context">A context object implementation.</param>
        /// <param name="source">The client code instance of IComponent that will be the source of the transferred data.</param>
        /// <param name="configuration">Mapping configuration instance defining the mapping to be performed as well as 
        /// any executions or export pre/post processes to be run.</param>
        /// <param name="node">Outputted XmlNode.</param>
        private void ExportInternal(IProcessingContext context, IComponent source, Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Export.Export configuration, out XmlNode node)
        {
            // All four Export overloads reach these checks, so a null context, source or
            // configuration always fails before any formatter is added or anything is logged.
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            if (configuration == null)
            {
                throw new ArgumentNullException("configuration");
            }

            Logger.Log.DebugFormat("ExportEngine - Export started.");

            // Formatters from this configuration are added to the engine's own set before the
            // processor is built, so every later export on the same instance also carries them;
            // ExportInternal is the only step that adds them.
            this.AddMappingFormatters(configuration.Formatters);

            // The processor gets a snapshot array of the data formatters taken at this moment, or
            // null when the engine holds no formatter collection; the mapper is passed as stored,
            // which may be null.
            ExportProcessor processor = new ExportProcessor(this.Mapper, 
                                                            configuration, 
                                                            source, 
                                                            this.DataFormatters != null 
                                                                ? this.DataFormatters.ToArray() 
                                                                : null);

            // The processor builds the XML and assigns the output node; the completion log line is
            // written only when this call returns without throwing.
            processor.ExportToXml(context, out node);

            Logger.Log.DebugFormat("ExportEngine - Export completed.");
        }

        /// <summary>
        /// Returns a deserialized mapping configuration instance.
        /// </summary>
        /// <param name="mappingConfiguration">
        /// File path of the component mapping configuration file defining mapping, execution, and/or export processing to be performed.
        /// </param>
        /// <param name="isMappingValidationEnabled">
        /// If set to false, the mapping configuration file for the process will not be validated against its .xsd file.
        /// </param>
        /// <returns>
        /// A deserialized mapping configuration instance.
        /// </returns>
        public static Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Export.Export GetMappingConfiguration(string mappingConfiguration, 
                                                                                                                              bool isMappingValidationEnabled)
        {
            // This public static method repeats the path check because it can be called without an
            // engine instance.
            if (string.IsNullOrWhiteSpace(mappingConfiguration))
            {
                throw new ArgumentNullException("mappingConfiguration");
            }

            if (isMappingValidationEnabled)
            {
                Logger.Log.DebugFormat("ExportEngine - Mapping validaton enabled.");

                IList<string> validationErrors;
                // Validation runs on the file path before deserialization, so a document that
                // breaks the schema is reported as a list of schema errors rather than surfacing
                // as a deserialization failure.
                bool validationPassed = ValidateConfiguration(mappingConfiguration, out validationErrors);

                if (!validationPassed)
                {
                    // A general Exception is thrown, with each collected validation error placed
                    // in the message after a blank line, so callers cannot catch a narrower type
                    // for this case.
                    throw new Exception(string.Format("The specified mapping configuration does not conform to the xsd.\r\n\r\n{0}",
                                                      StringUtility.Convert(validationErrors)));
                }
            }

            // With validation disabled, the file goes straight to FromXml and any problem in it
            // surfaces from deserialization instead.
            Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Export.Export configuration = Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Export.Export.FromXml(mappingConfiguration);

            Logger.Log.DebugFormat("ExportEngine - Mapping configuration deserialization complete.");

            return configuration;
        }

        /// <summary>
        /// Validates the mapping configuration document against the .xsd.
        /// </summary>
        /// <param name="mappingConfiguration">
        /// File path of the component mapping configuration file defining mapping, execution, and/or export processing to be performed.
        /// </param>
        /// <param name="validationErrors">Errors received against the referenced .xsd validation schema.</param>
        /// <returns>
        /// True if validation was successful, otherwise false.
        /// </returns>
        public static bool ValidateConfiguration(string mappingConfiguration, out IList<string> validationErrors)
        {
            // The path must be non-blank; the returned errors are used directly, so success means
            // an empty list, and Count is read without a null check.
            if (string.IsNullOrWhiteSpace(mappingConfiguration))
            {
                throw new ArgumentNullException("mappingConfiguration");
            }

            validationErrors = Validation.ValidateConfigurationDocument(mappingConfiguration, ConfigurationType.Export);

            Logger.Log.DebugFormat("ExportEngine - Mapping configuration validation {0}.",
                                   validationErrors.Count == 0 ? "was suscceful." : "has failed");

            // True only when the validator reports zero errors; one or more errors gives false,
            // with the full list handed back through the out parameter.
            return validationErrors.Count == 0;
        }

        #endregion
    }
}
