/*
 * Runs a data import. Each public Import overload turns its inputs into an XPathNavigator over the
 * source XML and a deserialized Import mapping configuration, then passes both to ImportInternal.
 * ImportInternal checks its arguments and registers the configuration's formatters. It then builds
 * an ImportProcessor from the inherited Mapper, the configuration and the current data formatters,
 * and returns the processor's messages. String configurations go through GetMappingConfiguration,
 * which checks them against the import schema when validation is enabled and then deserializes
 * them. The constructors differ only in which mapper, formatters and validation flag they pass to
 * Initialize, and validation is on unless turned off.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.XPath;
using Welririx.Core.Messaging.Mapping;
using Welririx.Core.Messaging.Processing.Components.MappingConfiguration;
using Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Import;
using Welririx.Core.Messaging.Utilities;

#endregion

namespace Welririx.Core.Messaging.Processing.Components.Import
{
  /// <summary>
  /// Mapper, DataFormatters, AddDataFormatters and AddMappingFormatters are used here but not
  /// declared, so they come from ComponentEngineBase; IsMappingValidationEnabled, set at
  /// construction, decides whether string configurations are schema-checked.
  /// </summary>
  public class ImportEngine : ComponentEngineBase
  {
    #region Constructors

    public ImportEngine()
    {
      Initialize(null, null, true);
    }

    public ImportEngine(bool isMappingValidationEnabled)
    {
      Initialize(null, null, isMappingValidationEnabled);
    }

    public ImportEngine(IDataFormatter[] dataFormatters)
    {
      Initialize(null, dataFormatters, true);
    }

    public ImportEngine(IDataFormatter[] dataFormatters, bool isMappingValidationEnabled)
    {
      Initialize(null, dataFormatters, isMappingValidationEnabled);
    }

    public ImportEngine(IMapper mapper)
    {
      Initialize(mapper, null, true);
    }

    public ImportEngine(IMapper mapper, bool isMappingValidationEnabled)
    {
      Initialize(mapper, null, isMappingValidationEnabled);
    }

    public ImportEngine(IMapper mapper, IDataFormatter[] dataFormatters)
    {
      Initialize(mapper, dataFormatters, true);
    }

    public ImportEngine(IMapper mapper, IDataFormatter[] dataFormatters, bool isMappingValidationEnabled)
    {
      Initialize(mapper, dataFormatters, isMappingValidationEnabled);
    }

    #endregion

    /// <summary>
    /// Every constructor calls this. A null mapper is only logged and is stored as given, and null
    /// dataFormatters is passed to AddDataFormatters unchanged.
    /// </summary>
    private void Initialize(IMapper mapper, IDataFormatter[] dataFormatters, bool isMappingValidationEnabled)
    {
      IsMappingValidationEnabled = isMappingValidationEnabled;
      if (mapper == null)
      {
        Logging.Logger.Log.InfoFormat("ImportEngine initialization - No mapper found, defaulting to a new ComponentMapper.");
      }
      Mapper = mapper;
      AddDataFormatters(dataFormatters);
    }

    #region Import Methods

    /// <summary>
    /// This method will perform a DataImport using an xml string as the source.
    /// </summary>
    public ImportMessage[] Import(IProcessingContext context, String source, MappingConfiguration.Import.Import mappingConfiguration)
    {
      // A null, empty or whitespace-only source is rejected before parsing, so a blank string
      // never reaches the XML reader.
      if (String.IsNullOrWhiteSpace(source))
      {
        throw new ArgumentNullException("source");
      }

      // The reader parses DTDs but has no resolver, so external DTDs and entities are not loaded.
      // The text is read once into an XPathDocument, which gives a read-only navigator.
      XPathDocument sourceDoc = new XPathDocument(XmlReader.Create(new StringReader(source), new XmlReaderSettings { DtdProcessing = DtdProcessing.Parse, XmlResolver = null }));
      XPathNavigator sourceNav = sourceDoc.CreateNavigator();
      return ImportInternal(context, sourceNav, mappingConfiguration);
    }

    /// <summary>
    /// This method will perform a DataImport using an xml string as the source and a xml import document as the configuration.
    /// </summary>
    public ImportMessage[] Import(IProcessingContext context, String source, String mappingConfiguration)
    {
      if (String.IsNullOrWhiteSpace(source))
      {
        throw new ArgumentNullException("source");
      }

      if (String.IsNullOrWhiteSpace(mappingConfiguration))
      {
        throw new ArgumentNullException("mappingConfiguration");
      }

      // The configuration is parsed, and validated if enabled, before the source XML, so a bad
      // configuration fails before the source is read.
      MappingConfiguration.Import.Import configuration = GetMappingConfiguration(mappingConfiguration, IsMappingValidationEnabled);
      XPathDocument sourceDoc = new XPathDocument(XmlReader.Create(new StringReader(source), new XmlReaderSettings { DtdProcessing = DtdProcessing.Parse, XmlResolver = null }));
      XPathNavigator sourceNav = sourceDoc.CreateNavigator();
      return ImportInternal(context, sourceNav, configuration);
    }

    /// <summary>
    /// This method will perform a DataImport using an xml XPathNavigator as the source.
    /// </summary>
    public ImportMessage[] Import(IProcessingContext context, XPathNavigator source, MappingConfiguration.Import.Import mappingConfiguration)
    {
      // No checks are made here; ImportInternal rejects a null context, source or configuration.
      return ImportInternal(context, source, mappingConfiguration);
    }

    /// <summary>
    /// This method will perform a DataImport using an xml XPathNavigator as the source and a Xml import document as the config.
    /// </summary>
    public ImportMessage[] Import(IProcessingContext context, XPathNavigator source, string mappingConfiguration)
    {
      if (String.IsNullOrWhiteSpace(mappingConfiguration))
      {
        throw new ArgumentNullException("mappingConfiguration");
      }

      // Validation follows the flag chosen at construction, the same as in the string-source
      // overload.
      MappingConfiguration.Import.Import configuration = GetMappingConfiguration(mappingConfiguration, IsMappingValidationEnabled);
      return ImportInternal(context, source, configuration);
    }

    /// <summary>
    /// Performs the business logic.
    /// </summary>
    public ImportMessage[] ImportInternal(IProcessingContext context, XPathNavigator source, MappingConfiguration.Import.Import configuration)
    {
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

      Logging.Logger.Log.DebugFormat("ImportEngine - Import started.");
      // Formatters declared in the configuration are added before the processor is built, so the
      // array snapshot taken below includes them.
      AddMappingFormatters(configuration.Formatters);

      // DataFormatters is copied to an array, or null is passed when the collection is null;
      // base.Mapper may be null if none was supplied.
      ImportProcessor processor = new ImportProcessor(base.Mapper, configuration, (DataFormatters == null ? null : DataFormatters.ToArray()));
      ImportMessage[] messages = processor.Import(context, source);
      Logging.Logger.Log.DebugFormat("ImportEngine - Import completed.");
      return messages;
    }

    #endregion Import Methods

    #region Helper Methods

    /// <summary>
    /// Gets a mappingConfiguration object from a xml document.
    /// </summary>
    public static MappingConfiguration.Import.Import GetMappingConfiguration(string mappingConfiguration, bool isMappingValidationEnabled)
    {
      if (string.IsNullOrWhiteSpace(mappingConfiguration))
      {
        throw new ArgumentNullException("mappingConfiguration");
      }

      // When validation is off, a malformed or unexpected document only shows up through whatever
      // FromXml throws.
      if (isMappingValidationEnabled)
      {
        Logging.Logger.Log.DebugFormat("ImportEngine - Mapping validaton enabled.");
        IList<string> validationErrors;
        bool isValid = ValidateConfiguration(mappingConfiguration, out validationErrors);
        if (!isValid)
        {
          // All schema errors are joined into one message by StringUtility.Convert and thrown as a
          // plain Exception, so deserialization is never attempted on a document that fails the
          // xsd.
          throw new Exception
          (
            string.Format
            (
              "The specified mapping configuration does not conform to the xsd.\r\n\r\n{0}",
              StringUtility.Convert(validationErrors)
            )
          );
        }
      }
      MappingConfiguration.Import.Import configuration = MappingConfiguration.Import.Import.FromXml(mappingConfiguration);
      Logging.Logger.Log.DebugFormat("ImportEngine - Mapping configuration deserialization complete.");
      return configuration;
    }

    /// <summary>
    /// Validates that the configuration xml file is valid.
    /// </summary>
    public static bool ValidateConfiguration(string mappingConfiguration, out IList<string> validationErrors)
    {
      if (string.IsNullOrWhiteSpace(mappingConfiguration))
      {
        throw new ArgumentNullException("mappingConfiguration");
      }

      // The list holds only error-severity schema messages, and an empty list means the document
      // is valid. Malformed XML throws instead of adding to the list.
      validationErrors = Validation.ValidateConfigurationDocument(mappingConfiguration, ConfigurationType.Import);

      Logging.Logger.Log.DebugFormat("ImportEngine - Mapping configuration validation {0}.", validationErrors.Count == 0 ? "was suscceful." : "has failed");
      return validationErrors.Count == 0;
    }

    #endregion Helper Methods
  }
}
