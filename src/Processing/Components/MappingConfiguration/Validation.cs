/*
 * Checks a configuration document against an xsd embedded in the assembly, picked by configuration
 * type, and returns the schema errors it finds. The document is streamed once through a validating
 * reader. The event handler keeps only error-severity messages, so warnings never appear in the
 * returned list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Schema;

namespace Welririx.Core.Messaging.Processing.Components.MappingConfiguration
{
  #region Using Directives



  #endregion

  public static class Validation
  {
    #region Public Methods

    public static IList<String> ValidateConfigurationDocument(String configurationDocument, ConfigurationType configType)
    {
      IList<String> validationErrors = new List<String>();

      try
      {
        String inputXsd = null;

        // Only Import and Export have schemas; any other value throws NotSupportedException.
        switch (configType)
        {
          case ConfigurationType.Import:
            inputXsd = Messaging.Utilities.AssemblyUtility.GetEmbeddedResource(typeof(Validation), "Schemas.ImportConfiguration.xsd");
            break;
          case ConfigurationType.Export:
            inputXsd = Messaging.Utilities.AssemblyUtility.GetEmbeddedResource(typeof(Validation), "Schemas.ExportConfiguration.xsd");
            break;
          default:
            throw new NotSupportedException("Validation for configuration types other than ConfigurationType.Import are not supported");
        }

        XmlReader reader = null;
        XmlReaderSettings settings = new XmlReaderSettings();

        var bytes = new ASCIIEncoding().GetBytes(inputXsd);
        var memStream = new MemoryStream(bytes);
        var schemaReader = XmlReader.Create(memStream);

        settings.ValidationType = ValidationType.Schema;
        // A null target namespace lets the schema's own targetNamespace apply.
        settings.Schemas.Add(null, schemaReader);

        // The handler closes over validationErrors, so messages build up in the list returned
        // below.
        settings.ValidationEventHandler +=
          delegate(object sender, System.Xml.Schema.ValidationEventArgs e)
          {
            // this method is called once per offending node.
            String validationError = e.Message + ": " + e.Exception.ToString();
            // Warnings are raised because of the flag set below, but they are dropped here.
            if (e.Severity == XmlSeverityType.Error)
            {
              validationErrors.Add(validationError);
            }
          };

        settings.ValidationFlags = XmlSchemaValidationFlags.ReportValidationWarnings;

        reader = XmlReader.Create(new StringReader(configurationDocument), settings);

        // Reading to the end is what validates every node; malformed XML throws XmlException
        // instead of adding an error.
        while (reader.Read())
          ;

        schemaReader.Close();
        reader.Close();

        return validationErrors;
      }
      catch (Exception)
      {
        throw;
      }
    }

    #endregion
  }
}
