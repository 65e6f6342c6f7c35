/*
 * Names an import step output by Id, with a Source and a DefaultValue, each read as an XML
 * attribute.
 */
using System;
using System.Xml.Serialization;

namespace Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Import
{
  #region Using Directives



  #endregion

  [XmlType(TypeName = "Output")]
  public class Output
  {
    #region Constructors

    public Output()
    {
    }

    #endregion

    #region Properties

    [XmlAttribute]
    public String Id { get; set; }

    [XmlAttribute]
    public String Source { get; set; }

    [XmlAttribute]
    public String DefaultValue { get; set; }

    #endregion
  }
}
