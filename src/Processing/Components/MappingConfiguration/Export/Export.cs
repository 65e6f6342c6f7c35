/*
 * Root of an export mapping configuration, read from and written to a DataExport XML document
 * through SerializeUtility. The constructor creates Information, Steps and Header, while
 * SearchCollection, Namespaces and Formatters stay null until they are set or deserialized.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using Welririx.Core.Messaging.Utilities;

namespace Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Export
{
  #region Using Directives



  #endregion

  [XmlRoot(ElementName = "DataExport")]
  public class Export : IMappingConfiguration
  {
    #region Constructors

    public Export()
    {
      Information = new Information();
      Steps = new StepCollection();
      Header = new List<Item>();
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// ToXml produces UTF-8 text without a byte order mark, and FromXml parses such text back into
    /// an Export.
    /// </summary>
    public static String ToXml(Export export)
    {
      return SerializeUtility.Serialize(export);
    }

    public static Export FromXml(String export)
    {
      return SerializeUtility.Deserialize<Export>(export);
    }

    #endregion

    #region Properties

    [XmlAttribute]
    public string Name { get; set; }

    [XmlElement]
    public Information Information { get; set; }

    [XmlAttribute]
    public string RootElement { get; set; }

    [XmlAttribute]
    public string TargetBusinessObject { get; set; }

    [XmlAttribute]
    public string DefaultNamespace { get; set; }

    /// <summary>
    /// Serialized as a Header element that wraps Item entries; values are read by name with the
    /// Item list extension methods.
    /// </summary>
    [XmlArray("Header")]
    public List<Item> Header { get; set; }

    [XmlArray]
    public StepCollection Steps { get; set; }

    [XmlElement]
    public SearchCollection SearchCollection { get; set; }

    [XmlArray]
    public NamespaceCollection Namespaces { get; set; }

    [XmlArray]
    public FormatterCollection Formatters { get; set; }

    #endregion
  }
}
