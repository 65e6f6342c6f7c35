/*
 * Root of an import mapping configuration, read from and written to a DataImport XML document. The
 * constructor creates every child section, so a new object starts with empty collections rather
 * than nulls. FromXml deserializes with XmlSerializer, then makes a second pass over the same text
 * to read the RootQuery attribute of the Steps element, which the serializer does not fill on the
 * Steps collection type.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Import
{
  #region Using Directives



  #endregion

  [XmlRoot(ElementName = "DataImport")]
  public class Import : IMappingConfiguration
  {
    #region Constructors

    public Import()
		{
			Information = new Information();
			Namespaces = new NamespaceCollection();
			Formatters = new FormatterCollection();
			Defaults = new DefaultSection();
			Steps = new StepsSection();
		}

    #endregion

    #region Public Methods

    public static string ToXml(Import import)
    {
      XmlSerializer serializer = new XmlSerializer(typeof(Import));
      StringWriter stringWriter = new StringWriter();
      serializer.Serialize(stringWriter, import);
      // Writing through a StringWriter labels the XML declaration utf-16, and every occurrence of
      // that text is replaced with utf-8.
      string result = stringWriter.ToString().Replace("utf-16", "utf-8");
      stringWriter.Close();
      return result;
    }

    public static Import FromXml(string import)
    {
      XmlSerializer xmlSerializer = new XmlSerializer(typeof(Import));
      object importObject = null;
      // XmlSerializer throws InvalidOperationException when the text is not valid XML for this
      // type.
      importObject = xmlSerializer.Deserialize(new StringReader(import));

      var i = importObject as Import;
      // XmlSerializer does not work to deserialize values on the attributes directly, not a big deal.
      XmlDocument xdoc = new XmlDocument();
      // With no resolver, external resources referenced by the document are not loaded during the
      // second parse.
      xdoc.XmlResolver = null;
      xdoc.Load(new StringReader(import));
      // The path starts at the document node, so it matches only when DataImport is the root
      // element and has no namespace.
      var stepNode = xdoc.SelectSingleNode("./DataImport/Steps");
      // RootQuery is left unset when there is no DataImport/Steps element or no RootQuery
      // attribute on it.
      var rootQueryAttribute = stepNode == null ? null : stepNode.Attributes["RootQuery"];
      if (rootQueryAttribute != null)
        i.Steps.RootQuery = rootQueryAttribute.Value;

      return (importObject as Import);
    }

    #endregion

    #region Properties

    [XmlAttribute]
    public String Name { get; set; }

    [XmlAttribute]
    public string Target { get; set; }

    [XmlAttribute]
    public string DefaultNamespace { get; set; }

    [XmlElement]
    public Information Information { get; set; }

    [XmlArray("Defaults")]
    public DefaultSection Defaults { get; set; }

    /// <summary>
    /// This has no serialization attribute, so it is written as a Steps element containing Step
    /// items; RootQuery is handled separately in FromXml.
    /// </summary>
    public StepsSection Steps { get; set; }

    [XmlArray]
    public NamespaceCollection Namespaces { get; set; }

    [XmlArray]
    public FormatterCollection Formatters { get; set; }

    #endregion
  }
}
